/*
 * Declares GameObject spawning, optionally from a string path, with reset and completion checks.
 */
using UnityEngine;

public interface ICombatantSpwan
{
    /// <summary>
    /// 重置出生点
    /// </summary>
    void ResetSpawn();
    bool IsSpawnDone();
    UnityEngine.GameObject Spawn();
    UnityEngine.GameObject Spawn(string path);
}
