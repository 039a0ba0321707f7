/*
 * Pages through mission chapters in a loop, loading each chapter's missions into the linked
 * MissionInfoAdapter. Awake calls Init, which sets totalCount and shows the player's mission star
 * count. Next, Last and Reset all route through Goto, which wraps the index, refreshes the mission
 * list, shows or hides the arrow sprites at either end, and updates the chapter label and
 * background.
 */
using UnityEngine;

public class MissionGroupAdapter : MonoBehaviour
{
    public UnityEngine.Camera uiCamera;

    public UILabel startCountLabel;

    public UISprite next;

    public UISprite last;

    public UILabel chapter;

    public UISprite bg;

    public int currentIndex;

    public MissionInfoAdapter missionInfoAdapter;

    public int totalCount = 10;

    public void Awake()
    {
        Init();
    }

    public void Init()
    {
        if (SysInfoManager.IsSysLevelHigh)
        {
            totalCount = 10;
        }
        else
        {
            totalCount = 10;
        }
        this.startCountLabel.text = ShooterData.Instance.GetMissionStarCount().ToString();
    }

    public void Reset()
    {
        Goto(currentIndex);
    }

    public void Next()
    {
        Goto(currentIndex + 1);
    }

    public void Last()
    {
        Goto(currentIndex - 1);
    }

    public void Goto(int index)
    {
        // Wraps by one step past either end: with totalCount 10, Last from 0 gives -1, which
        // becomes 9, and Next from 9 gives 10, which becomes 0.
        if (index < 0)
        {
            index += totalCount;
        }
        else if (index >= totalCount)
        {
            index %= totalCount;
        }

        // Chapter data is requested 1-based, so index 0 asks for chapter 1. Items are assigned
        // before Reset so that the adapter rebuilds from the new list.
        missionInfoAdapter.Items = ShooterData.Instance.GetMissionInfos(index + 1);
        missionInfoAdapter.Reset();

        // On the first chapter the last arrow is hidden, and on the final chapter the next arrow
        // is hidden. Both the sprite and its GameObject tree are toggled.
        if (index == 0)
        {
            next.enabled = true;
            last.enabled = false;
            next.gameObject.SetActiveRecursively(true);
            last.gameObject.SetActiveRecursively(false);
        }
        else if (index == totalCount - 1)
        {
            next.enabled = false;
            last.enabled = true;
            next.gameObject.SetActiveRecursively(false);
            last.gameObject.SetActiveRecursively(true);
        }
        else
        {
            next.enabled = true;
            last.enabled = true;
            next.gameObject.SetActiveRecursively(true);
            last.gameObject.SetActiveRecursively(true);
        }

        currentIndex = index;
        chapter.text = string.Format("Chapter {0}", index + 1);
        // Reads isDownload after Reset, so the background reflects the newly loaded chapter.
        bg.enabled = !missionInfoAdapter.isDownload;
    }
}
