using System;
using System.Collections;
using System.IO;
using System.Reflection;

namespace Tests.PeldeNia
{
    /// <summary>
    /// Points Mono's file-backed registry (HKCU, HKLM, HKU) at one temporary folder for the whole test
    /// process. Mono reads HOME once at start-up, so HKCU can't be moved through the environment here;
    /// this sets the store folders of Mono's KeyHandler instead. Does nothing on .NET (Windows).
    /// </summary>
    public static class MonoTempRegistry
    {
        private static readonly object gate = new object();
        public static string Root { get; private set; }

        public static void Use()
        {
            lock (gate)
            {
                if (Root != null) return;
                Root = Path.Combine(Path.GetTempPath(), "peldenia-reg-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(Root);
                Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Root);
                Type kh = typeof(Microsoft.Win32.RegistryKey).Assembly.GetType("Microsoft.Win32.KeyHandler");
                if (kh == null) return;
                BindingFlags f = BindingFlags.NonPublic | BindingFlags.Static;
                kh.GetField("user_store", f)?.SetValue(null, Root);
                kh.GetField("machine_store", f)?.SetValue(null, Root);
                (kh.GetField("key_to_handler", f)?.GetValue(null) as Hashtable)?.Clear();
                (kh.GetField("dir_to_handler", f)?.GetValue(null) as Hashtable)?.Clear();
            }
        }
    }
}
