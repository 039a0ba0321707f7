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
        return 0;
    }

    public override int GetLevel(int exp)
    {
        return 0;
    }
}
