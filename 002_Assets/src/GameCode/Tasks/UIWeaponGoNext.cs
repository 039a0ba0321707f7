/// <summary>
/// 武器页: 下一把或上一把.
/// </summary>
public class UIWeaponGoNext : AbsShooterNormalTask
{
	bool next;

	public UIWeaponGoNext(bool next)
	{
		this.next = next;
	}

	public override void OnProccess()
	{
		WeaponGoList list = goPool.FindComponent<WeaponGoList>("_UI");
		// Moves one step forward when next is true, otherwise one back, from the list's
		// currentIndex.
		list.Goto(list.currentIndex + (next ? 1 : -1));
	}
}
