/*
 * Holds inspector references to a level label, a reward icon and a reward count label.
 */
using UnityEngine;

using Jalrinor.UI;
using Jalrinor.Excel;
using Jalrinor.Events;
using Jalrinor.Cs;
using Jalrinor.Dispatcher;

public class LevelupAdapter : MonoBehaviour
{
    public UILabel level;
    public UISprite rewardIcon;
    public UILabel rewardCount;
}
