using System.Collections.Generic;
using Jalrinor.Excel;
using Yx.Cs;

using Dev;

public class ShooterDebug 
{
    public static List<AIInfo> LevelAIInfos
    {
        get
        {
            List<AIInfo> list = new List<AIInfo>();
            return list;
        }
    }

    /// <summary>
    /// 角色信息
    /// </summary>
    public static List<CharacterInfo> CharacterInfos
    {
        get
        {
            List<CharacterInfo> list = new List<CharacterInfo>();
            return list;
        }
    }
    
}
