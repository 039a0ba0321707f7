/*
 * Public static string constants whose values match their own field names, for use as keys.
 */
using UnityEngine;

public class TaskKey
{
    public static string OBJECT = "OBJECT";
    public static string ITEMS = "ITEMS";
    public static string POSITION = "POSITION";
    public static string HITS_IN_SPHERE = "HITS_IN_SPHERE";
}
