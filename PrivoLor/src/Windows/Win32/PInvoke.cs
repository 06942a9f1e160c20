/*
 * Declares the program's Win32 interop layer: numeric constants for window messages, system
 * commands, video-capture and media sample values, plus P/Invoke bindings into USER32, KERNEL32,
 * OLE32, SHELL32, COMCTL32, dwmapi and the shcore scaling API set. Raw externs take pointers and
 * native handle structs. The managed overloads below them pin out, ref and in arguments and
 * strings with fixed and forward to the extern of the same name. Some wrap returned handles in
 * SafeHandle types, taking a reference on any SafeHandle argument for the length of the call.
 * Nothing here holds mutable state, so calls can be made in any order.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using Windows.Win32.Foundation;
using Windows.Win32.Graphics.Dwm;
using Windows.Win32.System.Com;
using Windows.Win32.UI.HiDpi;
using Windows.Win32.UI.Shell;
using Windows.Win32.UI.WindowsAndMessaging;
using Windows.Win32.UI.Input.KeyboardAndMouse;
using Windows.Win32.Graphics.Gdi;
using System.Drawing;

namespace Windows.Win32;

/// <summary>
/// Every member is static and internal, so these bindings are reachable only inside this assembly;
/// the only non-const fields are readonly Guids, which cannot be const in C#.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.183+73e6125f79.RR")]
internal static class PInvoke {
	/// <summary>
	/// FIRST equals INITIATE (0x03E0) and LAST equals EXECUTE (0x03E8), so the range check FIRST
	/// &lt;= msg &lt;= LAST covers exactly the nine DDE messages declared between them.
	/// </summary>
	internal const uint WM_DDE_FIRST = unchecked((uint)0x03E0);

	internal const uint WM_DDE_INITIATE = unchecked((uint)0x03E0);

	internal const uint WM_DDE_TERMINATE = unchecked((uint)0x03E1);

	internal const uint WM_DDE_ADVISE = unchecked((uint)0x03E2);

	internal const uint WM_DDE_UNADVISE = unchecked((uint)0x03E3);

	internal const uint WM_DDE_ACK = unchecked((uint)0x03E4);

	internal const uint WM_DDE_DATA = unchecked((uint)0x03E5);

	internal const uint WM_DDE_REQUEST = unchecked((uint)0x03E6);

	internal const uint WM_DDE_POKE = unchecked((uint)0x03E7);

	internal const uint WM_DDE_EXECUTE = unchecked((uint)0x03E8);

	internal const uint WM_DDE_LAST = unchecked((uint)0x03E8);

	/// <summary>
	/// 0x0280 sits directly below WM_IME_SETCONTEXT (0x0281), so a range test starting at 0x0281
	/// for the IME block excludes this message.
	/// </summary>
	internal const uint WM_IME_REPORT = unchecked((uint)0x0280);

	/// <summary>
	/// This shares 0x0109 with WM_UNICHAR and WM_KEYLAST, so a C# switch cannot list two of these
	/// names as separate case labels; it would be a duplicate-case compile error.
	/// </summary>
	internal const uint WM_WNT_CONVERTREQUESTEX = unchecked((uint)0x0109);

	internal const uint WM_CONVERTREQUEST = unchecked((uint)0x010A);

	internal const uint WM_CONVERTRESULT = unchecked((uint)0x010B);

	internal const uint WM_INTERIM = unchecked((uint)0x010C);

	/// <summary>
	/// These two have the same values as WM_IME_KEYDOWN and WM_IME_KEYUP further down (0x0290 and
	/// 0x0291), so either pair of names matches the same incoming message.
	/// </summary>
	internal const uint WM_IMEKEYDOWN = unchecked((uint)0x0290);

	internal const uint WM_IMEKEYUP = unchecked((uint)0x0291);

	/// <summary>
	/// This single 0x0019 message is distinct from the per-control family
	/// WM_CTLCOLORMSGBOX..WM_CTLCOLORSTATIC (0x0132 to 0x0138), so handling one does not cover the
	/// other.
	/// </summary>
	internal const uint WM_CTLCOLOR = unchecked((uint)0x0019);

	/// <summary>
	/// The client hover and leave messages (0x02A1, 0x02A3) interleave with the non-client
	/// WM_NCMOUSEHOVER and WM_NCMOUSELEAVE (0x02A0, 0x02A2), so a test against odd values alone
	/// picks only the client variants.
	/// </summary>
	internal const uint WM_MOUSEHOVER = unchecked((uint)0x02A1);

	internal const uint WM_MOUSELEAVE = unchecked((uint)0x02A3);

	/// <summary>
	/// Values at WM_USER (0x0400) and above are reused by unrelated window classes: 0x0400 + 1 =
	/// 0x0401 is also WM_PSD_FULLPAGERECT and WM_CAP_GET_CAPSTREAMPTR, so the meaning depends on
	/// which window receives it.
	/// </summary>
	internal const uint WM_CHOOSEFONT_GETLOGFONT = unchecked((uint)(0x0400 + 1));

	internal const uint WM_CHOOSEFONT_SETLOGFONT = unchecked((uint)(0x0400 + 101));

	internal const uint WM_CHOOSEFONT_SETFLAGS = unchecked((uint)(0x0400 + 102));

	/// <summary>
	/// The six page-setup messages run contiguously from 0x0401 to 0x0406 (0x0400 + 1 through + 6).
	/// </summary>
	internal const uint WM_PSD_FULLPAGERECT = unchecked((uint)(0x0400 + 1));

	internal const uint WM_PSD_MINMARGINRECT = unchecked((uint)(0x0400 + 2));

	internal const uint WM_PSD_MARGINRECT = unchecked((uint)(0x0400 + 3));

	internal const uint WM_PSD_GREEKTEXTRECT = unchecked((uint)(0x0400 + 4));

	internal const uint WM_PSD_ENVSTAMPRECT = unchecked((uint)(0x0400 + 5));

	internal const uint WM_PSD_YAFULLPAGERECT = unchecked((uint)(0x0400 + 6));

	/// <summary>
	/// 0x0400 + 1000 = 2024 = 0x07E8, and LAUNCHED is the next value, 0x07E9.
	/// </summary>
	internal const uint WM_CPL_LAUNCH = unchecked((uint)(0x0400 + 1000));

	internal const uint WM_CPL_LAUNCHED = unchecked((uint)(0x0400 + 1001));

	/// <summary>
	/// The tablet messages are offsets from this base: ADDED is 0x02C0 + 8 = 0x02C8, DELETED
	/// 0x02C9, FLICK 0x02CB and QUERYSYSTEMGESTURESTATUS 0x02CC.
	/// </summary>
	internal const uint WM_TABLET_DEFBASE = unchecked((uint)0x02C0);

	/// <summary>
	/// Base plus this offset is 0x02C0 + 0x20 = 0x02E0, one past WM_TABLET_LAST (0x02DF) and equal
	/// to WM_DPICHANGED, so a range check must use &lt; base + offset and not &lt;=.
	/// </summary>
	internal const uint WM_TABLET_MAXOFFSET = unchecked((uint)0x20);

	internal const uint WM_TABLET_ADDED = unchecked((uint)(0x02C0 + 8));

	internal const uint WM_TABLET_DELETED = unchecked((uint)(0x02C0 + 9));

	internal const uint WM_TABLET_FLICK = unchecked((uint)(0x02C0 + 11));

	internal const uint WM_TABLET_QUERYSYSTEMGESTURESTATUS = unchecked((uint)(0x02C0 + 12));

	internal const uint WM_CONTEXTMENU = unchecked((uint)0x007B);

	/// <summary>
	/// Same value as WM_KEYLAST and WM_WNT_CONVERTREQUESTEX (0x0109), so it falls inside the
	/// WM_KEYFIRST..WM_KEYLAST range.
	/// </summary>
	internal const uint WM_UNICHAR = unchecked((uint)0x0109);

	internal const uint WM_PRINTCLIENT = unchecked((uint)0x0318);

	/// <summary>
	/// 0x004E; the lParam of this message points at a header structure owned by the sender, so it
	/// is valid only while the message is being handled.
	/// </summary>
	internal const uint WM_NOTIFY = unchecked((uint)0x004E);

	internal const uint WM_DEVICECHANGE = unchecked((uint)0x0219);

	/// <summary>
	/// Message id 0; it does nothing when dispatched, so it can be posted to wake a message loop.
	/// </summary>
	internal const uint WM_NULL = unchecked((uint)0x0000);

	internal const uint WM_CREATE = unchecked((uint)0x0001);

	internal const uint WM_DESTROY = unchecked((uint)0x0002);

	internal const uint WM_MOVE = unchecked((uint)0x0003);

	internal const uint WM_SIZE = unchecked((uint)0x0005);

	internal const uint WM_ACTIVATE = unchecked((uint)0x0006);

	internal const uint WM_SETFOCUS = unchecked((uint)0x0007);

	internal const uint WM_KILLFOCUS = unchecked((uint)0x0008);

	internal const uint WM_ENABLE = unchecked((uint)0x000A);

	internal const uint WM_SETREDRAW = unchecked((uint)0x000B);

	internal const uint WM_SETTEXT = unchecked((uint)0x000C);

	internal const uint WM_GETTEXT = unchecked((uint)0x000D);

	internal const uint WM_GETTEXTLENGTH = unchecked((uint)0x000E);

	internal const uint WM_PAINT = unchecked((uint)0x000F);

	internal const uint WM_CLOSE = unchecked((uint)0x0010);

	internal const uint WM_QUERYENDSESSION = unchecked((uint)0x0011);

	internal const uint WM_QUERYOPEN = unchecked((uint)0x0013);

	internal const uint WM_ENDSESSION = unchecked((uint)0x0016);

	/// <summary>
	/// Declaration order here is not numeric order (0x0012 follows 0x0016), so no range should be
	/// inferred from where a constant sits in the list.
	/// </summary>
	internal const uint WM_QUIT = unchecked((uint)0x0012);

	internal const uint WM_ERASEBKGND = unchecked((uint)0x0014);

	internal const uint WM_SYSCOLORCHANGE = unchecked((uint)0x0015);

	internal const uint WM_SHOWWINDOW = unchecked((uint)0x0018);

	/// <summary>
	/// WININICHANGE and SETTINGCHANGE are both 0x001A, so these two names cannot appear as separate
	/// cases in one switch.
	/// </summary>
	internal const uint WM_WININICHANGE = unchecked((uint)0x001A);

	internal const uint WM_SETTINGCHANGE = unchecked((uint)0x001A);

	internal const uint WM_DEVMODECHANGE = unchecked((uint)0x001B);

	internal const uint WM_ACTIVATEAPP = unchecked((uint)0x001C);

	internal const uint WM_FONTCHANGE = unchecked((uint)0x001D);

	internal const uint WM_TIMECHANGE = unchecked((uint)0x001E);

	internal const uint WM_CANCELMODE = unchecked((uint)0x001F);

	internal const uint WM_SETCURSOR = unchecked((uint)0x0020);

	internal const uint WM_MOUSEACTIVATE = unchecked((uint)0x0021);

	internal const uint WM_CHILDACTIVATE = unchecked((uint)0x0022);

	internal const uint WM_QUEUESYNC = unchecked((uint)0x0023);

	internal const uint WM_GETMINMAXINFO = unchecked((uint)0x0024);

	internal const uint WM_PAINTICON = unchecked((uint)0x0026);

	internal const uint WM_ICONERASEBKGND = unchecked((uint)0x0027);

	internal const uint WM_NEXTDLGCTL = unchecked((uint)0x0028);

	internal const uint WM_SPOOLERSTATUS = unchecked((uint)0x002A);

	internal const uint WM_DRAWITEM = unchecked((uint)0x002B);

	internal const uint WM_MEASUREITEM = unchecked((uint)0x002C);

	internal const uint WM_DELETEITEM = unchecked((uint)0x002D);

	internal const uint WM_VKEYTOITEM = unchecked((uint)0x002E);

	internal const uint WM_CHARTOITEM = unchecked((uint)0x002F);

	internal const uint WM_SETFONT = unchecked((uint)0x0030);

	internal const uint WM_GETFONT = unchecked((uint)0x0031);

	internal const uint WM_SETHOTKEY = unchecked((uint)0x0032);

	internal const uint WM_GETHOTKEY = unchecked((uint)0x0033);

	internal const uint WM_QUERYDRAGICON = unchecked((uint)0x0037);

	internal const uint WM_COMPAREITEM = unchecked((uint)0x0039);

	internal const uint WM_GETOBJECT = unchecked((uint)0x003D);

	internal const uint WM_COMPACTING = unchecked((uint)0x0041);

	internal const uint WM_COMMNOTIFY = unchecked((uint)0x0044);

	internal const uint WM_WINDOWPOSCHANGING = unchecked((uint)0x0046);

	internal const uint WM_WINDOWPOSCHANGED = unchecked((uint)0x0047);

	internal const uint WM_POWER = unchecked((uint)0x0048);

	internal const uint WM_COPYDATA = unchecked((uint)0x004A);

	internal const uint WM_CANCELJOURNAL = unchecked((uint)0x004B);

	internal const uint WM_INPUTLANGCHANGEREQUEST = unchecked((uint)0x0050);

	internal const uint WM_INPUTLANGCHANGE = unchecked((uint)0x0051);

	internal const uint WM_TCARD = unchecked((uint)0x0052);

	internal const uint WM_HELP = unchecked((uint)0x0053);

	internal const uint WM_USERCHANGED = unchecked((uint)0x0054);

	internal const uint WM_NOTIFYFORMAT = unchecked((uint)0x0055);

	internal const uint WM_STYLECHANGING = unchecked((uint)0x007C);

	internal const uint WM_STYLECHANGED = unchecked((uint)0x007D);

	internal const uint WM_DISPLAYCHANGE = unchecked((uint)0x007E);

	internal const uint WM_GETICON = unchecked((uint)0x007F);

	internal const uint WM_SETICON = unchecked((uint)0x0080);

	/// <summary>
	/// NCCREATE (0x0081) and NCDESTROY (0x0082) are a window's non-client create and destroy
	/// messages, the counterparts of WM_CREATE and WM_DESTROY.
	/// </summary>
	internal const uint WM_NCCREATE = unchecked((uint)0x0081);

	internal const uint WM_NCDESTROY = unchecked((uint)0x0082);

	internal const uint WM_NCCALCSIZE = unchecked((uint)0x0083);

	internal const uint WM_NCHITTEST = unchecked((uint)0x0084);

	internal const uint WM_NCPAINT = unchecked((uint)0x0085);

	internal const uint WM_NCACTIVATE = unchecked((uint)0x0086);

	internal const uint WM_GETDLGCODE = unchecked((uint)0x0087);

	internal const uint WM_SYNCPAINT = unchecked((uint)0x0088);

	/// <summary>
	/// Each non-client mouse button message is its client counterpart minus 0x160: WM_LBUTTONDOWN
	/// 0x0201 - 0x0160 = 0x00A1, WM_XBUTTONDOWN 0x020B - 0x0160 = 0x00AB. The client wheel at
	/// 0x020A lines up with the unused 0x00AA.
	/// </summary>
	internal const uint WM_NCMOUSEMOVE = unchecked((uint)0x00A0);

	internal const uint WM_NCLBUTTONDOWN = unchecked((uint)0x00A1);

	internal const uint WM_NCLBUTTONUP = unchecked((uint)0x00A2);

	internal const uint WM_NCLBUTTONDBLCLK = unchecked((uint)0x00A3);

	internal const uint WM_NCRBUTTONDOWN = unchecked((uint)0x00A4);

	internal const uint WM_NCRBUTTONUP = unchecked((uint)0x00A5);

	internal const uint WM_NCRBUTTONDBLCLK = unchecked((uint)0x00A6);

	internal const uint WM_NCMBUTTONDOWN = unchecked((uint)0x00A7);

	internal const uint WM_NCMBUTTONUP = unchecked((uint)0x00A8);

	internal const uint WM_NCMBUTTONDBLCLK = unchecked((uint)0x00A9);

	internal const uint WM_NCXBUTTONDOWN = unchecked((uint)0x00AB);

	internal const uint WM_NCXBUTTONUP = unchecked((uint)0x00AC);

	internal const uint WM_NCXBUTTONDBLCLK = unchecked((uint)0x00AD);

	/// <summary>
	/// These two sit just below the keyboard range (0x0100), so a key-range test does not include
	/// them.
	/// </summary>
	internal const uint WM_INPUT_DEVICE_CHANGE = unchecked((uint)0x00FE);

	internal const uint WM_INPUT = unchecked((uint)0x00FF);

	/// <summary>
	/// KEYFIRST equals KEYDOWN (0x0100); together with WM_KEYLAST they bracket 0x0100 to 0x0109
	/// inclusive.
	/// </summary>
	internal const uint WM_KEYFIRST = unchecked((uint)0x0100);

	internal const uint WM_KEYDOWN = unchecked((uint)0x0100);

	internal const uint WM_KEYUP = unchecked((uint)0x0101);

	internal const uint WM_CHAR = unchecked((uint)0x0102);

	internal const uint WM_DEADCHAR = unchecked((uint)0x0103);

	/// <summary>
	/// Each SYS variant is its plain counterpart plus 4: SYSKEYDOWN 0x0104 = KEYDOWN 0x0100 + 4,
	/// SYSCHAR 0x0106 = CHAR 0x0102 + 4.
	/// </summary>
	internal const uint WM_SYSKEYDOWN = unchecked((uint)0x0104);

	internal const uint WM_SYSKEYUP = unchecked((uint)0x0105);

	internal const uint WM_SYSCHAR = unchecked((uint)0x0106);

	internal const uint WM_SYSDEADCHAR = unchecked((uint)0x0107);

	/// <summary>
	/// 0x0109 includes WM_UNICHAR, so a key-range check passes Unicode character messages as well
	/// as key messages.
	/// </summary>
	internal const uint WM_KEYLAST = unchecked((uint)0x0109);

	/// <summary>
	/// The three composition messages occupy 0x010D to 0x010F, and WM_IME_KEYLAST below is the same
	/// value as WM_IME_COMPOSITION.
	/// </summary>
	internal const uint WM_IME_STARTCOMPOSITION = unchecked((uint)0x010D);

	internal const uint WM_IME_ENDCOMPOSITION = unchecked((uint)0x010E);

	internal const uint WM_IME_COMPOSITION = unchecked((uint)0x010F);

	internal const uint WM_IME_KEYLAST = unchecked((uint)0x010F);

	internal const uint WM_INITDIALOG = unchecked((uint)0x0110);

	internal const uint WM_COMMAND = unchecked((uint)0x0111);

	/// <summary>
	/// The wParam of this message carries one of the SC_ system-command values declared further
	/// down.
	/// </summary>
	internal const uint WM_SYSCOMMAND = unchecked((uint)0x0112);

	internal const uint WM_TIMER = unchecked((uint)0x0113);

	internal const uint WM_HSCROLL = unchecked((uint)0x0114);

	internal const uint WM_VSCROLL = unchecked((uint)0x0115);

	internal const uint WM_INITMENU = unchecked((uint)0x0116);

	internal const uint WM_INITMENUPOPUP = unchecked((uint)0x0117);

	/// <summary>
	/// WM_GESTURE is 0x0119 and WM_GESTURENOTIFY is 0x011A; both lie between the scroll messages
	/// and the menu block.
	/// </summary>
	internal const uint WM_GESTURE = unchecked((uint)0x0119);

	internal const uint WM_GESTURENOTIFY = unchecked((uint)0x011A);

	internal const uint WM_MENUSELECT = unchecked((uint)0x011F);

	internal const uint WM_MENUCHAR = unchecked((uint)0x0120);

	internal const uint WM_ENTERIDLE = unchecked((uint)0x0121);

	internal const uint WM_MENURBUTTONUP = unchecked((uint)0x0122);

	internal const uint WM_MENUDRAG = unchecked((uint)0x0123);

	internal const uint WM_MENUGETOBJECT = unchecked((uint)0x0124);

	internal const uint WM_UNINITMENUPOPUP = unchecked((uint)0x0125);

	internal const uint WM_MENUCOMMAND = unchecked((uint)0x0126);

	internal const uint WM_CHANGEUISTATE = unchecked((uint)0x0127);

	internal const uint WM_UPDATEUISTATE = unchecked((uint)0x0128);

	internal const uint WM_QUERYUISTATE = unchecked((uint)0x0129);

	/// <summary>
	/// The seven per-control colour messages run contiguously from 0x0132 to 0x0138.
	/// </summary>
	internal const uint WM_CTLCOLORMSGBOX = unchecked((uint)0x0132);

	internal const uint WM_CTLCOLOREDIT = unchecked((uint)0x0133);

	internal const uint WM_CTLCOLORLISTBOX = unchecked((uint)0x0134);

	internal const uint WM_CTLCOLORBTN = unchecked((uint)0x0135);

	internal const uint WM_CTLCOLORDLG = unchecked((uint)0x0136);

	internal const uint WM_CTLCOLORSCROLLBAR = unchecked((uint)0x0137);

	internal const uint WM_CTLCOLORSTATIC = unchecked((uint)0x0138);

	/// <summary>
	/// MOUSEFIRST equals MOUSEMOVE (0x0200) and MOUSELAST equals MOUSEHWHEEL (0x020E), so the range
	/// includes both wheel messages and the X-button messages.
	/// </summary>
	internal const uint WM_MOUSEFIRST = unchecked((uint)0x0200);

	internal const uint WM_MOUSEMOVE = unchecked((uint)0x0200);

	internal const uint WM_LBUTTONDOWN = unchecked((uint)0x0201);

	internal const uint WM_LBUTTONUP = unchecked((uint)0x0202);

	internal const uint WM_LBUTTONDBLCLK = unchecked((uint)0x0203);

	internal const uint WM_RBUTTONDOWN = unchecked((uint)0x0204);

	internal const uint WM_RBUTTONUP = unchecked((uint)0x0205);

	internal const uint WM_RBUTTONDBLCLK = unchecked((uint)0x0206);

	internal const uint WM_MBUTTONDOWN = unchecked((uint)0x0207);

	internal const uint WM_MBUTTONUP = unchecked((uint)0x0208);

	internal const uint WM_MBUTTONDBLCLK = unchecked((uint)0x0209);

	/// <summary>
	/// Wheel messages carry their rotation as a signed value in the high word of wParam, so it must
	/// be sign-extended before use.
	/// </summary>
	internal const uint WM_MOUSEWHEEL = unchecked((uint)0x020A);

	internal const uint WM_XBUTTONDOWN = unchecked((uint)0x020B);

	internal const uint WM_XBUTTONUP = unchecked((uint)0x020C);

	internal const uint WM_XBUTTONDBLCLK = unchecked((uint)0x020D);

	internal const uint WM_MOUSEHWHEEL = unchecked((uint)0x020E);

	internal const uint WM_MOUSELAST = unchecked((uint)0x020E);

	/// <summary>
	/// Starts a 0x0210 block of menu-loop, sizing and moving notifications that runs to WM_MOVING
	/// at 0x0216.
	/// </summary>
	internal const uint WM_PARENTNOTIFY = unchecked((uint)0x0210);

	internal const uint WM_ENTERMENULOOP = unchecked((uint)0x0211);

	internal const uint WM_EXITMENULOOP = unchecked((uint)0x0212);

	internal const uint WM_NEXTMENU = unchecked((uint)0x0213);

	internal const uint WM_SIZING = unchecked((uint)0x0214);

	internal const uint WM_CAPTURECHANGED = unchecked((uint)0x0215);

	internal const uint WM_MOVING = unchecked((uint)0x0216);

	internal const uint WM_POWERBROADCAST = unchecked((uint)0x0218);

	/// <summary>
	/// The MDI messages run 0x0220 to 0x0229; WM_MDISETMENU is 0x0230 and WM_MDIREFRESHMENU 0x0234,
	/// so arithmetic from MDICREATE does not reach them.
	/// </summary>
	internal const uint WM_MDICREATE = unchecked((uint)0x0220);

	internal const uint WM_MDIDESTROY = unchecked((uint)0x0221);

	internal const uint WM_MDIACTIVATE = unchecked((uint)0x0222);

	internal const uint WM_MDIRESTORE = unchecked((uint)0x0223);

	internal const uint WM_MDINEXT = unchecked((uint)0x0224);

	internal const uint WM_MDIMAXIMIZE = unchecked((uint)0x0225);

	internal const uint WM_MDITILE = unchecked((uint)0x0226);

	internal const uint WM_MDICASCADE = unchecked((uint)0x0227);

	internal const uint WM_MDIICONARRANGE = unchecked((uint)0x0228);

	internal const uint WM_MDIGETACTIVE = unchecked((uint)0x0229);

	internal const uint WM_MDISETMENU = unchecked((uint)0x0230);

	/// <summary>
	/// ENTERSIZEMOVE (0x0231) and EXITSIZEMOVE (0x0232) bracket a modal move or resize loop; the
	/// WM_SIZING and WM_MOVING notifications arrive between them.
	/// </summary>
	internal const uint WM_ENTERSIZEMOVE = unchecked((uint)0x0231);

	internal const uint WM_EXITSIZEMOVE = unchecked((uint)0x0232);

	internal const uint WM_DROPFILES = unchecked((uint)0x0233);

	internal const uint WM_MDIREFRESHMENU = unchecked((uint)0x0234);

	/// <summary>
	/// These three are written with three hex digits (0x238 to 0x23A); the value is the same as the
	/// zero-padded form.
	/// </summary>
	internal const uint WM_POINTERDEVICECHANGE = unchecked((uint)0x238);

	internal const uint WM_POINTERDEVICEINRANGE = unchecked((uint)0x239);

	internal const uint WM_POINTERDEVICEOUTOFRANGE = unchecked((uint)0x23A);

	/// <summary>
	/// WM_TOUCH is 0x0240; the non-client pointer messages follow at 0x0241 to 0x0243 and the
	/// client pointer messages at 0x0245 onward.
	/// </summary>
	internal const uint WM_TOUCH = unchecked((uint)0x0240);

	internal const uint WM_NCPOINTERUPDATE = unchecked((uint)0x0241);

	internal const uint WM_NCPOINTERDOWN = unchecked((uint)0x0242);

	internal const uint WM_NCPOINTERUP = unchecked((uint)0x0243);

	internal const uint WM_POINTERUPDATE = unchecked((uint)0x0245);

	internal const uint WM_POINTERDOWN = unchecked((uint)0x0246);

	internal const uint WM_POINTERUP = unchecked((uint)0x0247);

	internal const uint WM_POINTERENTER = unchecked((uint)0x0249);

	internal const uint WM_POINTERLEAVE = unchecked((uint)0x024A);

	internal const uint WM_POINTERACTIVATE = unchecked((uint)0x024B);

	internal const uint WM_POINTERCAPTURECHANGED = unchecked((uint)0x024C);

	internal const uint WM_TOUCHHITTESTING = unchecked((uint)0x024D);

	internal const uint WM_POINTERWHEEL = unchecked((uint)0x024E);

	internal const uint WM_POINTERHWHEEL = unchecked((uint)0x024F);

	internal const uint WM_POINTERROUTEDTO = unchecked((uint)0x0251);

	internal const uint WM_POINTERROUTEDAWAY = unchecked((uint)0x0252);

	internal const uint WM_POINTERROUTEDRELEASED = unchecked((uint)0x0253);

	/// <summary>
	/// The IME notifications run 0x0281 to 0x0288, with 0x0287 not declared here.
	/// </summary>
	internal const uint WM_IME_SETCONTEXT = unchecked((uint)0x0281);

	internal const uint WM_IME_NOTIFY = unchecked((uint)0x0282);

	internal const uint WM_IME_CONTROL = unchecked((uint)0x0283);

	internal const uint WM_IME_COMPOSITIONFULL = unchecked((uint)0x0284);

	internal const uint WM_IME_SELECT = unchecked((uint)0x0285);

	internal const uint WM_IME_CHAR = unchecked((uint)0x0286);

	internal const uint WM_IME_REQUEST = unchecked((uint)0x0288);

	internal const uint WM_IME_KEYDOWN = unchecked((uint)0x0290);

	internal const uint WM_IME_KEYUP = unchecked((uint)0x0291);

	internal const uint WM_NCMOUSEHOVER = unchecked((uint)0x02A0);

	internal const uint WM_NCMOUSELEAVE = unchecked((uint)0x02A2);

	/// <summary>
	/// 0x02B1 falls just below the tablet block that starts at 0x02C0.
	/// </summary>
	internal const uint WM_WTSSESSION_CHANGE = unchecked((uint)0x02B1);

	internal const uint WM_TABLET_FIRST = unchecked((uint)0x02C0);

	internal const uint WM_TABLET_LAST = unchecked((uint)0x02DF);

	/// <summary>
	/// The DPI notifications are 0x02E0, 0x02E2, 0x02E3 and 0x02E4, directly above the tablet
	/// block's last value 0x02DF.
	/// </summary>
	internal const uint WM_DPICHANGED = unchecked((uint)0x02E0);

	internal const uint WM_DPICHANGED_BEFOREPARENT = unchecked((uint)0x02E2);

	internal const uint WM_DPICHANGED_AFTERPARENT = unchecked((uint)0x02E3);

	internal const uint WM_GETDPISCALEDSIZE = unchecked((uint)0x02E4);

	/// <summary>
	/// CUT through UNDO are contiguous (0x0300 to 0x0304) and are followed directly by the
	/// clipboard-owner messages from 0x0305.
	/// </summary>
	internal const uint WM_CUT = unchecked((uint)0x0300);

	internal const uint WM_COPY = unchecked((uint)0x0301);

	internal const uint WM_PASTE = unchecked((uint)0x0302);

	internal const uint WM_CLEAR = unchecked((uint)0x0303);

	internal const uint WM_UNDO = unchecked((uint)0x0304);

	internal const uint WM_RENDERFORMAT = unchecked((uint)0x0305);

	internal const uint WM_RENDERALLFORMATS = unchecked((uint)0x0306);

	internal const uint WM_DESTROYCLIPBOARD = unchecked((uint)0x0307);

	internal const uint WM_DRAWCLIPBOARD = unchecked((uint)0x0308);

	internal const uint WM_PAINTCLIPBOARD = unchecked((uint)0x0309);

	internal const uint WM_VSCROLLCLIPBOARD = unchecked((uint)0x030A);

	internal const uint WM_SIZECLIPBOARD = unchecked((uint)0x030B);

	internal const uint WM_ASKCBFORMATNAME = unchecked((uint)0x030C);

	internal const uint WM_CHANGECBCHAIN = unchecked((uint)0x030D);

	internal const uint WM_HSCROLLCLIPBOARD = unchecked((uint)0x030E);

	internal const uint WM_QUERYNEWPALETTE = unchecked((uint)0x030F);

	internal const uint WM_PALETTEISCHANGING = unchecked((uint)0x0310);

	internal const uint WM_PALETTECHANGED = unchecked((uint)0x0311);

	/// <summary>
	/// 0x0312; wParam carries the id the hotkey was registered with.
	/// </summary>
	internal const uint WM_HOTKEY = unchecked((uint)0x0312);

	internal const uint WM_PRINT = unchecked((uint)0x0317);

	/// <summary>
	/// 0x0319; the command and input-device details are packed into lParam.
	/// </summary>
	internal const uint WM_APPCOMMAND = unchecked((uint)0x0319);

	internal const uint WM_THEMECHANGED = unchecked((uint)0x031A);

	internal const uint WM_CLIPBOARDUPDATE = unchecked((uint)0x031D);

	/// <summary>
	/// The DWM notifications are 0x031E to 0x0321, then 0x0323 and 0x0326.
	/// </summary>
	internal const uint WM_DWMCOMPOSITIONCHANGED = unchecked((uint)0x031E);

	internal const uint WM_DWMNCRENDERINGCHANGED = unchecked((uint)0x031F);

	internal const uint WM_DWMCOLORIZATIONCOLORCHANGED = unchecked((uint)0x0320);

	internal const uint WM_DWMWINDOWMAXIMIZEDCHANGE = unchecked((uint)0x0321);

	internal const uint WM_DWMSENDICONICTHUMBNAIL = unchecked((uint)0x0323);

	internal const uint WM_DWMSENDICONICLIVEPREVIEWBITMAP = unchecked((uint)0x0326);

	internal const uint WM_GETTITLEBARINFOEX = unchecked((uint)0x033F);

	/// <summary>
	/// HANDHELD spans 0x0358 to 0x035F (8 values), AFX 0x0360 to 0x037F (32 values) and PENWIN
	/// 0x0380 to 0x038F (16 values); the three ranges are adjacent and do not overlap.
	/// </summary>
	internal const uint WM_HANDHELDFIRST = unchecked((uint)0x0358);

	internal const uint WM_HANDHELDLAST = unchecked((uint)0x035F);

	internal const uint WM_AFXFIRST = unchecked((uint)0x360);

	internal const uint WM_AFXLAST = unchecked((uint)0x37F);

	internal const uint WM_PENWINFIRST = unchecked((uint)0x0380);

	internal const uint WM_PENWINLAST = unchecked((uint)0x038F);

	/// <summary>
	/// Ids from 0x8000 are the application-private range, kept apart from the per-class range that
	/// starts at WM_USER.
	/// </summary>
	internal const uint WM_APP = unchecked((uint)0x8000);

	/// <summary>
	/// 0x0400; every "0x0400 + n" constant in this class is an offset from this value.
	/// </summary>
	internal const uint WM_USER = unchecked((uint)0x0400);

	/// <summary>
	/// 0x0345 is declared after WM_USER even though it is numerically below it.
	/// </summary>
	internal const uint WM_TOOLTIPDISMISS = unchecked((uint)0x0345);

	/// <summary>
	/// 0x0384 lies inside the PENWIN range 0x0380 to 0x038F.
	/// </summary>
	internal const uint WM_FI_FILENAME = unchecked((uint)0x0384);

	/// <summary>
	/// Despite the WM_ prefix these are single-bit values (1, 2, 4, 8, 0x10) that can be OR-ed
	/// together; their numbers overlap window-message ids such as WM_CREATE, so the two must not be
	/// compared.
	/// </summary>
	internal const uint WM_CODEC_ONEPASS_CBR = unchecked((uint)0x0001);

	internal const uint WM_CODEC_ONEPASS_VBR = unchecked((uint)0x0002);

	internal const uint WM_CODEC_TWOPASS_CBR = unchecked((uint)0x0004);

	internal const uint WM_CODEC_TWOPASS_VBR_UNCONSTRAINED = unchecked((uint)0x0008);

	internal const uint WM_CODEC_TWOPASS_VBR_PEAKCONSTRAINED = unchecked((uint)0x0010);

	/// <summary>
	/// Capture messages come in pairs: the A form at START + n and the W form at START + 100 + n;
	/// for example ERRORA is 0x0402 and ERRORW is 0x0400 + 102 = 0x0466.
	/// </summary>
	internal const uint WM_CAP_START = unchecked((uint)(uint)0x400);

	/// <summary>
	/// 0x0400 + 100 = 0x0464, the base from which each W capture message is numbered.
	/// </summary>
	internal const uint WM_CAP_UNICODE_START = unchecked((uint)(uint)0x400 + 100);

	/// <summary>
	/// 0x0401, the same id as WM_CHOOSEFONT_GETLOGFONT, which is harmless only because the two go
	/// to different window classes.
	/// </summary>
	internal const uint WM_CAP_GET_CAPSTREAMPTR = unchecked((uint)(0x0400 + 1));

	internal const uint WM_CAP_SET_CALLBACK_ERRORW = unchecked((uint)(0x0400 + 100 + 2));

	internal const uint WM_CAP_SET_CALLBACK_STATUSW = unchecked((uint)(0x0400 + 100 + 3));

	internal const uint WM_CAP_SET_CALLBACK_ERRORA = unchecked((uint)(0x0400 + 2));

	internal const uint WM_CAP_SET_CALLBACK_STATUSA = unchecked((uint)(0x0400 + 3));

	/// <summary>
	/// The unsuffixed capture names equal their W forms (0x0466 here), so code using them sends the
	/// Unicode message.
	/// </summary>
	internal const uint WM_CAP_SET_CALLBACK_ERROR = unchecked((uint)(0x0400 + 100 + 2));

	internal const uint WM_CAP_SET_CALLBACK_STATUS = unchecked((uint)(0x0400 + 100 + 3));

	internal const uint WM_CAP_SET_CALLBACK_YIELD = unchecked((uint)(0x0400 + 4));

	internal const uint WM_CAP_SET_CALLBACK_FRAME = unchecked((uint)(0x0400 + 5));

	internal const uint WM_CAP_SET_CALLBACK_VIDEOSTREAM = unchecked((uint)(0x0400 + 6));

	internal const uint WM_CAP_SET_CALLBACK_WAVESTREAM = unchecked((uint)(0x0400 + 7));

	internal const uint WM_CAP_GET_USER_DATA = unchecked((uint)(0x0400 + 8));

	internal const uint WM_CAP_SET_USER_DATA = unchecked((uint)(0x0400 + 9));

	internal const uint WM_CAP_DRIVER_CONNECT = unchecked((uint)(0x0400 + 10));

	internal const uint WM_CAP_DRIVER_DISCONNECT = unchecked((uint)(0x0400 + 11));

	internal const uint WM_CAP_DRIVER_GET_NAMEA = unchecked((uint)(0x0400 + 12));

	internal const uint WM_CAP_DRIVER_GET_VERSIONA = unchecked((uint)(0x0400 + 13));

	internal const uint WM_CAP_DRIVER_GET_NAMEW = unchecked((uint)(0x0400 + 100 + 12));

	internal const uint WM_CAP_DRIVER_GET_VERSIONW = unchecked((uint)(0x0400 + 100 + 13));

	internal const uint WM_CAP_DRIVER_GET_NAME = unchecked((uint)(0x0400 + 100 + 12));

	internal const uint WM_CAP_DRIVER_GET_VERSION = unchecked((uint)(0x0400 + 100 + 13));

	/// <summary>
	/// GET_CAPS (+14) has no A/W split, so it has only the single value 0x040E.
	/// </summary>
	internal const uint WM_CAP_DRIVER_GET_CAPS = unchecked((uint)(0x0400 + 14));

	internal const uint WM_CAP_FILE_SET_CAPTURE_FILEA = unchecked((uint)(0x0400 + 20));

	internal const uint WM_CAP_FILE_GET_CAPTURE_FILEA = unchecked((uint)(0x0400 + 21));

	internal const uint WM_CAP_FILE_SAVEASA = unchecked((uint)(0x0400 + 23));

	internal const uint WM_CAP_FILE_SAVEDIBA = unchecked((uint)(0x0400 + 25));

	internal const uint WM_CAP_FILE_SET_CAPTURE_FILEW = unchecked((uint)(0x0400 + 100 + 20));

	internal const uint WM_CAP_FILE_GET_CAPTURE_FILEW = unchecked((uint)(0x0400 + 100 + 21));

	internal const uint WM_CAP_FILE_SAVEASW = unchecked((uint)(0x0400 + 100 + 23));

	internal const uint WM_CAP_FILE_SAVEDIBW = unchecked((uint)(0x0400 + 100 + 25));

	internal const uint WM_CAP_FILE_SET_CAPTURE_FILE = unchecked((uint)(0x0400 + 100 + 20));

	internal const uint WM_CAP_FILE_GET_CAPTURE_FILE = unchecked((uint)(0x0400 + 100 + 21));

	internal const uint WM_CAP_FILE_SAVEAS = unchecked((uint)(0x0400 + 100 + 23));

	internal const uint WM_CAP_FILE_SAVEDIB = unchecked((uint)(0x0400 + 100 + 25));

	/// <summary>
	/// FILE_ALLOCATE (+22) and FILE_SET_INFOCHUNK (+24) have single values and fall between
	/// FILE_GET_CAPTURE_FILEA (+21) and FILE_SAVEASA (+23).
	/// </summary>
	internal const uint WM_CAP_FILE_ALLOCATE = unchecked((uint)(0x0400 + 22));

	internal const uint WM_CAP_FILE_SET_INFOCHUNK = unchecked((uint)(0x0400 + 24));

	internal const uint WM_CAP_EDIT_COPY = unchecked((uint)(0x0400 + 30));

	internal const uint WM_CAP_SET_AUDIOFORMAT = unchecked((uint)(0x0400 + 35));

	internal const uint WM_CAP_GET_AUDIOFORMAT = unchecked((uint)(0x0400 + 36));

	internal const uint WM_CAP_DLG_VIDEOFORMAT = unchecked((uint)(0x0400 + 41));

	internal const uint WM_CAP_DLG_VIDEOSOURCE = unchecked((uint)(0x0400 + 42));

	internal const uint WM_CAP_DLG_VIDEODISPLAY = unchecked((uint)(0x0400 + 43));

	internal const uint WM_CAP_GET_VIDEOFORMAT = unchecked((uint)(0x0400 + 44));

	internal const uint WM_CAP_SET_VIDEOFORMAT = unchecked((uint)(0x0400 + 45));

	internal const uint WM_CAP_DLG_VIDEOCOMPRESSION = unchecked((uint)(0x0400 + 46));

	/// <summary>
	/// PREVIEW through SET_SCROLL run contiguously from 0x0400 + 50 to + 55.
	/// </summary>
	internal const uint WM_CAP_SET_PREVIEW = unchecked((uint)(0x0400 + 50));

	internal const uint WM_CAP_SET_OVERLAY = unchecked((uint)(0x0400 + 51));

	internal const uint WM_CAP_SET_PREVIEWRATE = unchecked((uint)(0x0400 + 52));

	internal const uint WM_CAP_SET_SCALE = unchecked((uint)(0x0400 + 53));

	internal const uint WM_CAP_GET_STATUS = unchecked((uint)(0x0400 + 54));

	internal const uint WM_CAP_SET_SCROLL = unchecked((uint)(0x0400 + 55));

	internal const uint WM_CAP_GRAB_FRAME = unchecked((uint)(0x0400 + 60));

	internal const uint WM_CAP_GRAB_FRAME_NOSTOP = unchecked((uint)(0x0400 + 61));

	internal const uint WM_CAP_SEQUENCE = unchecked((uint)(0x0400 + 62));

	internal const uint WM_CAP_SEQUENCE_NOFILE = unchecked((uint)(0x0400 + 63));

	internal const uint WM_CAP_SET_SEQUENCE_SETUP = unchecked((uint)(0x0400 + 64));

	internal const uint WM_CAP_GET_SEQUENCE_SETUP = unchecked((uint)(0x0400 + 65));

	internal const uint WM_CAP_SET_MCI_DEVICEA = unchecked((uint)(0x0400 + 66));

	internal const uint WM_CAP_GET_MCI_DEVICEA = unchecked((uint)(0x0400 + 67));

	internal const uint WM_CAP_SET_MCI_DEVICEW = unchecked((uint)(0x0400 + 100 + 66));

	internal const uint WM_CAP_GET_MCI_DEVICEW = unchecked((uint)(0x0400 + 100 + 67));

	internal const uint WM_CAP_SET_MCI_DEVICE = unchecked((uint)(0x0400 + 100 + 66));

	internal const uint WM_CAP_GET_MCI_DEVICE = unchecked((uint)(0x0400 + 100 + 67));

	/// <summary>
	/// STOP (+68) and ABORT (+69) are distinct ids with adjacent values.
	/// </summary>
	internal const uint WM_CAP_STOP = unchecked((uint)(0x0400 + 68));

	internal const uint WM_CAP_ABORT = unchecked((uint)(0x0400 + 69));

	internal const uint WM_CAP_SINGLE_FRAME_OPEN = unchecked((uint)(0x0400 + 70));

	internal const uint WM_CAP_SINGLE_FRAME_CLOSE = unchecked((uint)(0x0400 + 71));

	internal const uint WM_CAP_SINGLE_FRAME = unchecked((uint)(0x0400 + 72));

	internal const uint WM_CAP_PAL_OPENA = unchecked((uint)(0x0400 + 80));

	internal const uint WM_CAP_PAL_SAVEA = unchecked((uint)(0x0400 + 81));

	internal const uint WM_CAP_PAL_OPENW = unchecked((uint)(0x0400 + 100 + 80));

	internal const uint WM_CAP_PAL_SAVEW = unchecked((uint)(0x0400 + 100 + 81));

	internal const uint WM_CAP_PAL_OPEN = unchecked((uint)(0x0400 + 100 + 80));

	internal const uint WM_CAP_PAL_SAVE = unchecked((uint)(0x0400 + 100 + 81));

	internal const uint WM_CAP_PAL_PASTE = unchecked((uint)(0x0400 + 82));

	internal const uint WM_CAP_PAL_AUTOCREATE = unchecked((uint)(0x0400 + 83));

	internal const uint WM_CAP_PAL_MANUALCREATE = unchecked((uint)(0x0400 + 84));

	/// <summary>
	/// CAPCONTROL at +85 is the highest A-side offset; the W range goes higher still.
	/// </summary>
	internal const uint WM_CAP_SET_CALLBACK_CAPCONTROL = unchecked((uint)(0x0400 + 85));

	/// <summary>
	/// Both UNICODE_END and END are 0x0400 + 181 = 1205 = 0x04B5, so END is the top of the W range
	/// and not of the A range.
	/// </summary>
	internal const uint WM_CAP_UNICODE_END = unchecked((uint)(0x0400 + 100 + 81));

	internal const uint WM_CAP_END = unchecked((uint)(0x0400 + 100 + 81));

	/// <summary>
	/// These sizes pair with the extension Guids below by name.
	/// </summary>
	internal const uint WM_SampleExtension_ContentType_Size = unchecked((uint)1);

	internal const uint WM_SampleExtension_PixelAspectRatio_Size = unchecked((uint)2);

	internal const uint WM_SampleExtension_Timecode_Size = unchecked((uint)14);

	internal const uint WM_SampleExtension_SampleDuration_Size = unchecked((uint)2);

	internal const uint WM_SampleExtension_ChromaLocation_Size = unchecked((uint)1);

	internal const uint WM_SampleExtension_ColorSpaceInfo_Size = unchecked((uint)3);

	/// <summary>
	/// Four single-bit flags (0x10, 0x20, 0x40, 0x80) that can be combined with |.
	/// </summary>
	internal const uint WM_CT_REPEAT_FIRST_FIELD = unchecked((uint)0x010);

	internal const uint WM_CT_BOTTOM_FIELD_FIRST = unchecked((uint)0x020);

	internal const uint WM_CT_TOP_FIELD_FIRST = unchecked((uint)0x040);

	internal const uint WM_CT_INTERLACED = unchecked((uint)0x080);

	/// <summary>
	/// Unlike the flags above, these two are plain values 0 and 1 and are compared with ==, not
	/// tested as bits.
	/// </summary>
	internal const uint WM_CL_INTERLACED420 = unchecked((uint)0x0);

	internal const uint WM_CL_PROGRESSIVE420 = unchecked((uint)0x1);

	/// <summary>
	/// Both limits are 0x3F, which is 63.
	/// </summary>
	internal const uint WM_MAX_VIDEO_STREAMS = unchecked((uint)0x3F);

	internal const uint WM_MAX_STREAMS = unchecked((uint)0x3F);

	/// <summary>
	/// Declared static readonly because C# has no const Guid; each is built once when the class is
	/// initialized.
	/// </summary>
	internal static readonly Guid WM_SampleExtensionGUID_OutputCleanPoint = new Guid(0xF72A3C6F, 0x6EB4, 0x4EBC, 0xB1, 0x92, 0x09, 0xAD, 0x97, 0x59, 0xE8, 0x28);

	internal static readonly Guid WM_SampleExtensionGUID_Timecode = new Guid(0x399595EC, 0x8667, 0x4E2D, 0x8F, 0xDB, 0x98, 0x81, 0x4C, 0xE7, 0x6C, 0x1E);

	internal static readonly Guid WM_SampleExtensionGUID_ChromaLocation = new Guid(0x4C5AC3A0, 0x9276, 0x4B2C, 0x9E, 0x4C, 0xA0, 0xED, 0xEF, 0xDD, 0x21, 0x7E);

	internal static readonly Guid WM_SampleExtensionGUID_ColorSpaceInfo = new Guid(0xF79ADA56, 0x30EB, 0x4F2B, 0x9F, 0x7A, 0xF2, 0x4B, 0x13, 0x9A, 0x11, 0x57);

	internal static readonly Guid WM_SampleExtensionGUID_UserDataInfo = new Guid(0x732BB4FA, 0x78BE, 0x4549, 0x99, 0xBD, 0x02, 0xDB, 0x1A, 0x55, 0xB7, 0xA8);

	internal static readonly Guid WM_SampleExtensionGUID_FileName = new Guid(0xE165EC0E, 0x19ED, 0x45D7, 0xB4, 0xA7, 0x25, 0xCB, 0xD1, 0xE2, 0x8E, 0x9B);

	internal static readonly Guid WM_SampleExtensionGUID_ContentType = new Guid(0xD590DC20, 0x07BC, 0x436C, 0x9C, 0xF7, 0xF3, 0xBB, 0xFB, 0xF1, 0xA4, 0xDC);

	internal static readonly Guid WM_SampleExtensionGUID_PixelAspectRatio = new Guid(0x1B1EE554, 0xF9EA, 0x4BC8, 0x82, 0x1A, 0x37, 0x6B, 0x74, 0xE4, 0xC4, 0xB8);

	internal static readonly Guid WM_SampleExtensionGUID_SampleDuration = new Guid(0xC6BD9450, 0x867F, 0x4907, 0x83, 0xA3, 0xC7, 0x79, 0x21, 0xB7, 0x33, 0xAD);

	internal static readonly Guid WM_SampleExtensionGUID_SampleProtectionSalt = new Guid(0x5403DEEE, 0xB9EE, 0x438F, 0xAA, 0x83, 0x38, 0x04, 0x99, 0x7E, 0x56, 0x9D);

	/// <summary>
	/// The ADSPROP ids run 0x0400 + 1101 = 0x084D to 0x0400 + 1107 = 0x0853, with ERROR at 0x0400 +
	/// 1110 = 0x0856.
	/// </summary>
	internal const uint WM_ADSPROP_NOTIFY_PAGEINIT = unchecked((uint)(0x0400 + 1101));

	internal const uint WM_ADSPROP_NOTIFY_PAGEHWND = unchecked((uint)(0x0400 + 1102));

	internal const uint WM_ADSPROP_NOTIFY_CHANGE = unchecked((uint)(0x0400 + 1103));

	internal const uint WM_ADSPROP_NOTIFY_APPLY = unchecked((uint)(0x0400 + 1104));

	internal const uint WM_ADSPROP_NOTIFY_SETFOCUS = unchecked((uint)(0x0400 + 1105));

	internal const uint WM_ADSPROP_NOTIFY_FOREGROUND = unchecked((uint)(0x0400 + 1106));

	internal const uint WM_ADSPROP_NOTIFY_EXIT = unchecked((uint)(0x0400 + 1107));

	internal const uint WM_ADSPROP_NOTIFY_ERROR = unchecked((uint)(0x0400 + 1110));

	internal const uint WM_RASDIALEVENT = unchecked((uint)0xCCCD);

	/// <summary>
	/// The low bits 0x3F are the OR of the six SC_MANAGER rights below (1 | 2 | 4 | 8 | 0x10 |
	/// 0x20), and 0xF0000 adds the standard required rights. The shared SC_ prefix does not mark
	/// one domain: SC_MANAGER_CONNECT and SC_DLG_MINIMAL_UI are both 1.
	/// </summary>
	internal const uint SC_MANAGER_ALL_ACCESS = unchecked((uint)0xf003f);

	internal const uint SC_MANAGER_CONNECT = unchecked((uint)0x0001);

	internal const uint SC_MANAGER_CREATE_SERVICE = unchecked((uint)0x0002);

	internal const uint SC_MANAGER_ENUMERATE_SERVICE = unchecked((uint)0x0004);

	internal const uint SC_MANAGER_LOCK = unchecked((uint)0x0008);

	internal const uint SC_MANAGER_QUERY_LOCK_STATUS = unchecked((uint)0x0010);

	internal const uint SC_MANAGER_MODIFY_BOOT_CONFIG = unchecked((uint)0x0020);

	/// <summary>
	/// A verbatim string, so each backslash is literal; it is a registry path relative to a hive,
	/// not a file path.
	/// </summary>
	internal const string SC_AGGREGATE_STORAGE_KEY = @"System\CurrentControlSet\Control\ServiceAggregatedEvents";

	/// <summary>
	/// System commands are spaced 0x10 apart because the low four bits of a WM_SYSCOMMAND wParam
	/// are used by the system; mask with 0xFFF0 before comparing, e.g. 0xF012 &amp; 0xFFF0 =
	/// SC_MOVE.
	/// </summary>
	internal const uint SC_SIZE = unchecked((uint)0xF000);

	internal const uint SC_MOVE = unchecked((uint)0xF010);

	internal const uint SC_MINIMIZE = unchecked((uint)0xF020);

	internal const uint SC_MAXIMIZE = unchecked((uint)0xF030);

	internal const uint SC_NEXTWINDOW = unchecked((uint)0xF040);

	internal const uint SC_PREVWINDOW = unchecked((uint)0xF050);

	internal const uint SC_CLOSE = unchecked((uint)0xF060);

	internal const uint SC_VSCROLL = unchecked((uint)0xF070);

	internal const uint SC_HSCROLL = unchecked((uint)0xF080);

	internal const uint SC_MOUSEMENU = unchecked((uint)0xF090);

	internal const uint SC_KEYMENU = unchecked((uint)0xF100);

	internal const uint SC_ARRANGE = unchecked((uint)0xF110);

	internal const uint SC_RESTORE = unchecked((uint)0xF120);

	internal const uint SC_TASKLIST = unchecked((uint)0xF130);

	internal const uint SC_HOTKEY = unchecked((uint)0xF150);

	internal const uint SC_DEFAULT = unchecked((uint)0xF160);

	internal const uint SC_MONITORPOWER = unchecked((uint)0xF170);

	internal const uint SC_CONTEXTHELP = unchecked((uint)0xF180);

	/// <summary>
	/// 0xF00F has its low nibble set, so masking with 0xFFF0 would turn it into SC_SIZE; compare
	/// this one without the mask.
	/// </summary>
	internal const uint SC_SEPARATOR = unchecked((uint)0xF00F);

	/// <summary>
	/// SC_ICON equals SC_MINIMIZE (0xF020) and SC_ZOOM equals SC_MAXIMIZE (0xF030), so they cannot
	/// be separate switch cases.
	/// </summary>
	internal const uint SC_ICON = unchecked((uint)0xF020);

	internal const uint SC_ZOOM = unchecked((uint)0xF030);

	/// <summary>
	/// 0xF140 sits between SC_TASKLIST (0xF130) and SC_HOTKEY (0xF150) in the 0x10 spacing.
	/// </summary>
	internal const uint SC_SCREENSAVE = unchecked((uint)0xF140);

	/// <summary>
	/// Three single-bit flags (1, 2, 4) that can be combined with |.
	/// </summary>
	internal const uint SC_DLG_MINIMAL_UI = unchecked((uint)0x01);

	internal const uint SC_DLG_NO_UI = unchecked((uint)0x02);

	internal const uint SC_DLG_FORCE_UI = unchecked((uint)0x04);

	/// <summary>
	/// Binds through an API-set name instead of a concrete DLL; SetLastError is false because the
	/// result is carried in the returned HRESULT. The managed overload at the wrapper further down
	/// pins two out values and calls this one.
	/// </summary>
	[DllImport("api-ms-win-shcore-scaling-l1-1-1.dll", SetLastError = false, ExactSpelling = true)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
	[SupportedOSPlatform("windows8.1")]
	internal static extern unsafe HRESULT GetDpiForMonitor([In] HMONITOR hmonitor, [In] MONITOR_DPI_TYPE dpiType, [In, Out] uint* dpiX, [In, Out] uint* dpiY);

	/// <summary>
	/// The delegate is marshalled as a raw function pointer, so the caller must keep the
	/// SUBCLASSPROC alive for as long as the subclass stays installed; otherwise the garbage
	/// collector can free it while native code still calls it.
	/// </summary>
	[DllImport("COMCTL32.dll", EntryPoint = "SetWindowSubclass", SetLastError = false, ExactSpelling = true)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
	[SupportedOSPlatform("windows5.1.2600")]
	internal static extern BOOL SetWindowSubclass([In] HWND hWnd, [In, MarshalAs(UnmanagedType.FunctionPtr)] SUBCLASSPROC pfnSubclass, [In] nuint uIdSubclass, [In] nuint dwRefData);

	/// <summary>
	/// A subclass procedure passes messages it does not fully handle to this, so the next subclass
	/// in the chain or the original window procedure still sees them.
	/// </summary>
	[DllImport("COMCTL32.dll", EntryPoint = "DefSubclassProc", SetLastError = false, ExactSpelling = true)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
	[SupportedOSPlatform("windows5.1.2600")]
	internal static extern LRESULT DefSubclassProc([In] HWND hWnd, [In] uint uMsg, [In] WPARAM wParam, [In] LPARAM lParam);

	/// <summary>
	/// Removal matches on the same procedure and id passed to SetWindowSubclass, so the caller must
	/// pass the same delegate instance and the same uIdSubclass.
	/// </summary>
	[DllImport("COMCTL32.dll", EntryPoint = "RemoveWindowSubclass", SetLastError = false, ExactSpelling = true)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
	[SupportedOSPlatform("windows5.1.2600")]
	internal static extern BOOL RemoveWindowSubclass([In] HWND hWnd, [In, MarshalAs(UnmanagedType.FunctionPtr)] SUBCLASSPROC pfnSubclass, [In] nuint uIdSubclass);

	/// <summary>
	/// SetLastError = true lets callers read the failure code with Marshal.GetLastWin32Error after
	/// a FALSE result; externs marked false leave it unrecorded.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "CloseHandle", SetLastError = true, ExactSpelling = true)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
	[SupportedOSPlatform("windows5.0")]
	internal static extern BOOL CloseHandle([In] HANDLE hObject);

	/// <summary>
	/// Takes the module handle by value without a SafeHandle, so the caller decides when the
	/// reference is released.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "FreeLibrary", SetLastError = true, ExactSpelling = true)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
	[SupportedOSPlatform("windows5.1.2600")]
	internal static extern BOOL FreeLibrary(HMODULE hLibModule);

	/// <summary>
	/// The returned module handle carries no reference count, which is why the string overload
	/// below wraps it as not owned.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "GetModuleHandleW", SetLastError = true, ExactSpelling = true)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
	[SupportedOSPlatform("windows5.1.2600")]
	internal static extern HMODULE GetModuleHandle([In][Optional] PCWSTR lpModuleName);

	/// <summary>
	/// Each successful CoInitializeEx on a thread, including one returning S_FALSE, must be
	/// balanced by one call to this on the same thread.
	/// </summary>
	[DllImport("OLE32.dll", EntryPoint = "CoUninitialize", SetLastError = false, ExactSpelling = true)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
	[SupportedOSPlatform("windows5.0")]
	internal static extern void CoUninitialize();

	/// <summary>
	/// Pointer form; the overloads further down pin the Guid arguments and call this, and the new
	/// object arrives as an IUnknown-marshalled object.
	/// </summary>
	[DllImport("OLE32.dll", EntryPoint = "CoCreateInstance", SetLastError = false, ExactSpelling = true)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
	[SupportedOSPlatform("windows5.0")]
	internal static extern unsafe HRESULT CoCreateInstance([In] Guid* rclsid, [In, MarshalAs(UnmanagedType.IUnknown)] object? pUnkOuter, [In] CLSCTX dwClsContext, [In] Guid* riid, [MarshalAs(UnmanagedType.IUnknown), Out] out object? ppv);

	/// <summary>
	/// Frees memory that COM or the shell allocated for the caller; a null pointer is allowed and
	/// does nothing.
	/// </summary>
	[DllImport("OLE32.dll", EntryPoint = "CoTaskMemFree", SetLastError = false, ExactSpelling = true)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
	[SupportedOSPlatform("windows5.0")]
	internal static extern unsafe void CoTaskMemFree([In, Optional] void* pv);

	/// <summary>
	/// Pointer form; the in overload further down pins the caller's struct so the shell reads it in
	/// place.
	/// </summary>
	[DllImport("SHELL32.dll", EntryPoint = "Shell_NotifyIconW", SetLastError = false, ExactSpelling = true)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
	[SupportedOSPlatform("windows5.1.2600")]
	internal static extern unsafe BOOL Shell_NotifyIcon([In] NOTIFY_ICON_MESSAGE dwMessage, [In] NOTIFYICONDATAW* lpData);

	/// <summary>
	/// Parses a shell path into an item object of the interface named by riid; failure is reported
	/// only through the HRESULT.
	/// </summary>
	[DllImport("SHELL32.dll", EntryPoint = "SHCreateItemFromParsingName", SetLastError = false, ExactSpelling = true)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
	[SupportedOSPlatform("windows6.0.6000")]
	internal static extern unsafe HRESULT SHCreateItemFromParsingName([In] PCWSTR pszPath, [Optional] IBindCtx? pbc, [In] Guid* riid, [MarshalAs(UnmanagedType.IUnknown), Out] out object? ppv);

	/// <summary>
	/// System.Drawing.Point is passed where the native call writes a POINT; both are two 32-bit
	/// integers, X then Y, so the layouts line up.
	/// </summary>
	[DllImport("USER32.dll", EntryPoint = "GetCursorPos", SetLastError = true, ExactSpelling = true)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
	[SupportedOSPlatform("windows5.0")]
	internal static extern unsafe BOOL GetCursorPos([Out] Point* lpPoint);

	/// <summary>
	/// The Point is passed by value; the flags choose what is returned when the point lies on no
	/// monitor.
	/// </summary>
	[DllImport("USER32.dll", EntryPoint = "MonitorFromPoint", SetLastError = false, ExactSpelling = true)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
	[SupportedOSPlatform("windows5.0")]
	internal static extern HMONITOR MonitorFromPoint([In] Point pt, [In] MONITOR_FROM_FLAGS dwFlags);

	/// <summary>
	/// Returns the DPI of the window's monitor, or 0 for an invalid window handle, so a zero result
	/// must be handled before dividing by it.
	/// </summary>
	[DllImport("USER32.dll", EntryPoint = "GetDpiForWindow", SetLastError = false, ExactSpelling = true)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
	[SupportedOSPlatform("windows10.0.14393")]
	internal static extern uint GetDpiForWindow(HWND hwnd);

	/// <summary>
	/// Can return a null HWND, for example while foreground activation is changing.
	/// </summary>
	[DllImport("USER32.dll", EntryPoint = "GetForegroundWindow", SetLastError = false, ExactSpelling = true)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
	[SupportedOSPlatform("windows5.0")]
	internal static extern HWND GetForegroundWindow();

	[DllImport("USER32.dll", EntryPoint = "GetWindowRect", SetLastError = true, ExactSpelling = true)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
	[SupportedOSPlatform("windows5.0")]
	internal static extern unsafe BOOL GetWindowRect([In] HWND hWnd, [Out] RECT* lpRect);

	/// <summary>
	/// Coordinates are in screen pixels; SetLastError = true records the reason for a FALSE return.
	/// </summary>
	[DllImport("USER32.dll", EntryPoint = "SetCursorPos", SetLastError = true, ExactSpelling = true)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
	[SupportedOSPlatform("windows5.0")]
	internal static extern BOOL SetCursorPos([In] int X, [In] int Y);

	/// <summary>
	/// How dx and dy are read depends on the flags: relative motion unless an absolute flag is set.
	/// No error is recorded because the function returns nothing.
	/// </summary>
	[DllImport("USER32.dll", EntryPoint = "mouse_event", SetLastError = false, ExactSpelling = true)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
	[SupportedOSPlatform("windows5.0")]
	internal static extern void mouse_event([In] MOUSE_EVENT_FLAGS dwFlags, [In] int dx, [In] int dy, [In] int dwData, [In] nuint dwExtraInfo);

	/// <summary>
	/// Queues the message and returns at once without waiting for it to be handled; compare
	/// SendMessage further down, which waits for the result.
	/// </summary>
	[DllImport("USER32.dll", EntryPoint = "PostMessageW", SetLastError = true, ExactSpelling = true)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
	[SupportedOSPlatform("windows5.0")]
	internal static extern BOOL PostMessage([In][Optional] HWND hWnd, [In] uint Msg, [In] WPARAM wParam, [In] LPARAM lParam);

	/// <summary>
	/// The style flags pick the buttons and icon; the return value names the button pressed, and a
	/// zero result signals failure.
	/// </summary>
	[DllImport("USER32.dll", EntryPoint = "MessageBoxW", SetLastError = true, ExactSpelling = true)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
	[SupportedOSPlatform("windows5.0")]
	internal static extern MESSAGEBOX_RESULT MessageBox([In] HWND hWnd, [In] PCWSTR lpText, [In] PCWSTR lpCaption, [In] MESSAGEBOX_STYLE uType);

	/// <summary>
	/// Returns the previous value, and 0 can be a valid previous value, so failure is detected by
	/// clearing and then checking the last error, which SetLastError = true makes possible.
	/// </summary>
	[DllImport("USER32.dll", EntryPoint = "SetWindowLongPtrW", SetLastError = true, ExactSpelling = true)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
	[SupportedOSPlatform("windows5.0")]
	internal static extern nint SetWindowLongPtr([In] HWND hWnd, [In] WINDOW_LONG_PTR_INDEX nIndex, [In] nint dwNewLong);

	/// <summary>
	/// Used to forward a message to a window procedure saved from SetWindowLongPtr; that delegate
	/// must stay reachable while it is installed.
	/// </summary>
	[DllImport("USER32.dll", EntryPoint = "CallWindowProcW", SetLastError = false, ExactSpelling = true)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
	[SupportedOSPlatform("windows5.0")]
	internal static extern LRESULT CallWindowProc([In, MarshalAs(UnmanagedType.FunctionPtr)] WNDPROC lpPrevWndFunc, [In] HWND hWnd, [In] uint Msg, [In] WPARAM wParam, [In] LPARAM lParam);

	/// <summary>
	/// hWndInsertAfter is optional and can be a null HWND when the flags say the z-order is
	/// unchanged.
	/// </summary>
	[DllImport("USER32.dll", EntryPoint = "SetWindowPos", SetLastError = true, ExactSpelling = true)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
	[SupportedOSPlatform("windows5.0")]
	internal static extern BOOL SetWindowPos([In] HWND hWnd, [In][Optional] HWND hWndInsertAfter, [In] int X, [In] int Y, [In] int cx, [In] int cy, [In] SET_WINDOW_POS_FLAGS uFlags);

	[DllImport("USER32.dll", EntryPoint = "ShowWindow", SetLastError = false, ExactSpelling = true)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
	[SupportedOSPlatform("windows5.0")]
	internal static extern BOOL ShowWindow([In] HWND hWnd, [In] SHOW_WINDOW_CMD nCmdShow);

	[DllImport("USER32.dll", EntryPoint = "SetForegroundWindow", SetLastError = false, ExactSpelling = true)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
	[SupportedOSPlatform("windows5.0")]
	internal static extern BOOL SetForegroundWindow([In] HWND hWnd);

	/// <summary>
	/// What pvParam points to, and how big it must be, depends on uiAction, so the caller must pass
	/// a buffer of the matching type.
	/// </summary>
	[DllImport("USER32.dll", EntryPoint = "SystemParametersInfoW", SetLastError = true, ExactSpelling = true)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
	[SupportedOSPlatform("windows5.0")]
	internal static extern unsafe BOOL SystemParametersInfo([In] SYSTEM_PARAMETERS_INFO_ACTION uiAction, [In] uint uiParam, [In, Optional] void* pvParam, [In] SYSTEM_PARAMETERS_INFO_UPDATE_FLAGS fWinIni);

	[DllImport("USER32.dll", EntryPoint = "DestroyMenu", SetLastError = true, ExactSpelling = true)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
	[SupportedOSPlatform("windows5.0")]
	internal static extern BOOL DestroyMenu([In] HMENU hMenu);

	/// <summary>
	/// Raw form; the SafeHandle overload further down keeps the menu handle alive for the duration
	/// of the call.
	/// </summary>
	[DllImport("USER32.dll", EntryPoint = "AppendMenuW", SetLastError = true, ExactSpelling = true)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
	[SupportedOSPlatform("windows5.0")]
	internal static extern BOOL AppendMenu([In] HMENU hMenu, [In] MENU_ITEM_FLAGS uFlags, [In] nuint uIDNewItem, [In][Optional] PCWSTR lpNewItem);

	/// <summary>
	/// nReserved must be 0. With return-command flags the BOOL actually holds the chosen command
	/// id, so it is not purely a success flag.
	/// </summary>
	[DllImport("USER32.dll", EntryPoint = "TrackPopupMenu", SetLastError = true, ExactSpelling = true)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
	[SupportedOSPlatform("windows5.0")]
	internal static extern unsafe BOOL TrackPopupMenu([In] HMENU hMenu, [In] TRACK_POPUP_MENU_FLAGS uFlags, [In] int x, [In] int y, [In] int nReserved, [In] HWND hWnd, [In][Optional] RECT* prcRect);

	/// <summary>
	/// Returns a null HMENU on failure; CreatePopupMenu_SafeHandle further down wraps the result in
	/// a handle that owns it.
	/// </summary>
	[DllImport("USER32.dll", EntryPoint = "CreatePopupMenu", SetLastError = true, ExactSpelling = true)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
	[SupportedOSPlatform("windows5.0")]
	internal static extern HMENU CreatePopupMenu();

	/// <summary>
	/// Returns a generic HANDLE whose real type follows the type argument (icon, cursor or bitmap).
	/// </summary>
	[DllImport("USER32.dll", EntryPoint = "LoadImageW", SetLastError = true, ExactSpelling = true)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
	[SupportedOSPlatform("windows5.0")]
	internal static extern HANDLE LoadImage([In][Optional] HINSTANCE hInst, [In] PCWSTR name, [In] GDI_IMAGE_TYPE type, [In] int cx, [In] int cy, [In] IMAGE_FLAGS fuLoad);

	/// <summary>
	/// Takes a raw HICON; the icon-owning SafeHandles returned further down are the usual route to
	/// release.
	/// </summary>
	[DllImport("USER32.dll", EntryPoint = "DestroyIcon", SetLastError = true, ExactSpelling = true)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
	[SupportedOSPlatform("windows5.0")]
	internal static extern BOOL DestroyIcon([In] HICON hIcon);

	/// <summary>
	/// lpIconName may be a resource name or an integer resource id in pointer form, so the
	/// wrapper's string parameter covers only the named case.
	/// </summary>
	[DllImport("USER32.dll", EntryPoint = "LoadIconW", SetLastError = true, ExactSpelling = true)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
	[SupportedOSPlatform("windows5.0")]
	internal static extern HICON LoadIcon([In][Optional] HINSTANCE hInstance, [In] PCWSTR lpIconName);

	/// <summary>
	/// Produces an independent icon handle that the caller owns and must destroy separately from
	/// the source.
	/// </summary>
	[DllImport("USER32.dll", EntryPoint = "CopyIcon", SetLastError = true, ExactSpelling = true)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
	[SupportedOSPlatform("windows5.0")]
	internal static extern HICON CopyIcon([In] HICON hIcon);

	/// <summary>
	/// Reads a window value by index; like the setter, a 0 result can be valid, so the last error
	/// distinguishes failure.
	/// </summary>
	[DllImport("USER32.dll", EntryPoint = "GetWindowLongPtrW", SetLastError = true, ExactSpelling = true)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
	[SupportedOSPlatform("windows5.0")]
	internal static extern nint GetWindowLongPtr([In] HWND hWnd, [In] WINDOW_LONG_PTR_INDEX nIndex);

	/// <summary>
	/// dwTime is in milliseconds; the flags choose show or hide and the animation style.
	/// </summary>
	[DllImport("USER32.dll", EntryPoint = "AnimateWindow", SetLastError = true, ExactSpelling = true)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
	[SupportedOSPlatform("windows5.0")]
	internal static extern BOOL AnimateWindow([In] HWND hWnd, [In] uint dwTime, [In] ANIMATE_WINDOW_FLAGS dwFlags);

	[DllImport("USER32.dll", EntryPoint = "SetWindowTextW", SetLastError = true, ExactSpelling = true)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
	[SupportedOSPlatform("windows5.0")]
	internal static extern BOOL SetWindowText([In] HWND hWnd, [In][Optional] PCWSTR lpString);

	/// <summary>
	/// Raw form; the string overload further down pins both names and turns null strings into null
	/// pointers.
	/// </summary>
	[DllImport("USER32.dll", EntryPoint = "FindWindowW", SetLastError = true, ExactSpelling = true)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
	[SupportedOSPlatform("windows5.0")]
	internal static extern HWND FindWindow([In][Optional] PCWSTR lpClassName, [In][Optional] PCWSTR lpWindowName);

	/// <summary>
	/// Blocks until the target window's procedure returns and hands back its LRESULT; across
	/// threads the caller waits for the owning thread to process it.
	/// </summary>
	[DllImport("USER32.dll", EntryPoint = "SendMessageW", SetLastError = true, ExactSpelling = true)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
	[SupportedOSPlatform("windows5.0")]
	internal static extern LRESULT SendMessage([In] HWND hWnd, [In] uint Msg, [In] WPARAM wParam, [In] LPARAM lParam);

	/// <summary>
	/// Pointer form; the ref overload further down pins the caller's struct so the native call
	/// fills it in place.
	/// </summary>
	[DllImport("USER32.dll", EntryPoint = "GetMonitorInfoW", SetLastError = false, ExactSpelling = true)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
	[SupportedOSPlatform("windows5.0")]
	internal static extern unsafe BOOL GetMonitorInfo([In] HMONITOR hMonitor, MONITORINFO* lpmi);

	/// <summary>
	/// Pointer form; the native call writes the requested mode into the DEVMODEW the caller
	/// supplies.
	/// </summary>
	[DllImport("USER32.dll", EntryPoint = "EnumDisplaySettingsW", SetLastError = false, ExactSpelling = true)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
	[SupportedOSPlatform("windows5.0")]
	internal static extern unsafe BOOL EnumDisplaySettings([In][Optional] PCWSTR lpszDeviceName, [In] ENUM_DISPLAY_SETTINGS_MODE iModeNum, DEVMODEW* lpDevMode);

	/// <summary>
	/// The Native suffix is only the managed name; EntryPoint binds it to DwmSetWindowAttribute.
	/// MarshalAs U4 passes the enum as a 32-bit unsigned value, and the managed wrapper further
	/// down adds the platform attribute.
	/// </summary>
	[DllImport("dwmapi.dll", EntryPoint = "DwmSetWindowAttribute", SetLastError = false, ExactSpelling = true)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
	internal static extern unsafe HRESULT DwmSetWindowAttributeNative([In] HWND hwnd, [In][MarshalAs(UnmanagedType.U4)] DWMWINDOWATTRIBUTE dwAttribute, [In] void* pvAttribute, [In] uint cbAttribute);

	/// <summary>
	/// Same pattern as the setter: the native call writes up to cbAttribute bytes into pvAttribute,
	/// so the buffer must be at least that large.
	/// </summary>
	[DllImport("dwmapi.dll", EntryPoint = "DwmGetWindowAttribute", SetLastError = false, ExactSpelling = true)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
	internal static extern unsafe HRESULT DwmGetWindowAttributeNative([In] HWND hwnd, [In][MarshalAs(UnmanagedType.U4)] DWMWINDOWATTRIBUTE dwAttribute, [Out] void* pvAttribute, [In] uint cbAttribute);

	/// <summary>
	/// Wrapped by the two CoInitializeEx overloads further down, which add the platform attribute.
	/// </summary>
	[DllImport("OLE32.dll", EntryPoint = "CoInitializeEx", SetLastError = false, ExactSpelling = true)]
	[DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
	internal static extern unsafe HRESULT CoInitializeExNative([In, Optional] void* pvReserved, [In][MarshalAs(UnmanagedType.U4)] COINIT dwCoInit);

	/// <summary>
	/// Both out parameters are pinned so the native call writes straight into the caller's
	/// variables. Because the managed code never assigns them itself, callers should read dpiX and
	/// dpiY only after checking the HRESULT for success.
	/// </summary>
	[SupportedOSPlatform("windows8.1")]
	internal static unsafe HRESULT GetDpiForMonitor(HMONITOR hmonitor, MONITOR_DPI_TYPE dpiType, out uint dpiX, out uint dpiY)
	{
		fixed (uint* pdpiY = &dpiY)
		fixed (uint* pdpiX = &dpiX)
		{
			HRESULT __result = GetDpiForMonitor(hmonitor, dpiType, pdpiX, pdpiY);
			return __result;
		}
	}

	/// <summary>
	/// pvAttribute must point to cbAttribute readable bytes; for a 4-byte integer attribute pass
	/// the address of an int and sizeof(int), which is 4.
	/// </summary>
	[SupportedOSPlatform("windows6.0.6000")]
	internal static unsafe HRESULT DwmSetWindowAttribute(HWND hwnd, [MarshalAs(UnmanagedType.U4)] DWMWINDOWATTRIBUTE dwAttribute, void* pvAttribute, uint cbAttribute)
	{
		HRESULT __result = DwmSetWindowAttributeNative(hwnd, dwAttribute, pvAttribute, cbAttribute);
		return __result;
	}

	/// <summary>
	/// The caller supplies the output buffer and its size; on failure its contents should not be
	/// relied upon.
	/// </summary>
	[SupportedOSPlatform("windows6.0.6000")]
	internal static unsafe HRESULT DwmGetWindowAttribute(HWND hwnd, [MarshalAs(UnmanagedType.U4)] DWMWINDOWATTRIBUTE dwAttribute, void* pvAttribute, uint cbAttribute)
	{
		HRESULT __result = DwmGetWindowAttributeNative(hwnd, dwAttribute, pvAttribute, cbAttribute);
		return __result;
	}

	/// <summary>
	/// A null string pins to a null pointer, which asks for the executable of the current process.
	/// The handle is wrapped with ownsHandle false, so disposing the SafeHandle never releases the
	/// module. A module that is not loaded yields a zero value that passes through unchanged.
	/// </summary>
	[SupportedOSPlatform("windows5.1.2600")]
	internal static unsafe FreeLibrarySafeHandle GetModuleHandle(string? lpModuleName)
	{
		fixed (char* plpModuleName = lpModuleName)
		{
			FreeLibrarySafeHandle __result = new FreeLibrarySafeHandle((nint)GetModuleHandle((PCWSTR)plpModuleName), false);
			return __result;
		}
	}

	/// <summary>
	/// Zero stays zero. Any other code keeps its low 16 bits and gains facility 7 with the failure
	/// bit: 5 becomes 0x80070005, and 0x12345 is cut to 0x2345, giving 0x80072345. Because the
	/// input is cast to uint, the &lt;= 0 test is true only for zero.
	/// </summary>
	internal static HRESULT HRESULT_FROM_WIN32(Windows.Win32.Foundation.WIN32_ERROR error)
	{
		HRESULT __result = new HRESULT(unchecked((uint)error <= 0 ? (int)error : (int)((uint)error & 0x0000FFFF | 0x80070000U)));
		return __result;
	}

	/// <summary>
	/// Passes null for the reserved pointer. Both S_OK and S_FALSE count as success and each needs
	/// its own CoUninitialize; a request for a different apartment model on an already-initialized
	/// thread fails with RPC_E_CHANGED_MODE.
	/// </summary>
	[SupportedOSPlatform("windows5.0")]
	internal static unsafe HRESULT CoInitializeEx(COINIT dwCoInit)
	{
		HRESULT __result = CoInitializeExNative(null, dwCoInit);
		return __result;
	}

	/// <summary>
	/// Same as the single-argument overload but forwards the caller's reserved pointer unchanged.
	/// </summary>
	[SupportedOSPlatform("windows5.0")]
	internal static unsafe HRESULT CoInitializeEx([In, Optional] void* pvReserved, COINIT dwCoInit)
	{
		HRESULT __result = CoInitializeExNative(pvReserved, dwCoInit);
		return __result;
	}

	/// <summary>
	/// Uses typeof(T).GUID as the interface id and casts the result with an explicit cast. A null
	/// result stays null, and an object that cannot be cast to T throws InvalidCastException after
	/// the HRESULT has already come back.
	/// </summary>
	internal static HRESULT CoCreateInstance<T>(in Guid rclsid, object? pUnkOuter, CLSCTX dwClsContext, out T? ppv) where T : class
	{
		HRESULT __result = CoCreateInstance(rclsid, pUnkOuter, dwClsContext, typeof(T).GUID, out var __ppv_native);
		ppv = (T?)__ppv_native;
		return __result;
	}

	/// <summary>
	/// The in parameters are references, so fixed pins the caller's Guids and no copy is made
	/// before their addresses go to native code.
	/// </summary>
	[SupportedOSPlatform("windows5.0")]
	internal static unsafe HRESULT CoCreateInstance(in Guid rclsid, object? pUnkOuter, CLSCTX dwClsContext, in Guid riid, out object? ppv)
	{
		fixed (Guid* priid = &riid)
		fixed (Guid* prclsid = &rclsid)
		{
			HRESULT __result = CoCreateInstance(prclsid, pUnkOuter, dwClsContext, priid, out ppv);
			return __result;
		}
	}

	/// <summary>
	/// The in reference is pinned, so the shell reads the caller's own NOTIFYICONDATAW; the
	/// struct's size field must be set before the call.
	/// </summary>
	[SupportedOSPlatform("windows5.1.2600")]
	internal static unsafe BOOL Shell_NotifyIcon(NOTIFY_ICON_MESSAGE dwMessage, in NOTIFYICONDATAW lpData)
	{
		fixed (NOTIFYICONDATAW* plpData = &lpData)
		{
			BOOL __result = Shell_NotifyIcon(dwMessage, plpData);
			return __result;
		}
	}

	/// <summary>
	/// Pins both the path and the Guid; a null pszPath would pin to a null pointer, since fixed on
	/// a null string yields null.
	/// </summary>
	[SupportedOSPlatform("windows6.0.6000")]
	internal static unsafe HRESULT SHCreateItemFromParsingName(string pszPath, IBindCtx? pbc, in Guid riid, out object? ppv)
	{
		fixed (Guid* priid = &riid)
		fixed (char* ppszPath = pszPath)
		{
			HRESULT __result = SHCreateItemFromParsingName((PCWSTR)ppszPath, pbc, priid, out ppv);
			return __result;
		}
	}

	/// <summary>
	/// Pins the out Point; on a FALSE result its contents are undefined and the last error holds
	/// the reason.
	/// </summary>
	[SupportedOSPlatform("windows5.0")]
	internal static unsafe BOOL GetCursorPos(out Point lpPoint)
	{
		fixed (Point* plpPoint = &lpPoint)
		{
			BOOL __result = GetCursorPos(plpPoint);
			return __result;
		}
	}

	/// <summary>
	/// The native call writes the window's bounds in screen coordinates into the caller's RECT.
	/// </summary>
	[SupportedOSPlatform("windows5.0")]
	internal static unsafe BOOL GetWindowRect(HWND hWnd, out RECT lpRect)
	{
		fixed (RECT* plpRect = &lpRect)
		{
			BOOL __result = GetWindowRect(hWnd, plpRect);
			return __result;
		}
	}

	/// <summary>
	/// Either string may be null and is then passed as a null pointer; a null caption makes the
	/// native dialog use its default title.
	/// </summary>
	[SupportedOSPlatform("windows5.0")]
	internal static unsafe MESSAGEBOX_RESULT MessageBox(HWND hWnd, string? lpText, string? lpCaption, MESSAGEBOX_STYLE uType)
	{
		fixed (char* plpCaption = lpCaption)
		fixed (char* plpText = lpText)
		{
			MESSAGEBOX_RESULT __result = MessageBox(hWnd, (PCWSTR)plpText, (PCWSTR)plpCaption, uType);
			return __result;
		}
	}

	/// <summary>
	/// Takes a reference on the menu SafeHandle so it cannot be closed and reused while native code
	/// holds the raw value; a null menu throws before any native call.
	/// </summary>
	[SupportedOSPlatform("windows5.0")]
	internal static unsafe BOOL AppendMenu(SafeHandle? hMenu, MENU_ITEM_FLAGS uFlags, nuint uIDNewItem, string? lpNewItem)
	{
		// Starts false so the finally block releases only if DangerousAddRef actually succeeded.
		bool __hMenu_addref = false;
		try
		{
			fixed (char* plpNewItem = lpNewItem)
			{
				HMENU __hMenu_native;
				if (hMenu is not null)
				{
					// Sets the flag to true only on success; if the handle is already closed this
					// throws ObjectDisposedException, the flag stays false, and finally skips the
					// release.
					hMenu.DangerousAddRef(ref __hMenu_addref);
					__hMenu_native = (HMENU)hMenu.DangerousGetHandle();
				}
				else
				{
					// Thrown inside the try, but with the flag still false, so no release happens.
					throw new ArgumentNullException(nameof(hMenu));
				}

				BOOL __result = AppendMenu(__hMenu_native, uFlags, uIDNewItem, (PCWSTR)plpNewItem);
				return __result;
			}
		}
		finally
		{
			// Runs on every exit path, including exceptions from the native call, so each
			// successful DangerousAddRef is paired with exactly one DangerousRelease.
			if (__hMenu_addref)
			{
				hMenu.DangerousRelease();
			}
		}
	}

	/// <summary>
	/// Named with a suffix because C# overloads cannot differ by return type alone and both forms
	/// take no arguments. The handle is wrapped with ownsHandle true, so its release runs on
	/// dispose or finalization; a zero result on failure is wrapped too.
	/// </summary>
	[SupportedOSPlatform("windows5.0")]
	internal static DestroyMenuSafeHandle CreatePopupMenu_SafeHandle()
	{
		DestroyMenuSafeHandle __result = new DestroyMenuSafeHandle((nint)CreatePopupMenu(), true);
		return __result;
	}

	/// <summary>
	/// A null hInst becomes a zero module handle, which makes the native call load from a file or
	/// the system and not from a module. The result is wrapped as owned; the reference on hInst is
	/// held only for the duration of the call.
	/// </summary>
	[SupportedOSPlatform("windows5.0")]
	internal static unsafe Microsoft.Win32.SafeHandles.SafeFileHandle LoadImage(SafeHandle? hInst, string name, GDI_IMAGE_TYPE type, int cx, int cy, IMAGE_FLAGS fuLoad)
	{
		bool __hInst_addref = false;
		try
		{
			fixed (char* pname = name)
			{
				HINSTANCE __hInst_native;
				if (hInst is not null)
				{
					hInst.DangerousAddRef(ref __hInst_addref);
					__hInst_native = (HINSTANCE)hInst.DangerousGetHandle();
				}
				else
				{
					__hInst_native = (HINSTANCE)new IntPtr(0);
				}

				Microsoft.Win32.SafeHandles.SafeFileHandle __result = new Microsoft.Win32.SafeHandles.SafeFileHandle((nint)LoadImage(__hInst_native, (PCWSTR)pname, type, cx, cy, fuLoad), true);
				return __result;
			}
		}
		finally
		{
			if (__hInst_addref)
			{
				hInst.DangerousRelease();
			}
		}
	}

	/// <summary>
	/// Same reference-counting pattern as LoadImage: a null module becomes 0, the caller's handle
	/// is kept alive until the call returns, and the icon comes back in an owning
	/// DestroyIconSafeHandle.
	/// </summary>
	[SupportedOSPlatform("windows5.0")]
	internal static unsafe DestroyIconSafeHandle LoadIcon(SafeHandle? hInstance, string lpIconName)
	{
		bool __hInstance_addref = false;
		try
		{
			fixed (char* plpIconName = lpIconName)
			{
				HINSTANCE __hInstance_native;
				if (hInstance is not null)
				{
					hInstance.DangerousAddRef(ref __hInstance_addref);
					__hInstance_native = (HINSTANCE)hInstance.DangerousGetHandle();
				}
				else
				{
					__hInstance_native = (HINSTANCE)new IntPtr(0);
				}

				DestroyIconSafeHandle __result = new DestroyIconSafeHandle((nint)LoadIcon(__hInstance_native, (PCWSTR)plpIconName), true);
				return __result;
			}
		}
		finally
		{
			if (__hInstance_addref)
			{
				hInstance.DangerousRelease();
			}
		}
	}

	/// <summary>
	/// Unlike the two loaders above, a null source handle throws ArgumentNullException instead of
	/// becoming zero. The copy is returned as owned, independent of the source.
	/// </summary>
	[SupportedOSPlatform("windows5.0")]
	internal static unsafe DestroyIconSafeHandle CopyIcon(SafeHandle? hIcon)
	{
		bool __hIcon_addref = false;
		try
		{
			HICON __hIcon_native;
			if (hIcon is not null)
			{
				hIcon.DangerousAddRef(ref __hIcon_addref);
				__hIcon_native = (HICON)hIcon.DangerousGetHandle();
			}
			else
			{
				throw new ArgumentNullException(nameof(hIcon));
			}

			DestroyIconSafeHandle __result = new DestroyIconSafeHandle((nint)CopyIcon(__hIcon_native), true);
			return __result;
		}
		finally
		{
			if (__hIcon_addref)
			{
				hIcon.DangerousRelease();
			}
		}
	}

	/// <summary>
	/// A null string pins to a null pointer, which the native call accepts because lpString is
	/// optional.
	/// </summary>
	[SupportedOSPlatform("windows5.0")]
	internal static unsafe BOOL SetWindowText(HWND hWnd, string? lpString)
	{
		fixed (char* plpString = lpString)
		{
			BOOL __result = SetWindowText(hWnd, (PCWSTR)plpString);
			return __result;
		}
	}

	/// <summary>
	/// Either name may be null; a null pointer tells the native search to match any class or any
	/// title for that criterion.
	/// </summary>
	[SupportedOSPlatform("windows5.0")]
	internal static unsafe HWND FindWindow(string? lpClassName, string? lpWindowName)
	{
		fixed (char* plpWindowName = lpWindowName)
		fixed (char* plpClassName = lpClassName)
		{
			HWND __result = FindWindow((PCWSTR)plpClassName, (PCWSTR)plpWindowName);
			return __result;
		}
	}

	/// <summary>
	/// Pins the caller's struct by reference; its cbSize field must be set to the struct size
	/// before the call or the native function fails.
	/// </summary>
	[SupportedOSPlatform("windows5.0")]
	internal static unsafe BOOL GetMonitorInfo(HMONITOR hMonitor, ref MONITORINFO lpmi)
	{
		fixed (MONITORINFO* plpmi = &lpmi)
		{
			BOOL __result = GetMonitorInfo(hMonitor, plpmi);
			return __result;
		}
	}

	/// <summary>
	/// A null device name pins to a null pointer, meaning the display device of the calling thread;
	/// the DEVMODEW's dmSize field must be set before the call.
	/// </summary>
	[SupportedOSPlatform("windows5.0")]
	internal static unsafe BOOL EnumDisplaySettings(string? lpszDeviceName, ENUM_DISPLAY_SETTINGS_MODE iModeNum, ref DEVMODEW lpDevMode)
	{
		fixed (DEVMODEW* plpDevMode = &lpDevMode)
		fixed (char* plpszDeviceName = lpszDeviceName)
		{
			BOOL __result = EnumDisplaySettings((PCWSTR)plpszDeviceName, iModeNum, plpDevMode);
			return __result;
		}
	}
}
