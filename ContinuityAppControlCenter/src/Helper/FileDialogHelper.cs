/*
 * Shows the Windows shell file-open dialog and returns the full file-system paths the user picks.
 * The dialog starts in a given folder and is owned by a window handle stored earlier through
 * SetStartWindow. Each ShowPicker call initializes COM on the calling thread, creates and
 * configures the dialog, shows it modally, then reads back every selected item, and its finally
 * block always undoes the COM initialization. Null is returned for a missing start folder, a
 * cancel or any exception, so callers must treat null as "nothing chosen".
 */
using System;
using System.Collections.Generic;
using static Windows.Win32.PInvoke;
using Windows.Win32;
using Windows.Win32.Foundation;
using System.Runtime.InteropServices;
using Windows.Win32.System.Com;
using Windows.Win32.UI.Shell;
using Windows.Win32.UI.Controls.Dialogs;
using ContinuityAppSharedLib;

namespace ContinuityAppControlCenter.Helper
{
    public class FileDialogHelper
    {
        /// <summary>
        /// Owner window handle passed to the dialog; it stays zero until SetStartWindow is called,
        /// and the zero handle is then passed as it is.
        /// </summary>
        private static nint _startWindowHWnd = nint.Zero;

        public static void SetStartWindow(nint startWindow)
        {
            _startWindowHWnd = startWindow;
        }

        public unsafe static List<string> ShowPicker(string defaultPath = null, string title = "选择文件")
        {

            // The start folder must name an existing directory; otherwise no dialog is shown and
            // null is returned at once.
            if (string.IsNullOrEmpty(defaultPath) || !System.IO.Directory.Exists(defaultPath))
            {
                LogHelper.Debug("FileDialogHelper", $"-->not exist defaultPath:{defaultPath}");
                return null;
            }

            // COM has to be initialized on this thread before CoCreateInstance can create the
            // dialog object; a failed initialization throws before the try block is entered.
            HRESULT hr = CoInitializeEx(null, COINIT.COINIT_APARTMENTTHREADED);
            hr.ThrowOnFailure();

            try
            {
                Guid clsid = new("DC1C5A9C-E88A-4DDE-A5A1-60F82A20AEF7"); // FileOpenDialog
                Guid iid = typeof(IFileOpenDialog).GUID;
                hr = CoCreateInstance(&clsid, null, CLSCTX.CLSCTX_INPROC_SERVER, &iid, out object unk);
                hr.ThrowOnFailure();
                var fileOpenDialog = (IFileOpenDialog)unk;

                // Lets the user pick several files at once, and only paths that already exist can
                // be confirmed.
                fileOpenDialog.SetOptions(FILEOPENDIALOGOPTIONS.FOS_ALLOWMULTISELECT | FILEOPENDIALOGOPTIONS.FOS_PATHMUSTEXIST | FILEOPENDIALOGOPTIONS.FOS_FILEMUSTEXIST);
                // fixed pins the managed string so the native call gets a stable pointer to its
                // characters for as long as the block runs.
                fixed(char* pchPath = defaultPath)
                {
                    iid = typeof(IShellItem).GUID;
                    SHCreateItemFromParsingName(pchPath, null, &iid, out var folderItem);
                    fileOpenDialog.SetFolder((IShellItem)folderItem);
                }

                fixed (char* pchTitle = title)
                {
                   fileOpenDialog.SetTitle(pchTitle);
                }

                fileOpenDialog.Show(new Windows.Win32.Foundation.HWND(_startWindowHWnd));

                if (hr == HRESULT_FROM_WIN32(WIN32_ERROR.ERROR_CANCELLED))
                {
                    LogHelper.Debug("FileDialogHelper", "用户取消选择");
                    return null;
                }
                hr.ThrowOnFailure();

                fileOpenDialog.GetResults(out IShellItemArray iResults);
                iResults.GetCount(out uint count);

                List<string> files = new List<string>();
                // The loop runs once per selected item, so the list order follows the order of the
                // shell result array.
                for (uint i = 0; i < count; i++)
                {
                    iResults.GetItemAt(i, out IShellItem item);
                    // The display name comes back in a native buffer; it is copied into a managed
                    // string first and only then freed with CoTaskMemFree, so the two steps must
                    // stay in this order.
                    item.GetDisplayName(SIGDN.SIGDN_FILESYSPATH, out PWSTR name);
                    files.Add(name.ToString());
                    CoTaskMemFree(name.Value);
                }

                return files;
            }
            catch(Exception ex)
            {
                // Exceptions are logged and swallowed, and control falls through to the final
                // return null.
                LogHelper.Debug("FileDialogHelper", $"catch exception:{ex.Message} {ex.StackTrace}");
            }
            finally
            {
                // Runs on every way out of the try, including the early cancel return, and pairs
                // with the CoInitializeEx call above.
                CoUninitialize();
            }

            return null;
        }
    }
}
