/*
 * Binds this MonoBehaviour to the events on RobotManager.UnityHandler: back presses, purchases,
 * server time, reward claims, new quests and video ad events. Handlers are added in Awake and
 * removed in OnDestroy, so they only fire while the object exists. Purchase ids 0–5 credit item01
 * from Bucks table rows 0–5, and ids 6–11 credit item02 from Golds rows 0–5. Each purchase clears
 * the pending-purchase key in PlayerPrefs and logs analytics through FlurryLogger, and Start
 * replays a purchase id still left under that key. Claims arrive as JSON objects that map item ids
 * to counts; they are applied to ShooterData and announced in a toast.
 */
using UnityEngine;
using Jalrinor.Cs;
using UniRx;
using Jalrinor.Excel;
using MiniJSON;
using System;
using Jalrinor.Utils;
using Jalrinor.Ads;
using System.Collections.Generic;
using UnityHandler = RobotManager.UnityHandler;


public class ShooterUnityHandler : MonoBehaviour
{
    /// <summary>
    /// PlayerPrefs key whose int value Start treats as a purchase id to credit; every purchase case
    /// from 0 to 11 deletes it.
    /// </summary>
    private const string AAA = "AAA";
	/// <summary>
	/// Static, so it is shared by all instances; it is true only for the duration of the
	/// synchronous replay call in Start.
	/// </summary>
	private static bool sProcessing;
	/// <summary>
	/// Claim payloads this instance has already applied. Repeats are ignored while the component
	/// lives, but the list is not persisted.
	/// </summary>
	List<string> rewarded = new List<string>();
    void Awake()
    {
        // Each += here has a matching -= in OnDestroy; a new handler needs both, or a destroyed
        // object keeps receiving events.
        UnityHandler.Instance.onHandle += OnHandle;
        UnityHandler.Instance.onPurchaseSuccess += OnPurchaseSuccess;
        UnityHandler.Instance.onGetServerTime += OnGetServerTime;
        UnityHandler.Instance.onClaim += OnClaim;
        UnityHandler.Instance.onNewQuest += OnNewQuest;

        UnityHandler.Instance.onVideoCompleted += VideoCompleted;
        UnityHandler.Instance.onVideoStarted += VideoStarted;

        UnityHandler.Instance.onVideoShow += VideoShow;
        UnityHandler.Instance.onVideoHide += VideoHide;

        UnityHandler.Instance.onVideoFetchCompleted += VideoFetchCompleted;
        UnityHandler.Instance.onVideoFetchFailed += VideoFetchFailed;
    }

    void OnDestroy()
    {
        UnityHandler.Instance.onHandle -= OnHandle;
        UnityHandler.Instance.onPurchaseSuccess -= OnPurchaseSuccess;
        UnityHandler.Instance.onGetServerTime -= OnGetServerTime;
        UnityHandler.Instance.onClaim -= OnClaim;
        UnityHandler.Instance.onNewQuest -= OnNewQuest;

        UnityHandler.Instance.onVideoCompleted -= VideoCompleted;
        UnityHandler.Instance.onVideoStarted -= VideoStarted;

        UnityHandler.Instance.onVideoShow -= VideoShow;
        UnityHandler.Instance.onVideoHide -= VideoHide;

        UnityHandler.Instance.onVideoFetchCompleted -= VideoFetchCompleted;
        UnityHandler.Instance.onVideoFetchFailed -= VideoFetchFailed;
    }

    void Start()
    {
		// A default of -1 means no pending purchase. If the key holds 7, the call below credits
		// Golds row 1 as item02. An id outside 0–11 reaches the default case, which leaves the key
		// in place, so it is read again on the next Start.
		int pendingBuck = PlayerPrefs.GetInt(AAA, -1);

		if (pendingBuck >= 0 && !sProcessing) {
			sProcessing = true;
			OnPurchaseSuccess(pendingBuck);
			sProcessing = false;
		}
    }

    void OnHandle(UnityHandler.Message message)
    {
        switch (message)
        {
            case UnityHandler.Message.BackPressed:
                // A back press acts only on the STATE_QUIT screen, where it returns to the
                // previous state; every other state ignores it.
                if (SingletonScript<ShooterUIManager>.Instance.currentStateName == "STATE_QUIT")
                    SingletonScript<ShooterUIManager>.Instance.Last();

                break;
        }
    }

    void OnPurchaseSuccess(int id)
    {
        // The id picks a table and a row: 0–5 index Bucks directly, and 6–11 index Golds at id
        // minus 6, so id 8 reads Golds row 2. All cases run the same steps in the same order.
        switch (id)
        {
            case 0:
                // Assumes the Bucks table has at least six rows, since ids 0–5 index it directly.
                Bucks bucks0 = ShooterData.Instance.SelectAll<Bucks>()[0];
                // The item is credited before the pending key is deleted.
                ShooterData.Instance.UpdateItemInfo("Buy", "item01", bucks0.count);
                PlayerPrefs.DeleteKey(AAA);

                // The open type, install day and highest mission are sent with the price as text.
                Singleton<FlurryLogger>.Instance.Bucks_Purchased(
                    Singleton<GameContext>.Instance.tmp_open_type,
                    Singleton<GameContext>.Instance.st_install_day,
                    Singleton<GameContext>.Instance.st_mission_max,
                    bucks0.price_dollars.ToString());
				
				// The first-purchase flag is set before logging, so First_Bucks_Purchased fires
				// once per flag value, however many Bucks cases run.
				if (!Singleton<GameContext>.Instance.st_purchase_buck_first) {
					Singleton<GameContext>.Instance.st_purchase_buck_first = true;
					
					Singleton<FlurryLogger>.Instance.First_Bucks_Purchased(
	                    Singleton<GameContext>.Instance.tmp_open_type,
	                    Singleton<GameContext>.Instance.st_install_day,
	                    Singleton<GameContext>.Instance.st_mission_max,
	                    bucks0.price_dollars.ToString());
				}
                // The open type is cleared only after both logs have read it, so a later purchase
                // logs an empty value unless something sets it again.
                Singleton<GameContext>.Instance.tmp_open_type = string.Empty;
                // The pay event name is Bucks_ followed by the price, so a price of 5 gives
                // Bucks_5.
                Singleton<FlurryLogger>.Instance.Pay_Purchased("Bucks_" + bucks0.price_dollars);
                break;

            case 1:
                // Same steps as case 0, using Bucks row 1.
                Bucks bucks1 = ShooterData.Instance.SelectAll<Bucks>()[1];
                ShooterData.Instance.UpdateItemInfo("Buy", "item01", bucks1.count);
                PlayerPrefs.DeleteKey(AAA);
                Singleton<FlurryLogger>.Instance.Bucks_Purchased(
                    Singleton<GameContext>.Instance.tmp_open_type,
                    Singleton<GameContext>.Instance.st_install_day,
                    Singleton<GameContext>.Instance.st_mission_max,
                    bucks1.price_dollars.ToString());
				
				if (!Singleton<GameContext>.Instance.st_purchase_buck_first) {
					Singleton<GameContext>.Instance.st_purchase_buck_first = true;
					
					Singleton<FlurryLogger>.Instance.First_Bucks_Purchased(
	                    Singleton<GameContext>.Instance.tmp_open_type,
	                    Singleton<GameContext>.Instance.st_install_day,
	                    Singleton<GameContext>.Instance.st_mission_max,
	                    bucks1.price_dollars.ToString());
				}
				
                Singleton<GameContext>.Instance.tmp_open_type = string.Empty;
                Singleton<FlurryLogger>.Instance.Pay_Purchased("Bucks_" + bucks1.price_dollars);
                break;

            case 2:
                Bucks bucks2 = ShooterData.Instance.SelectAll<Bucks>()[2];
                ShooterData.Instance.UpdateItemInfo("Buy", "item01", bucks2.count);
                PlayerPrefs.DeleteKey(AAA);
                Singleton<FlurryLogger>.Instance.Bucks_Purchased(
                    Singleton<GameContext>.Instance.tmp_open_type,
                    Singleton<GameContext>.Instance.st_install_day,
                    Singleton<GameContext>.Instance.st_mission_max,
                    bucks2.price_dollars.ToString());
				
				if (!Singleton<GameContext>.Instance.st_purchase_buck_first) {
					Singleton<GameContext>.Instance.st_purchase_buck_first = true;
					
					Singleton<FlurryLogger>.Instance.First_Bucks_Purchased(
	                    Singleton<GameContext>.Instance.tmp_open_type,
	                    Singleton<GameContext>.Instance.st_install_day,
	                    Singleton<GameContext>.Instance.st_mission_max,
	                    bucks2.price_dollars.ToString());
				}
				
                Singleton<GameContext>.Instance.tmp_open_type = string.Empty;
                Singleton<FlurryLogger>.Instance.Pay_Purchased("Bucks_" + bucks2.price_dollars);
                break;

            case 3:
                // Same steps as case 0, using Bucks row 3.
                Bucks bucks3 = ShooterData.Instance.SelectAll<Bucks>()[3];
                ShooterData.Instance.UpdateItemInfo("Buy", "item01", bucks3.count);
                PlayerPrefs.DeleteKey(AAA);
                Singleton<FlurryLogger>.Instance.Bucks_Purchased(
                    Singleton<GameContext>.Instance.tmp_open_type,
                    Singleton<GameContext>.Instance.st_install_day,
                    Singleton<GameContext>.Instance.st_mission_max,
                    bucks3.price_dollars.ToString());
				
				if (!Singleton<GameContext>.Instance.st_purchase_buck_first) {
					Singleton<GameContext>.Instance.st_purchase_buck_first = true;
					
					Singleton<FlurryLogger>.Instance.First_Bucks_Purchased(
	                    Singleton<GameContext>.Instance.tmp_open_type,
	                    Singleton<GameContext>.Instance.st_install_day,
	                    Singleton<GameContext>.Instance.st_mission_max,
	                    bucks3.price_dollars.ToString());
				}
				
                Singleton<GameContext>.Instance.tmp_open_type = string.Empty;
                Singleton<FlurryLogger>.Instance.Pay_Purchased("Bucks_" + bucks3.price_dollars);
                break;

            case 4:
                Bucks bucks4 = ShooterData.Instance.SelectAll<Bucks>()[4];
                ShooterData.Instance.UpdateItemInfo("Buy", "item01", bucks4.count);
                PlayerPrefs.DeleteKey(AAA);
                Singleton<FlurryLogger>.Instance.Bucks_Purchased(
                    Singleton<GameContext>.Instance.tmp_open_type,
                    Singleton<GameContext>.Instance.st_install_day,
                    Singleton<GameContext>.Instance.st_mission_max,
                    bucks4.price_dollars.ToString());
				
				if (!Singleton<GameContext>.Instance.st_purchase_buck_first) {
					Singleton<GameContext>.Instance.st_purchase_buck_first = true;
					
					Singleton<FlurryLogger>.Instance.First_Bucks_Purchased(
	                    Singleton<GameContext>.Instance.tmp_open_type,
	                    Singleton<GameContext>.Instance.st_install_day,
	                    Singleton<GameContext>.Instance.st_mission_max,
	                    bucks4.price_dollars.ToString());
				}
				
                Singleton<GameContext>.Instance.tmp_open_type = string.Empty;
                Singleton<FlurryLogger>.Instance.Pay_Purchased("Bucks_" + bucks4.price_dollars);
                break;

            case 5:
                // Same steps as case 0, using the last Bucks row indexed here, row 5.
                Bucks bucks5 = ShooterData.Instance.SelectAll<Bucks>()[5];
                ShooterData.Instance.UpdateItemInfo("Buy", "item01", bucks5.count);
                PlayerPrefs.DeleteKey(AAA);
                Singleton<FlurryLogger>.Instance.Bucks_Purchased(
                    Singleton<GameContext>.Instance.tmp_open_type,
                    Singleton<GameContext>.Instance.st_install_day,
                    Singleton<GameContext>.Instance.st_mission_max,
                    bucks5.price_dollars.ToString());
				
				if (!Singleton<GameContext>.Instance.st_purchase_buck_first) {
					Singleton<GameContext>.Instance.st_purchase_buck_first = true;
					
					Singleton<FlurryLogger>.Instance.First_Bucks_Purchased(
	                    Singleton<GameContext>.Instance.tmp_open_type,
	                    Singleton<GameContext>.Instance.st_install_day,
	                    Singleton<GameContext>.Instance.st_mission_max,
	                    bucks5.price_dollars.ToString());
				}
				
                Singleton<GameContext>.Instance.tmp_open_type = string.Empty;
                Singleton<FlurryLogger>.Instance.Pay_Purchased("Bucks_" + bucks5.price_dollars);
                break;

            case 6:
                // Gold packs credit item02 and use their own first-purchase flag,
                // st_purchase_gold_first, separate from the bucks flag.
                Golds gold0 = ShooterData.Instance.SelectAll<Golds>()[0];
                ShooterData.Instance.UpdateItemInfo("Buy", "item02", gold0.count);
                PlayerPrefs.DeleteKey(AAA);
                Singleton<FlurryLogger>.Instance.Golds_Purchased(
                    Singleton<GameContext>.Instance.tmp_open_type,
                    Singleton<GameContext>.Instance.st_install_day,
                    Singleton<GameContext>.Instance.st_mission_max,
                    gold0.price_dollars.ToString());
				
				if (!Singleton<GameContext>.Instance.st_purchase_gold_first) {
					Singleton<GameContext>.Instance.st_purchase_gold_first = true;
					
					Singleton<FlurryLogger>.Instance.First_Golds_Purchased(
	                    Singleton<GameContext>.Instance.tmp_open_type,
	                    Singleton<GameContext>.Instance.st_install_day,
	                    Singleton<GameContext>.Instance.st_mission_max,
	                    gold0.price_dollars.ToString());
				}
				
                Singleton<GameContext>.Instance.tmp_open_type = string.Empty;
                // Gold pay events have no underscore after the prefix, so a price of 5 gives
                // Golds5.
                Singleton<FlurryLogger>.Instance.Pay_Purchased("Golds" + gold0.price_dollars);
                break;

            case 7:
                Golds gold1 = ShooterData.Instance.SelectAll<Golds>()[1];
                ShooterData.Instance.UpdateItemInfo("Buy", "item02", gold1.count);
                PlayerPrefs.DeleteKey(AAA);
                Singleton<FlurryLogger>.Instance.Golds_Purchased(
                    Singleton<GameContext>.Instance.tmp_open_type,
                    Singleton<GameContext>.Instance.st_install_day,
                    Singleton<GameContext>.Instance.st_mission_max,
                    gold1.price_dollars.ToString());
				
				if (!Singleton<GameContext>.Instance.st_purchase_gold_first) {
					Singleton<GameContext>.Instance.st_purchase_gold_first = true;
					
					Singleton<FlurryLogger>.Instance.First_Golds_Purchased(
	                    Singleton<GameContext>.Instance.tmp_open_type,
	                    Singleton<GameContext>.Instance.st_install_day,
	                    Singleton<GameContext>.Instance.st_mission_max,
	                    gold1.price_dollars.ToString());
				}
				
                Singleton<GameContext>.Instance.tmp_open_type = string.Empty;
                Singleton<FlurryLogger>.Instance.Pay_Purchased("Golds" + gold1.price_dollars);
                break;

            case 8:
                // Same steps as case 6, using Golds row 2.
                Golds gold2 = ShooterData.Instance.SelectAll<Golds>()[2];
                ShooterData.Instance.UpdateItemInfo("Buy", "item02", gold2.count);
                PlayerPrefs.DeleteKey(AAA);
                Singleton<FlurryLogger>.Instance.Golds_Purchased(
                    Singleton<GameContext>.Instance.tmp_open_type,
                    Singleton<GameContext>.Instance.st_install_day,
                    Singleton<GameContext>.Instance.st_mission_max,
                    gold2.price_dollars.ToString());
				
				if (!Singleton<GameContext>.Instance.st_purchase_gold_first) {
					Singleton<GameContext>.Instance.st_purchase_gold_first = true;
					
					Singleton<FlurryLogger>.Instance.First_Golds_Purchased(
	                    Singleton<GameContext>.Instance.tmp_open_type,
	                    Singleton<GameContext>.Instance.st_install_day,
	                    Singleton<GameContext>.Instance.st_mission_max,
	                    gold2.price_dollars.ToString());
				}
				
                Singleton<GameContext>.Instance.tmp_open_type = string.Empty;
                Singleton<FlurryLogger>.Instance.Pay_Purchased("Golds" + gold2.price_dollars);
                break;

            case 9:
                Golds gold3 = ShooterData.Instance.SelectAll<Golds>()[3];
                ShooterData.Instance.UpdateItemInfo("Buy", "item02", gold3.count);
                PlayerPrefs.DeleteKey(AAA);
                Singleton<FlurryLogger>.Instance.Golds_Purchased(
                    Singleton<GameContext>.Instance.tmp_open_type,
                    Singleton<GameContext>.Instance.st_install_day,
                    Singleton<GameContext>.Instance.st_mission_max,
                    gold3.price_dollars.ToString());
				
				if (!Singleton<GameContext>.Instance.st_purchase_gold_first) {
					Singleton<GameContext>.Instance.st_purchase_gold_first = true;
					
					Singleton<FlurryLogger>.Instance.First_Golds_Purchased(
	                    Singleton<GameContext>.Instance.tmp_open_type,
	                    Singleton<GameContext>.Instance.st_install_day,
	                    Singleton<GameContext>.Instance.st_mission_max,
	                    gold3.price_dollars.ToString());
				}
				
                Singleton<GameContext>.Instance.tmp_open_type = string.Empty;
                Singleton<FlurryLogger>.Instance.Pay_Purchased("Golds" + gold3.price_dollars);
                break;

            case 10:
                Golds gold4 = ShooterData.Instance.SelectAll<Golds>()[4];
                ShooterData.Instance.UpdateItemInfo("Buy", "item02", gold4.count);
                PlayerPrefs.DeleteKey(AAA);
                Singleton<FlurryLogger>.Instance.Golds_Purchased(
                    Singleton<GameContext>.Instance.tmp_open_type,
                    Singleton<GameContext>.Instance.st_install_day,
                    Singleton<GameContext>.Instance.st_mission_max,
                    gold4.price_dollars.ToString());
				
				if (!Singleton<GameContext>.Instance.st_purchase_gold_first) {
					Singleton<GameContext>.Instance.st_purchase_gold_first = true;
					
					Singleton<FlurryLogger>.Instance.First_Golds_Purchased(
	                    Singleton<GameContext>.Instance.tmp_open_type,
	                    Singleton<GameContext>.Instance.st_install_day,
	                    Singleton<GameContext>.Instance.st_mission_max,
	                    gold4.price_dollars.ToString());
				}
				
                Singleton<GameContext>.Instance.tmp_open_type = string.Empty;
                Singleton<FlurryLogger>.Instance.Pay_Purchased("Golds" + gold4.price_dollars);
                break;

            case 11:
                // Same steps as case 6, using the last Golds row indexed here, row 5.
                Golds gold5 = ShooterData.Instance.SelectAll<Golds>()[5];
                ShooterData.Instance.UpdateItemInfo("Buy", "item02", gold5.count);
                PlayerPrefs.DeleteKey(AAA);
                Singleton<FlurryLogger>.Instance.Golds_Purchased(
                    Singleton<GameContext>.Instance.tmp_open_type,
                    Singleton<GameContext>.Instance.st_install_day,
                    Singleton<GameContext>.Instance.st_mission_max,
                    gold5.price_dollars.ToString());
				
				if (!Singleton<GameContext>.Instance.st_purchase_gold_first) {
					Singleton<GameContext>.Instance.st_purchase_gold_first = true;
					
					Singleton<FlurryLogger>.Instance.First_Golds_Purchased(
	                    Singleton<GameContext>.Instance.tmp_open_type,
	                    Singleton<GameContext>.Instance.st_install_day,
	                    Singleton<GameContext>.Instance.st_mission_max,
	                    gold5.price_dollars.ToString());
				}
				
                Singleton<GameContext>.Instance.tmp_open_type = string.Empty;
                Singleton<FlurryLogger>.Instance.Pay_Purchased("Golds" + gold5.price_dollars);
                break;

            default:
                // Unknown ids change nothing, and the PlayerPrefs key is not deleted.
                break;
        }
    }

    public void OnGetServerTime(long time)
    {
        // The daily reward screen opens only when FromServer returns true, the tutorial test
        // passes and the UI is on STATE_MAIN.
        if (ShooterDailyBonus.Instance.FromServer(time))
        	if (!Singleton<GameContext>.Instance.tutorials_all || Singleton<GameContext>.Instance.tutorials_all && Singleton<GameContext>.Instance.tutorials_mission)
        		if ("STATE_MAIN".Equals(SingletonScript<ShooterUIManager>.Instance.currentStateName))
		    	{
		            // Marks the main state available before moving to STATE_DAILYREWARD.
		            SingletonScript<ShooterUIManager>.Instance.currentState.IsAvailable = true;
		            SingletonScript<ShooterUIManager>.Instance.Next("STATE_DAILYREWARD");
		    	}
    }

    public void OnClaim(string d)
	{
		try {
			// string.Clone returns the same instance, so reward is d itself. A null d throws here,
			// and the catch below logs it.
			string reward = d.Clone() as string;
			// Matching is by exact string, so the same JSON with a different key order or spacing
			// counts as a new claim. An empty string is recorded too, even though it applies
			// nothing.
			if(rewarded.Contains(reward)) 
			{
				return;
			}
			rewarded.Add(reward);
			
	        if (!string.IsNullOrEmpty(reward))
	        {
	            // When the payload is not a JSON object, dictionary is null and the loop throws
	            // into the catch, so nothing is applied or toasted.
	            var dictionary = Json.Deserialize(reward) as Dictionary<string, object>;
				string toastStr = "Reward ";
	            foreach (var entry in dictionary.Keys)
	            {
	                // A JSON number such as 50 parses, but 1.5 makes int.Parse throw. Entries
	                // applied before the failure stay applied, and no toast is shown.
	                var value = int.Parse(dictionary[entry].ToString());
	                var data = ShooterData.Instance.GetItemInfo(entry);
	                // Unknown item ids are skipped and left out of the toast.
	                if (data != null)
	                {
	                    ShooterData.Instance.UpdateItemInfo("Reward", entry, value, false, false);
						// {"item01":10} adds "<item name> x10 " after the "Reward " prefix.
						toastStr += string.Format("{0} x{1} ", data.name, value);
	                }
	            }
				
				// UniRx's MainThreadDispatcher.Post queues the toast on Unity's main thread, so it
				// shows even when this callback runs on another thread.
				MainThreadDispatcher.Post(()=>{
					SingletonScript<UIToaster>.Instance.Toast(toastStr);
				});
	        }
		} catch (System.Exception e) {
			Dev.Log.E (e.ToString ());
		}
    }

    public void OnNewQuest(string id)
    {
		try {
			// Only raises a GameContext flag; the quest id is not used.
			Singleton<GameContext>.Instance.newquest = true;
		} catch (System.Exception e) {
			Dev.Log.E (e.ToString ());
		}
    }

    public void VideoCompleted(string id)
    {
        // The reward is granted for any completed video; the id is ignored.
        Singleton<ShooterVideoAds>.Instance.Reward();
    }

    /// <summary>
    /// Started, show and hide events are subscribed but do nothing.
    /// </summary>
    public void VideoStarted(string id)
    {
    }

    public void VideoShow(string id)
    {
    }

    public void VideoHide(string id)
    {
    }

    public void VideoFetchCompleted(string id)
    {
        // A fetched video marks the ads as ready, and a failed fetch marks them unready, whatever
        // the id.
        Singleton<ShooterVideoAds>.Instance.VideoReady();
    }

    public void VideoFetchFailed(string id)
    {
        Singleton<ShooterVideoAds>.Instance.VideoUnready();
    }
}
