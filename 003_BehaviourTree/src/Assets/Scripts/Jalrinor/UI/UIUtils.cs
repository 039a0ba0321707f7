namespace Jalrinor.UI
{
	/// <summary>
	/// UI常量
	/// </summary>
	public class UIUtils
	{
		/// <summary>
		/// UI根节点
		/// </summary>
		public const string UI = "_UI";
		/// <summary>
		/// GameObjectPool节点
		/// </summary>
		public const string GAMEOBJECTPOOL = "_GameObjectPool";

	}
}
