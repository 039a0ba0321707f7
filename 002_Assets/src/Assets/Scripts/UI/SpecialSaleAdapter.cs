/*
 * Fills and runs the panel for a limited-time weapon offer. Show looks up the weapon's countdown
 * timer and writes the icon, old and new price, name and power, and Update turns the timer into a
 * "Time Left" label each frame. A "WEAPON_SPECIAL" timer event clears the timer and leaves the
 * offer screen if it is showing. A successful purchase equips the weapon, removes the sale and
 * closes the panel.
 */
using System;
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Events;
using Jalrinor.Excel;

public class SpecialSaleAdapter : MonoBehaviour
{
	private const string sTimeLeft = "Time Left:\n";

	public UISprite icon;

	public UILabel name;

	public UISprite priceIcon;

	public UILabel priceBefore;

	public UILabel priceAfter;

	public UILabel power;

	public UILabel time;

	public NGUIClick buy;

	public NGUIClick close;

	public BgTimer.BgTimerItem item;

	private void Awake()
	{
		buy.onClick += OnBuy;
		close.onClick += OnClose;
		EventManager.Instance.Register<BgTimer.BgTimerItem>(OnTimer);
	}

	private void OnDestroy()
	{
		EventManager.Instance.Unregister<BgTimer.BgTimerItem>(OnTimer);
	}

	private void OnTimer(BgTimer.BgTimerItem item)
	{
		// Matches the sale timer of any weapon by substring, not only the weapon on display.
		if (item.session.Contains("WEAPON_SPECIAL"))
		{
			this.item = null;
			if (SingletonScript<ShooterUIManager>.Instance.currentStateName == "STATE_SPECIALSALE")
			{
				SingletonScript<ShooterUIManager>.Instance.Last();
			}
		}
	}

	public void Show(WeaponInfo weaponInfo)
	{
		if (weaponInfo != null)
		{
			// The timer session name is "WEAPON_SPECIAL" followed by the weapon ID.
			item = SingletonScript<BgTimer>.Instance.GetItem("WEAPON_SPECIAL" + weaponInfo.ID);
			ItemInfo itemInfo = ShooterData.Instance.GetItemInfo(weaponInfo.ID);
			ItemInfo priceItemInfo = ShooterData.Instance.GetItemInfo(weaponInfo.special_price_tye);
			NGUIRes.SetIcon(icon, weaponInfo.icon_id);
			NGUIRes.SetIcon(priceIcon, priceItemInfo.icon);
			NGUIRes.SetText(priceBefore, itemInfo.price_count.ToString());
			NGUIRes.SetText(priceAfter, weaponInfo.special_price.ToString());
			NGUIRes.SetText(name, weaponInfo.name);
			int currentPower = ShooterData.Instance.Weapon1().power + ShooterData.Instance.Weapon2().power;
			// Compares the combined power of both equipped weapons with the offered weapon's
			// starting power. With 40 + 50 = 90 against 120, the label reads "Power 90->120".
			if (currentPower >= weaponInfo.power_init)
			{
				NGUIRes.SetText(power, "Power " + weaponInfo.power_init + "/" + weaponInfo.powerMax);
			}
			else
			{
				NGUIRes.SetText(power, "Power " + currentPower + "->" + weaponInfo.power_init);
			}
			// The weapon reaches OnBuy as the click's payload.
			buy.obj = weaponInfo;
		}
	}

	private void Update()
	{
		if (item != null)
		{
			TimeSpan timeSpan = item.time - DateTime.UtcNow;
			timeSpan = new TimeSpan(timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
			time.text = sTimeLeft + timeSpan.ToString();
		}
	}

	private void OnBuy(GameObject go, object obj)
	{
		if (obj == null)
		{
			return;
		}
		WeaponInfo weaponInfo = (WeaponInfo)obj;
		if (weaponInfo.isSpecialSale)
		{
			ShooterData.Instance.BuySpecial(weaponInfo, delegate
			{
				WeaponInfo weaponInfo2 = ShooterData.Instance.GetWeaponInfo(Singleton<GameContext>.Instance.player_weapon1);
				// The new weapon goes into the first slot when it has the same type as the weapon
				// already there, otherwise into the second slot.
				if (weaponInfo.type == weaponInfo2.type)
				{
					Singleton<GameContext>.Instance.player_weapon1 = weaponInfo.ID;
				}
				else
				{
					Singleton<GameContext>.Instance.player_weapon2 = weaponInfo.ID;
				}
				// The remaining time is read before the sale is removed, and its hours are logged
				// with the purchase.
				TimeSpan timeSpan = item.time - DateTime.UtcNow;
				SingletonScript<WeaponAssembler>.Instance.RemoveSpecialSale(item);
				SingletonScript<ShooterUIManager>.Instance.Last();
				Singleton<FlurryLogger>.Instance.LimitedOffer_Purchase(weaponInfo.special_price, timeSpan.Hours, weaponInfo.ID);
			}, null);
		}
	}

	private void OnClose(GameObject go, object obj)
	{
		SingletonScript<ShooterUIManager>.Instance.Last();
	}
}
