using System;
using System.Globalization;
using Microsoft.Win32;

namespace GalleNia.Tools
{
    /// <summary>
    /// Settings kept across runs, as values of HKEY_CURRENT_USER\Software\SelraFen (under Mono the
    /// key lives in a file of the user's home). Each getter answers def when the value is missing
    /// or of another kind. Ints and bools are DWORDs, strings and floats (invariant text) strings.
    /// </summary>
    public static class Registry
    {
        private const string KEY = @"Software\SelraFen";

        private static object Get(string name)
        {
            using (RegistryKey k = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(KEY))
            {
                return k == null ? null : k.GetValue(name);
            }
        }

        /// <summary>
        /// Written through at once, so another run sees the value even if this one is killed.
        /// </summary>
        private static void Set(string name, object value, RegistryValueKind kind)
        {
            using (RegistryKey k = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(KEY))
            {
                k.SetValue(name, value, kind);
                k.Flush();
            }
        }

        public static int GetInt(string name, int def)
        {
            object v = Get(name);
            return v is int ? (int)v : def;
        }

        public static void SetInt(string name, int value)
        {
            Set(name, value, RegistryValueKind.DWord);
        }

        public static bool GetBool(string name, bool def)
        {
            object v = Get(name);
            return v is int ? (int)v != 0 : def;
        }

        public static void SetBool(string name, bool value)
        {
            Set(name, value ? 1 : 0, RegistryValueKind.DWord);
        }

        public static string GetString(string name, string def)
        {
            string v = Get(name) as string;
            return v ?? def;
        }

        public static void SetString(string name, string value)
        {
            Set(name, value, RegistryValueKind.String);
        }

        public static float GetFloat(string name, float def)
        {
            float f;
            string v = Get(name) as string;
            return v != null && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : def;
        }

        public static void SetFloat(string name, float value)
        {
            Set(name, value.ToString("R", CultureInfo.InvariantCulture), RegistryValueKind.String);
        }
    }
}
