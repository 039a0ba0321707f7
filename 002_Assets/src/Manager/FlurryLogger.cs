/*
 * Turns each named analytics call into one event sent through FlurryAgent.Instance.logEvent. Every
 * public method passes a fixed event name and its arguments to Log as alternating parameter-name
 * and value pairs, and Log builds a string-to-string dictionary from them. The four purchase
 * events share one parameter layout through Purchased, so they differ only by event name. No state
 * is kept between calls.
 */
using System.Collections.Generic;
using Jalrinor.Cs;

/// <summary>
/// 统计事件, 经FlurryAgent发送: 事件名与参数.
/// </summary>
public class FlurryLogger : Singleton<FlurryLogger>
{
    /// <summary>
    /// Example: Item_Change("shop", "gun", 3) sends Item_Change with source=shop, item=gun and
    /// count=3, where Log has turned the int into the string "3".
    /// </summary>
    public void Item_Change(string source, string itemId, int count) { Log("Item_Change", "source", source, "item", itemId, "count", count); }
    public void Booster_Use(string id, int installDay, int missionMax) { Log("Booster_Use", "id", id, "install_day", installDay, "mission_max", missionMax); }
    public void Bucks_Open(string from) { Log("Bucks_Open", "from", from); }
    public void Golds_Open(string from) { Log("Golds_Open", "from", from); }
    /// <summary>
    /// Bucks and gold purchases, first or not, all send open_type, install_day, mission_max and
    /// price; callers choose the First_ variant themselves.
    /// </summary>
    public void Bucks_Purchased(string openType, int installDay, int missionMax, string price) { Purchased("Bucks_Purchased", openType, installDay, missionMax, price); }
    public void First_Bucks_Purchased(string openType, int installDay, int missionMax, string price) { Purchased("First_Bucks_Purchased", openType, installDay, missionMax, price); }
    public void Golds_Purchased(string openType, int installDay, int missionMax, string price) { Purchased("Golds_Purchased", openType, installDay, missionMax, price); }
    public void First_Golds_Purchased(string openType, int installDay, int missionMax, string price) { Purchased("First_Golds_Purchased", openType, installDay, missionMax, price); }
    public void Pay_Purchased(string product) { Log("Pay_Purchased", "product", product); }
    public void Buy_Package(string id, int installDay, int missionMax) { Log("Buy_Package", "id", id, "install_day", installDay, "mission_max", missionMax); }
    public void Change_name() { Log("Change_name"); }
    public void DailyBonus_Open(int day) { Log("DailyBonus_Open", "day", day); }
    public void DailyChallenge(string id) { Log("DailyChallenge", "id", id); }
    public void Download_Weapon(string id, int installDay) { Log("Download_Weapon", "id", id, "install_day", installDay); }
    public void Download_pack(string id, int installDay) { Log("Download_pack", "id", id, "install_day", installDay); }
    public void Energy_Purchased(int installDay, int missionMax) { Log("Energy_Purchased", "install_day", installDay, "mission_max", missionMax); }
    public void LimitedOffer_Open(int hours) { Log("LimitedOffer_Open", "hours", hours); }
    public void LimitedOffer_Purchase(int price, int hours, string id) { Log("LimitedOffer_Purchase", "price", price, "hours", hours, "id", id); }
    public void Lottery(string type) { Log("Lottery", "type", type); }
    public void PVP_Enemy_Level(int index) { Log("PVP_Enemy_Level", "index", index); }
    public void PVP_Shop_Consume(string id) { Log("PVP_Shop_Consume", "id", id); }
    public void Ques_Open() { Log("Ques_Open"); }
    public void Refresh_Pressed() { Log("Refresh_Pressed"); }
    public void Tutorial_start(string name) { Log("Tutorial_start", "name", name); }
    public void Tutorial_Complete(string name) { Log("Tutorial_Complete", "name", name); }
    public void Weapon_Purchase(string id, int installDay, int missionMax, string itemId) { Log("Weapon_Purchase", "id", id, "install_day", installDay, "mission_max", missionMax, "item", itemId); }
    public void Weapon_Upgrade(string id, string part, int missionMax, string itemId) { Log("Weapon_Upgrade", "id", id, "part", part, "mission_max", missionMax, "item", itemId); }

    private void Purchased(string eventId, string openType, int installDay, int missionMax, string price)
    {
        Log(eventId, "open_type", openType, "install_day", installDay, "mission_max", missionMax, "price", price);
    }

    /// <summary>
    /// pairs must alternate a string name and a value; a name that is not a string makes the cast
    /// in the loop throw.
    /// </summary>
    private void Log(string eventId, params object[] pairs)
    {
        // A fresh dictionary is built per event, so parameters never carry over from an earlier
        // call.
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        // Stepping by two with i + 1 < pairs.Length drops a trailing name that has no value;
        // Change_name, with no pairs, sends an empty dictionary.
        for (int i = 0; i + 1 < pairs.Length; i += 2)
        {
            // Concatenating with "" converts any value through ToString and turns null into an
            // empty string; a repeated name keeps the later value.
            parameters[(string)pairs[i]] = pairs[i + 1] + "";
        }
        FlurryAgent.Instance.logEvent(eventId, parameters);
    }
}
