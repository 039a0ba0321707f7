// 加载场景脚本引用的命名空间(其中无所用之物).
namespace YTuple64
{
}

namespace Jalrinor.Misc.AdUnionEx
{
}

namespace Jalrinor.Utils
{
}
