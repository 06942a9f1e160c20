/*
 * Bit flags for the dwFlags of a synthesized mouse input event; values are ORed together, so
 * MOUSEEVENTF_MOVE | MOUSEEVENTF_ABSOLUTE gives 0x8001 for an absolute move.
 */
namespace Windows.Win32.UI.Input.KeyboardAndMouse;
using global::System;
using global::System.Runtime.InteropServices;
using global::System.Runtime.Versioning;

[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.183+73e6125f79.RR")]
[global::System.Flags]
internal enum MOUSE_EVENT_FLAGS : uint
{
    /// <summary>
    /// With this bit set, dx and dy are normalized coordinates from 0 to 65535 across the screen
    /// rather than relative motion.
    /// </summary>
    MOUSEEVENTF_ABSOLUTE = 0x8000,
    MOUSEEVENTF_LEFTDOWN = 0x2,
    MOUSEEVENTF_LEFTUP = 0x4,
    MOUSEEVENTF_MIDDLEDOWN = 0x20,
    MOUSEEVENTF_MIDDLEUP = 0x40,
    MOUSEEVENTF_MOVE = 0x1,
    MOUSEEVENTF_RIGHTDOWN = 0x8,
    MOUSEEVENTF_RIGHTUP = 0x10,
    MOUSEEVENTF_WHEEL = 0x800,
    MOUSEEVENTF_XDOWN = 0x80,
    MOUSEEVENTF_XUP = 0x100,
    MOUSEEVENTF_HWHEEL = 0x1000,
    MOUSEEVENTF_MOVE_NOCOALESCE = 0x2000,
    MOUSEEVENTF_VIRTUALDESK = 0x4000,
}
