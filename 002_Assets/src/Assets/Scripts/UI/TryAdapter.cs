/*
 * Shows a weapon trial offer with icon, name and power. The buy button starts the current mission
 * rather than making a purchase: after a 0.2 s delay it leaves this screen, blocks back navigation
 * and main UI clicks, and submits a UIStartMission task for the mission of the "ShooterPlaying"
 * scene.
 */
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Excel;
using Jalrinor.Tasks;

public class TryAdapter : MonoBehaviour
{
	public UISprite icon;

	public UILabel name;

	public UILabel power;

	public NGUIClick buy;

	public NGUIClick close;

	public BgTimer.BgTimerItem item;

	private void Awake()
	{
		buy.onClick += OnBuy;
		close.onClick += OnClose;
	}

	public void Show()
	{
		// Needs item to be set first; its tag is used as the weapon ID.
		Show(ShooterData.Instance.GetWeaponInfo(item.tag));
	}

	public void Show(WeaponInfo weaponInfo)
	{
		ItemInfo itemInfo = ShooterData.Instance.GetItemInfo(weaponInfo.ID);
		ItemInfo itemInfo2 = ShooterData.Instance.GetItemInfo(weaponInfo.special_price_tye);
		NGUIRes.SetIcon(icon, weaponInfo.icon_id);
		NGUIRes.SetText(name, weaponInfo.name);
		NGUIRes.SetText(power, "Power " + weaponInfo.power_init + "/" + weaponInfo.powerMax);
		buy.obj = weaponInfo;
	}

	private void OnBuy(GameObject go, object obj)
	{
		SingletonScript<Handler>.Instance.HandleDelay(delegate
		{
			SingletonScript<ShooterUIManager>.Instance.Last();
			PlayingSceneParam sceneParam = ShooterSceneParam.GetSceneParam<PlayingSceneParam>("ShooterPlaying");
			SingletonScript<ShooterUIManager>.Instance.canBack = false;
			GameObjectPool.Instance.FindComponent<MainUIHandler>("_UI").canClick = false;
			Singleton<TaskManager>.Instance.Submit(new UIStartMission(sceneParam.missionInfo));
		}, 0.2f);
	}

	private void OnClose(GameObject go, object obj)
	{
		SingletonScript<ShooterUIManager>.Instance.Last();
	}
}
