// 任务类导入的命名空间.
namespace Caldafen.Gcm { }
