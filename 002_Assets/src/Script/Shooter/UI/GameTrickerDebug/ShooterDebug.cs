/*
 * Debug data source whose two properties build and return a new, empty list on every read.
 */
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
            // A new list is made on each get, so anything a caller adds is lost on the next read.
            return new List<AIInfo>();
        }
    }

    /// <summary>
    /// 角色信息
    /// </summary>
    public static List<CharacterInfo> CharacterInfos
    {
        get
        {
            return new List<CharacterInfo>();
        }
    }
    
}
