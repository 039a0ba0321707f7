/*
 * Thin wrappers that send a message to Unity's console as a normal log or an error.
 */
namespace Dev
{
    public static class Log
    {
        public static void D(object msg)
        {
            UnityEngine.Debug.Log(msg);
        }

        public static void E(object msg)
        {
            UnityEngine.Debug.LogError(msg);
        }
    }
}
