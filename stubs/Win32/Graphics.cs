// Stands in for the output of the CsWin32 source generator (Microsoft.Windows.CsWin32, not served here):
// the Windows.Win32.Graphics.Gdi and .Dwm types that no first-commit file holds, with the Windows API's layouts and
// values. Only the members that the callers and the first-commit Windows.Win32 files use.
using global::System.Runtime.InteropServices;
using global::Windows.Win32.Foundation;

namespace Windows.Win32.Graphics.Gdi
{
    internal readonly unsafe partial struct HMONITOR
    {
        internal readonly void* Value;
    }

    internal enum MONITOR_FROM_FLAGS : uint
    {
        MONITOR_DEFAULTTONEAREST = 2U,
    }

    internal partial struct MONITORINFO
    {
        internal uint cbSize;
        internal RECT rcMonitor;
        internal RECT rcWork;
        internal uint dwFlags;
    }

    internal enum ENUM_DISPLAY_SETTINGS_MODE : uint
    {
    }

    /// <summary>
    /// The 220-byte DEVMODEW; fields that the headers type as WORD, DWORD or short keep those sizes.
    /// </summary>
    internal partial struct DEVMODEW
    {
        internal __char_32 dmDeviceName;
        internal ushort dmSpecVersion;
        internal ushort dmDriverVersion;
        internal ushort dmSize;
        internal ushort dmDriverExtra;
        internal uint dmFields;
        internal _Anonymous1_e__Union Anonymous1;
        internal short dmColor;
        internal short dmDuplex;
        internal short dmYResolution;
        internal short dmTTOption;
        internal short dmCollate;
        internal __char_32 dmFormName;
        internal ushort dmLogPixels;
        internal uint dmBitsPerPel;
        internal uint dmPelsWidth;
        internal uint dmPelsHeight;
        internal _Anonymous2_e__Union Anonymous2;
        internal uint dmDisplayFrequency;
        internal uint dmICMMethod;
        internal uint dmICMIntent;
        internal uint dmMediaType;
        internal uint dmDitherType;
        internal uint dmReserved1;
        internal uint dmReserved2;
        internal uint dmPanningWidth;
        internal uint dmPanningHeight;

        [StructLayout(LayoutKind.Explicit)]
        internal partial struct _Anonymous1_e__Union
        {
            [FieldOffset(0)]
            internal _Anonymous1_e__Struct Anonymous1;

            [FieldOffset(0)]
            internal _Anonymous2_e__Struct Anonymous2;

            internal partial struct _Anonymous1_e__Struct
            {
                internal short dmOrientation, dmPaperSize, dmPaperLength, dmPaperWidth, dmScale, dmCopies, dmDefaultSource, dmPrintQuality;
            }

            internal partial struct _Anonymous2_e__Struct
            {
                internal POINTL dmPosition;
                internal uint dmDisplayOrientation;
                internal uint dmDisplayFixedOutput;
            }
        }

        [StructLayout(LayoutKind.Explicit)]
        internal partial struct _Anonymous2_e__Union
        {
            [FieldOffset(0)]
            internal uint dmDisplayFlags;

            [FieldOffset(0)]
            internal uint dmNup;
        }
    }
}

namespace Windows.Win32.Graphics.Dwm
{
    internal enum DWMWINDOWATTRIBUTE
    {
        DWMWA_WINDOW_CORNER_PREFERENCE = 33,
    }
}
