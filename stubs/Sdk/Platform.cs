// Stand-in for the AdUnion SDK's static Platform API (ads, billing, notifications): no Java side here,
// so no local notification is ever scheduled and clearing them has nothing to do.
public static partial class Platform
{
    public static void ClearNotification() { UnityEngine.Debug.Log("[Platform] notifications cleared"); }
}
