using System;

namespace PrivoLor.Helper
{
    /// <summary>
    /// Per-user settings under HKCU\Software\MI\PrivoLor. Every get goes to the registry; nothing is
    /// cached.
    /// </summary>
    public class LocalSettingsHelper
    {
        private static string s_registerPath = @"Software\MI\PrivoLor";

        /// <summary>
        /// Open loads the page from the local web debug server instead of the installed files.
        /// </summary>
        public static int PrivolorWebDebugMark
        {
            get => ReadValueWithDefault<int>(nameof(PrivolorWebDebugMark), (int)ButtonStatus.Close);
        }

        /// <summary>
        /// Open keeps the page's context menu and developer tools.
        /// </summary>
        public static int PrivolorWebDebugMenuMark
        {
            get => ReadValueWithDefault<int>(nameof(PrivolorWebDebugMenuMark), (int)ButtonStatus.Close);
        }

        private static void WriteValue(string key, object value)
        {
            Microsoft.Win32.RegistryKey? registryKey = null;
            try
            {
                registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(s_registerPath, true);
                if (registryKey == null)
                {
                    registryKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(s_registerPath, true);
                }

                registryKey?.SetValue(key, value);
            }
            finally
            {
                registryKey?.Dispose();
            }
        }

        /// <summary>
        /// If the key is missing, the default is written to create it and then returned. If only the
        /// value is missing, the default is returned and not written.
        /// </summary>
        private static T ReadValueWithDefault<T>(string key, T defaultValue)
        {
            T value = defaultValue;
            Microsoft.Win32.RegistryKey? registryKey = null;
            try
            {
                registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(s_registerPath);
                if (registryKey == null)
                {
                    WriteValue(key, defaultValue);
                    return value;
                }

                value = (T)Convert.ChangeType(registryKey.GetValue(key, defaultValue), typeof(T));
            }
            finally
            {
                registryKey?.Dispose();
            }

            return value;
        }
    }
}
