/*
 * Keeps per-user app settings as named values under one HKCU registry key and reads a few
 * machine-wide values from HKLM. Each property reads through ReadValueWithDefault, which converts
 * the stored value to the property's type. Each setter writes through WriteValue, which creates
 * the key on first use. A registry key is opened for each access and disposed in a finally block,
 * so no handle is held between calls.
 */
using System;
using ContinuityAppSharedLib;
using Windows.Storage;

namespace ContinuityApp.Helper
{
    public class LocalSettingsHelper
    {
        private static string s_registerPath = @"Software\MI\ContinuityApp";
        public static int DoubleClickActiveWindow
        {
            // ButtonStatus values are stored as plain ints. The default applies until the value is
            // first written.
            get => ReadValueWithDefault<int>(nameof(DoubleClickActiveWindow), (int)ButtonStatus.Open);
            set => WriteValue($"{nameof(DoubleClickActiveWindow)}", value);
        }

        public static int ExitApplicationNoticeWindow
        {
            get => ReadValueWithDefault<int>(nameof(ExitApplicationNoticeWindow), (int)ButtonStatus.Close);
            set => WriteValue($"{nameof(ExitApplicationNoticeWindow)}", value);
        }

        public static int WebDebugMark
        {
            get => ReadValueWithDefault<int>(nameof(WebDebugMark), (int)ButtonStatus.Close);
            set => WriteValue($"{nameof(WebDebugMark)}", value);
        }

        public static int WebDebugMenuMark
        {
            get => ReadValueWithDefault<int>(nameof(WebDebugMenuMark), (int)ButtonStatus.Close);
            set => WriteValue($"{nameof(WebDebugMenuMark)}", value);
        }

        public static string TrayPath
        {
            get => ReadValueWithDefault<string>(nameof(TrayPath), string.Empty);
            set => WriteValue($"{nameof(TrayPath)}", value);
        }

        private static string s_ZalvolioUpdateRegPath = "SOFTWARE\\Zalvolio Personal Computing\\Update\\Clients";
        public static string AIModelSearchVersion
        {
            // This is read-only, so HKLM values under the update-clients path are never written
            // here. A missing key or value gives the empty string.
            get => ReadZalvolioUpdateValueWithDefault("AIModelSearch", $"Version", string.Empty);
        }

        public static bool FirstOpenControlCenterFlag
        {
            // SetValue stores a bool as text such as "True", and Convert.ChangeType parses it back
            // on read.
            get => ReadValueWithDefault<bool>(nameof(FirstOpenControlCenterFlag), true);
            set => WriteValue($"{nameof(FirstOpenControlCenterFlag)}", value);
        }

        public static bool PcClipboardGuidShowFlag
        {
            get => ReadValueWithDefault<bool>(nameof(PcClipboardGuidShowFlag), true);
            set => WriteValue($"{nameof(PcClipboardGuidShowFlag)}", value);
        }

        public static string ProductModelFromReg
    {
            get
            {
                string productModel = string.Empty;
                Microsoft.Win32.RegistryKey? registryKey = null;
                try
                {
                    registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\MI\MiDeviceService");
                    if (registryKey != null)
                    {
                        // When the key exists but has no ProductModel value, GetValue returns
                        // null, so the result is null rather than empty.
                        productModel = registryKey.GetValue("ProductModel")?.ToString();
                    }
                }
                finally
                {
                    registryKey?.Dispose();
                }

                LogHelper.Info(LogConsts.AppTag, "Read ProductModel: " + productModel);
                return productModel;
            }
        }

        private static T ReadZalvolioUpdateValueWithDefault<T>(string component, string key, T defaultValue)
        {
            T value = defaultValue;
            Microsoft.Win32.RegistryKey? registryKey = null;
            try
            {
                string updatePath = s_ZalvolioUpdateRegPath + "\\" + component;
                registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(updatePath);
                if (registryKey != null)
                {
                    // When the value is absent, GetValue returns defaultValue, and the conversion
                    // just hands it back.
                    value = (T)Convert.ChangeType(registryKey.GetValue(key, defaultValue), typeof(T));
                }

            }
            finally
            {
                registryKey?.Dispose();
            }

            return value;
        }

        private static void WriteValue(string key, object value)
        {
            Microsoft.Win32.RegistryKey? registryKey = null;
            try
            {
                // The key is opened writable and created when absent, so the first write of any
                // setting creates the whole path.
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

        private static T ReadValueWithDefault<T>(string key, T defaultValue)
        {
            T value = defaultValue;
            Microsoft.Win32.RegistryKey? registryKey = null;
            try
            {
                registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(s_registerPath);
                // A null default is returned at once, without reading the key.
                if (defaultValue == null)
                {
                    return value;
                }
                // With no key yet, the default is written so that the key and value exist
                // afterwards. When the key exists but the value does not, the default is returned
                // and nothing is written.
                if (registryKey == null)
                {
                    WriteValue(key, defaultValue);
                    return value;
                }

                // For example, a double written as the text "12.5" converts back to 12.5, and an
                // int stored as a DWORD converts directly.
                value = (T)Convert.ChangeType(registryKey.GetValue(key, defaultValue), typeof(T));
            }
            finally
            {
                registryKey?.Dispose();
            }

            return value;
        }

        public static double ScanDriverTime
        {
            get => ReadValueWithDefault<double>(nameof(ScanDriverTime), 0);
            set => WriteValue($"{nameof(ScanDriverTime)}", value);
        }
    }
}
