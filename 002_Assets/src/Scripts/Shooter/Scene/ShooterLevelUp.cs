/*
 * Ties player level and experience to the Levelup table and copies both into GameContext; setting
 * Level also resets player HP and the energy item's count limit from that level's row.
 */
using System;
using System.Collections.Generic;
using Jalrinor.Cs;
using Jalrinor.Excel;

public class ShooterLevelUp : Jalrinor.Games.AbsLevelUp
{
    public override int Level
    {
        get
        {
            return base.Level;
        }
        set
        {
            base.Level = value;
            Singleton<GameContext>.Instance.player_level = value;
            Levelup levelup = ShooterData.Instance.GetLevelup();
            Singleton<GameContext>.Instance.player_hp = levelup.hp;
            ItemInfo energy = ShooterData.Instance.GetEnergyInfo();
            // The cap doubles when the extra slot count is above zero, so a row energy of 5 gives
            // 10.
            energy.count_limit = levelup.energy * (ShooterData.Instance.GetExtraSlot().count > 0 ? 2 : 1);
            ShooterData.Instance.Update(energy);
        }
    }

    //
    // Summary:
    //     经验.
    public override int Exp
    {
        get
        {
            return base.Exp;
        }
        set
        {
            base.Exp = value;
            Singleton<GameContext>.Instance.player_exp = value;
        }
    }

    public override int GetLevelExp(int level)
    {
        List<Levelup> levelups = ShooterData.Instance.SelectAll<Levelup>();
        // Level is clamped to 1..Count before indexing, so level 0 reads the first row and a level
        // past the table reads the last.
        return levelups[Math.Max(1, Math.Min(levelups.Count, level)) - 1].exp;
    }

    public override int GetLevel(int exp)
    {
        // Counts the rows whose exp threshold is reached, with a minimum of 1; thresholds 0, 100
        // and 250 with exp 120 give level 2.
        return Math.Max(1, ShooterData.Instance.SelectAll<Levelup>().FindAll(l => l.exp <= exp).Count);
    }
}
