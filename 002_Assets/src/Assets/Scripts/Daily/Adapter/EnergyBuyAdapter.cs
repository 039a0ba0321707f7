/*
 * Handles two energy purchases: a refill and a one-time extra slot that doubles the energy limit.
 * Start loads the energy and extra-slot items with their price items, and UpdateInfo draws the
 * buttons. Each click goes through ShooterData.BuyItemInfo and does its work in the success
 * callback.
 */
using UnityEngine;
using System;

using Jalrinor.UI;
using Jalrinor.Excel;
using Jalrinor.Events;
using Jalrinor.Cs;

public class EnergyBuyAdapter : MonoBehaviour
{
    public NGUIClick fullEnergyBtn;
    public NGUIClick extraSlotBtn;

    public ItemInfo fullEnergy;
    public ItemInfo fullEnergyPrice;
    public ItemInfo extraSlot;
    public ItemInfo extraSlotPrice;

    public UISprite fullEnergyIcon;
    public UILabel fullEnergyLabel;
    public UISprite extraSlotIcon;
    public UILabel extraSlotLabel;

    void Start()
    {
        fullEnergy = ShooterData.Instance.GetEnergyInfo();
        // An item's price field is the ID of the item paid with, looked up here for its icon.
        fullEnergyPrice = ShooterData.Instance.GetItemInfo(fullEnergy.price);
        extraSlot = ShooterData.Instance.GetExtraSlot();
        extraSlotPrice = ShooterData.Instance.GetItemInfo(extraSlot.price);

        UpdateInfo();

        fullEnergyBtn.onClick += OnFullEnergy;
        extraSlotBtn.onClick += OnExtraSlot;
    }

    void UpdateInfo()
    {
        // An extra-slot count of 1 or more means the slot is owned, so its button, icon and label
        // are greyed out.
        if (extraSlot.count >= 1)
        {
            extraSlotBtn.GetComponent<UISprite>().color = Color.gray;
            extraSlotIcon.color = Color.gray;
            extraSlotLabel.color = Color.gray;
        }
        else
        {
            extraSlotBtn.GetComponent<UISprite>().color = Color.white;
            extraSlotIcon.color = Color.white;
            extraSlotLabel.color = Color.white;
        }
        NGUIRes.SetIcon(fullEnergyIcon, fullEnergyPrice.icon);
        NGUIRes.SetText(fullEnergyLabel, fullEnergy.price_count.ToString());
    }

    void OnFullEnergy(GameObject go, System.Object obj)
    {
        // On success, energy is filled, every EnergyAdapter under the "_UI" object is refreshed
        // directly, and the UI steps back with Last.
        ShooterData.Instance.BuyItemInfo(fullEnergy, 1, (itemInfo) =>{
            SingletonScript<EnergyManager>.Instance.FillEnergy();

            GameObject topGo = GameObjectPool.Instance.Find("_UI");
            foreach (EnergyAdapter adapter in topGo.GetComponentsInChildren<EnergyAdapter>())
            {
                adapter.Reset();
            }
            SingletonScript<ShooterUIManager>.Instance.Last();

            Singleton<FlurryLogger>.Instance.Energy_Purchased(Singleton<GameContext>.Instance.st_install_day,
                                                Singleton<GameContext>.Instance.st_mission_max);
        }, null);
    }

    void OnExtraSlot(GameObject go, System.Object obj)
    {
        // The purchase only starts while no extra slot is owned.
        if (extraSlot.count < 1)
        {
            ShooterData.Instance.BuyItemInfo(extraSlot, 1, (itemInfo) =>{

                // Doubles the limit, for example from 20 to 40, saves fullEnergy and posts it to
                // ItemInfo listeners. UpdateInfo then redraws the buttons from the current counts.
                fullEnergy.count_limit *= 2;
                ShooterData.Instance.Update<ItemInfo>(fullEnergy);
                EventManager.Instance.Post<ItemInfo>(fullEnergy);
                UpdateInfo();
            }, null);
        }
    }
}
