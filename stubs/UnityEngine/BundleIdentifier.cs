// Stand-in for Unity 4's Application.bundleIdentifier: the app's package id, from the
// UNITY_BUNDLE_ID setting (empty when unset).
using System;

namespace UnityEngine
{
    public static partial class Application
    {
        public static string bundleIdentifier
        {
            get { return Environment.GetEnvironmentVariable("UNITY_BUNDLE_ID") ?? ""; }
        }
    }
}
