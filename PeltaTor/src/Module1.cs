/*
 * Supplies the static helper layer the rest of the program calls. It holds thin wrappers over C
 * runtime and Win32 functions, pointer-level string, vector and iterator operations on raw memory
 * layouts, helpers for a regex node builder and parser, and the start-up and tear-down plumbing
 * for a mixed managed and native module. Most container helpers treat an object's first 8 bytes as
 * its data pointer and step through elements by fixed byte strides (2, 4, 16, 24, 32, 48 or 56).
 * The sized Allocate overloads reject counts whose byte size would pass 64 bits, give null for
 * zero bytes, and send 4096 bytes or more to ehu and smaller requests to @new. Module load runs
 * through InitializeLanguageSupport, which stores a failure message in a GCHandle before each step
 * and counts loaded domains in cpe; OnDomainUnload and Cleanup lower that count and call ewm when
 * it reaches zero.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using std;

internal partial class Module1
{
	/// <summary>
	/// Holds the raw value of a GCHandle for the module lock object. GetLockObject turns it back
	/// into a GCHandle when it is non-null, and SetLockObject sets it to null before passing the
	/// new object to eux.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static void* lockHandle;

	/// <summary>
	/// Reference count for the lock. AddLockReference resets it to 0 when no lock object exists yet
	/// and then adds one; RemoveLockReference subtracts one and calls euz when the count reaches
	/// exactly 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int lockCount;

	/// <summary>
	/// End pointer of the per-domain exit list. _initatexit_app_domain sets it equal to the begin
	/// pointer, so the list starts out empty.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// Slot count of the per-domain exit list. It is set to 32 when a 256-byte block is allocated,
	/// which is 256 divided by 8-byte function-pointer slots.
	/// </summary>
	[FixedAddressValueType]
	internal static ulong __exit_list_size_app_domain;

	/// <summary>
	/// Start of the per-domain exit list, stored as the EncodePointer form of the AllocHGlobal
	/// block. It has to go through DecodePointer before it can be used as an address.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// Guard for OnDomainUnload. The first call swaps it atomically from 0 to 1, so the tear-down
	/// body runs at most once until ResetUninitialized sets it back to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int uninitialized;

	/// <summary>
	/// Progress markers for the native, per-process, vtable and per-appdomain start-up phases. Each
	/// has a Reset method below that returns it to NotStarted.
	/// </summary>
	[FixedAddressValueType]
	internal static b.Progress nativeProgress;

	[FixedAddressValueType]
	internal static b.Progress perProcessProgress;

	/// <summary>
	/// OnDomainUnload does no work while this is 0. ResetInitialized writes 0 back.
	/// </summary>
	[FixedAddressValueType]
	internal static int initialized;

	/// <summary>
	/// Cleared to false by ResetIsDefaultDomain.
	/// </summary>
	[FixedAddressValueType]
	internal static bool isDefaultDomain;

	[FixedAddressValueType]
	internal static b.Progress vtableProgress;

	[FixedAddressValueType]
	internal static b.Progress perAppDomainProgress;

	/// <summary>
	/// EncodePointer mixes a pointer with a process-specific value, and DecodePointer reverses
	/// that. The exit-list pointers are therefore stored in a form that is not a usable address
	/// until decoded.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* DecodePointer(void* _Ptr);

	[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
	[SuppressUnmanagedCodeSecurity]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	public unsafe static extern void* EncodePointer(void* _Ptr);

	/// <summary>
	/// Each Reset helper writes a starting value (0, false or NotStarted) into one field and does
	/// nothing else, so the helpers can be called in any order.
	/// </summary>
	internal static void ResetInitialized()
	{
		initialized = 0;
	}

	internal static void ResetUninitialized()
	{
		uninitialized = 0;
	}

	internal static void ResetIsDefaultDomain()
	{
		isDefaultDomain = false;
	}

	internal static void ResetVtableProgress()
	{
		vtableProgress = b.Progress.NotStarted;
	}

	internal static void ResetNativeProgress()
	{
		nativeProgress = b.Progress.NotStarted;
	}

	internal static void ResetPerAppDomainProgress()
	{
		perAppDomainProgress = b.Progress.NotStarted;
	}

	internal static void ResetPerProcessProgress()
	{
		perProcessProgress = b.Progress.NotStarted;
	}

	/// <summary>
	/// Placement form of new. No memory is allocated and the size and tag arguments are ignored;
	/// the caller-supplied address is returned so an object can be constructed there.
	/// </summary>
	internal unsafe static void* @new(ulong __unnamed000, void* _Where, k.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void* @new(ulong _Size, void* _Where)
	{
		return _Where;
	}

	/// <summary>
	/// Forwards to the CRT _time64, which returns seconds since 1970 UTC and also writes that value
	/// through _Time when the pointer is non-null.
	/// </summary>
	internal unsafe static long GetTime(long* _Time)
	{
		return _time64(_Time);
	}

	/// <summary>
	/// Forwards to _localtime64_s, which fills _Tm from *_Time and returns 0 on success or an error
	/// code.
	/// </summary>
	internal unsafe static int GetLocalTime(tm* _Tm, long* _Time)
	{
		return _localtime64_s(_Tm, _Time);
	}

	internal unsafe static char* wcsstr(char* _String, char* _SubStr)
	{
		return fpw(_String, _SubStr);
	}

	/// <summary>
	/// Marshalled as a one-byte bool for native callers; the value is constant.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool AlwaysFalse()
	{
		return false;
	}

	internal unsafe static void DestroyExceptionPtr(std.exception_ptr* self)
	{
		__ExceptionPtrDestroy(self);
	}

	internal unsafe static void* Allocate(ulong _Bytes)
	{
		return @new(_Bytes);
	}

	/// <summary>
	/// Container debug hooks with no bodies. Orphaning, swapping and adopting record nothing,
	/// GetContainer returns null, and the fake proxy's Init and Destroy only return or ignore self.
	/// </summary>
	internal unsafe static void OrphanAll(std._Container_base0* self)
	{
	}

	internal unsafe static void SwapProxy(std._Container_base0* self, std._Container_base0* A_0)
	{
	}

	internal unsafe static void AllocProxy(std._Container_base0* self, std._Fake_allocator* A_0)
	{
	}

	internal unsafe static void AdoptIterator(std._Iterator_base0* self, void* A_0)
	{
	}

	internal unsafe static std._Container_base0* GetContainer(std._Iterator_base0* self)
	{
		return null;
	}

	/// <summary>
	/// Copies only the first 8 bytes, the stored pointer, from _Right into self, and returns self
	/// so assignments can be chained.
	/// </summary>
	internal unsafe static std._Iterator_base12* AssignIterator(std._Iterator_base12* self, std._Iterator_base12* _Right)
	{
		*(long*)self = *(long*)_Right;
		return self;
	}

	internal unsafe static std._Fake_proxy_ptr_impl* Init(std._Fake_proxy_ptr_impl* self, std._Fake_allocator* A_0, std._Container_base0* A_1)
	{
		return self;
	}

	internal unsafe static void Destroy(std._Fake_proxy_ptr_impl* self)
	{
	}

	/// <summary>
	/// Locale-aware compare and transform over the half-open ranges [_First1,_Last1) and
	/// [_First2,_Last2). They forward to the CRT _Strcoll and _Strxfrm with the given collation
	/// vector.
	/// </summary>
	internal unsafe static int CollateCompare(sbyte* _First1, sbyte* _Last1, sbyte* _First2, sbyte* _Last2, _Collvec* _Vector)
	{
		return _Strcoll(_First1, _Last1, _First2, _Last2, _Vector);
	}

	internal unsafe static ulong CollateTransform(sbyte* _First1, sbyte* _Last1, sbyte* _First2, sbyte* _Last2, _Collvec* _Vector)
	{
		return _Strxfrm(_First1, _Last1, _First2, _Last2, _Vector);
	}

	/// <summary>
	/// Thin wrappers over the wide-character Win32 calls, each returning the API result unchanged.
	/// Callers must test the result themselves, for example 0 from GetEnvironmentVariableW for a
	/// missing variable, or a value larger than nSize when the buffer is too small.
	/// </summary>
	internal unsafe static uint GetEnvironmentVariable(char* lpName, char* lpBuffer, uint nSize)
	{
		return GetEnvironmentVariableW(lpName, lpBuffer, nSize);
	}

	internal unsafe static int SetEnvironmentVariable(char* lpName, char* lpValue)
	{
		return SetEnvironmentVariableW(lpName, lpValue);
	}

	internal unsafe static uint GetPrivateProfileString(char* lpAppName, char* lpKeyName, char* lpDefault, char* lpReturnedString, uint nSize, char* lpFileName)
	{
		return GetPrivateProfileStringW(lpAppName, lpKeyName, lpDefault, lpReturnedString, nSize, lpFileName);
	}

	/// <summary>
	/// DeleteFileW returns nonzero on success and 0 on failure; the value is passed straight
	/// through.
	/// </summary>
	internal unsafe static int DeleteFile(char* lpFileName)
	{
		return DeleteFileW(lpFileName);
	}

	/// <summary>
	/// Assignment for an element type with no state to copy, so self is returned untouched.
	/// </summary>
	[SpecialName]
	internal unsafe static std.fk* Assign(std.fk* self, std.fk* A_0)
	{
		return self;
	}

	/// <summary>
	/// Flag operators on the regex option and match-flag enums. The pointer forms further down
	/// update the value in place through an int view and return the same pointer so calls can be
	/// chained.
	/// </summary>
	internal static std.regex_constants.syntax_option_type BitAnd(std.regex_constants.syntax_option_type _Left, std.regex_constants.syntax_option_type _Right)
	{
		return _Left & _Right;
	}

	internal static std.regex_constants.syntax_option_type BitOr(std.regex_constants.syntax_option_type _Left, std.regex_constants.syntax_option_type _Right)
	{
		return _Left | _Right;
	}

	internal static std.regex_constants.match_flag_type BitAnd(std.regex_constants.match_flag_type _Left, std.regex_constants.match_flag_type _Right)
	{
		return _Left & _Right;
	}

	internal static std.regex_constants.match_flag_type BitOr(std.regex_constants.match_flag_type _Left, std.regex_constants.match_flag_type _Right)
	{
		return _Left | _Right;
	}

	internal unsafe static std.regex_constants.match_flag_type* BitAndAssign(std.regex_constants.match_flag_type* _Left, std.regex_constants.match_flag_type _Right)
	{
		*(int*)_Left &= (int)_Right;
		return _Left;
	}

	internal unsafe static std.regex_constants.match_flag_type* BitOrAssign(std.regex_constants.match_flag_type* _Left, std.regex_constants.match_flag_type _Right)
	{
		*(int*)_Left |= (int)_Right;
		return _Left;
	}

	/// <summary>
	/// Complements every bit, including bits that belong to no defined flag.
	/// </summary>
	internal static std.regex_constants.match_flag_type BitNot(std.regex_constants.match_flag_type _Left)
	{
		return ~_Left;
	}

	/// <summary>
	/// Converts one ASCII character to its digit value in the given base, or returns -1 when it is
	/// not a valid digit. Base 8 accepts only '0'-'7'; every other base accepts '0'-'9', and base
	/// 16 also accepts 'a'-'f' and 'A'-'F'. For example, 'c' (99) in base 16 gives 99-87 = 12, '8'
	/// in base 8 gives -1, and 'a' in base 10 gives -1.
	/// </summary>
	internal unsafe static int DigitValue(std.fl* self, sbyte _Ch, int _Base)
	{
		if (_Base != 8)
		{
			if (_Ch >= 48 && _Ch <= 57)
			{
				return _Ch - 48;
			}
			if (_Base != 16)
			{
				return -1;
			}
			// Subtracting first and then casting to byte lets one unsigned test cover the range.
			// Any _Ch below 97 wraps to a large value, so only 97..102 pass.
			if ((byte)(_Ch - 97) <= 5)
			{
				return _Ch - 87;
			}
			if ((byte)(_Ch - 65) <= 5)
			{
				return _Ch - 55;
			}
			return -1;
		}
		// The same wrap trick for octal: only 48..55 ('0'..'7') give a difference of 7 or less.
		if ((byte)(_Ch - 48) <= 7)
		{
			return _Ch - 48;
		}
		return -1;
	}

	internal static byte MaxUnsignedChar()
	{
		return byte.MaxValue;
	}

	internal static std._Node_flags BitAnd(std._Node_flags _Left, std._Node_flags _Right)
	{
		return _Left & _Right;
	}

	internal static std._Node_flags BitOr(std._Node_flags _Left, std._Node_flags _Right)
	{
		return _Left | _Right;
	}

	/// <summary>
	/// XOR toggles flags: a flag set in _Right is flipped in the result and all other bits are
	/// kept.
	/// </summary>
	internal static std._Node_flags BitXor(std._Node_flags _Left, std._Node_flags _Right)
	{
		return _Left ^ _Right;
	}

	internal unsafe static std._Node_flags* BitOrAssign(std._Node_flags* _Left, std._Node_flags _Right)
	{
		*(int*)_Left |= (int)_Right;
		return _Left;
	}

	/// <summary>
	/// In-place toggle through an int view of the flags field; self is returned for chaining.
	/// </summary>
	internal unsafe static std._Node_flags* BitXorAssign(std._Node_flags* _Left, std._Node_flags _Right)
	{
		*(int*)_Left ^= (int)_Right;
		return _Left;
	}

	/// <summary>
	/// The string is passed through cwy and then cwx, and cwx's result is returned as is; the
	/// narrow overload below follows the same path.
	/// </summary>
	internal unsafe static std.dc* ConvertString(std.dc* s)
	{
		return cwx(cwy(s));
	}

	internal unsafe static std.ey* ConvertString(std.ey* s)
	{
		return cwx(cwy(s));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool AlwaysTrue()
	{
		return true;
	}

	/// <summary>
	/// Splits a byte into two lowercase hex characters: hex1 gets the high nibble and hex2 the low
	/// nibble. Each nibble is then offset by 48 ('0') for 0-9, or by 87 so that 10 becomes 'a'. For
	/// example, 0xAB (171) gives nibbles 10 and 11, stored as 97 'a' and 98 'b'.
	/// </summary>
	internal unsafe static void ByteToHex(utils.general.ag.__l2.fo* self, byte value, byte* hex1, byte* hex2)
	{
		*(sbyte*)hex1 = (sbyte)(value >> 4);
		*(sbyte*)hex2 = (sbyte)(value % 16);
		// The nibble is read back as an unsigned byte before the offset is chosen. Nibbles only
		// span 0..15, so the single > 9 test picks between digit and letter.
		byte digit = *hex1;
		int offset;
		if (digit > 9)
		{
			offset = 87;
		}
		else
		{
			offset = 48;
		}
		*(sbyte*)hex1 = (sbyte)(digit + offset);
		digit = *hex2;
		if (digit > 9)
		{
			offset = 87;
		}
		else
		{
			offset = 48;
		}
		*(sbyte*)hex2 = (sbyte)(digit + offset);
	}

	/// <summary>
	/// Maps a character to a digit value. Uppercase letters give x-55 ('A' gives 10), lowercase
	/// letters give x-87 ('a' gives 10), and digits give x-48. The letter tests span all 26
	/// letters, so 'Z' gives 35, and any other byte gives 0, the same as '0'.
	/// </summary>
	internal unsafe static byte HexCharToValue(utils.general.af.__l2.fp* self, byte x)
	{
		byte result = 0;
		if ((byte)(x - 65) <= 25u)
		{
			result = (byte)(x - 55);
		}
		else if ((byte)(x - 97) <= 25u)
		{
			result = (byte)(x - 87);
		}
		else if ((byte)(x - 48) <= 9u)
		{
			result = (byte)(x - 48);
		}
		return result;
	}

	/// <summary>
	/// Digits '0'-'9' give 0-9, and every other character is handled as a lowercase hex letter by
	/// subtracting 87 ('a' gives 10, 'f' gives 15). The input is therefore expected to be a digit
	/// or a letter from a to f.
	/// </summary>
	internal unsafe static int HexCharToInt(utils.general.ae.__l2.fq* self, sbyte value)
	{
		if ((byte)(value - 48) <= 9u)
		{
			return value - 48;
		}
		return value - 87;
	}

	/// <summary>
	/// Accepts exactly 1 through 14 with one unsigned test. Channel 0 wraps to uint.MaxValue and
	/// fails, 14 gives 13 and passes, and 15 gives 14 and fails.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsValidChannel(uint channel)
	{
		return channel - 1u <= 13u;
	}

	/// <summary>
	/// Any path whose attributes can be read counts as existing. GetFileAttributesW returns
	/// INVALID_FILE_ATTRIBUTES (all bits set) when the path is missing or cannot be queried, and
	/// that result is reported as false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool PathExists(std.dc* path)
	{
		return GetFileAttributesW(djd((std.iw*)path)) != uint.MaxValue;
	}

	/// <summary>
	/// Tests bit 4 (0x10, FILE_ATTRIBUTE_DIRECTORY) of the attributes. A failed lookup returns
	/// false before the bit test, because the all-ones failure value would otherwise read as a
	/// directory.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsDirectory(std.dc* path)
	{
		uint attributes = GetFileAttributesW(djd((std.iw*)path));
		if (attributes != uint.MaxValue)
		{
			return ((attributes >> 4) & 1u) != 0;
		}
		return false;
	}

	/// <summary>
	/// Duration constructors store the count in the object's first 8 bytes, which is where Count
	/// reads it back.
	/// </summary>
	internal unsafe static std.chrono.fs* Init(std.chrono.fs* self, long* _Val)
	{
		*(long*)self = *_Val;
		return self;
	}

	/// <summary>
	/// Converts an fs count to an ft count by integer division by 10,000,000, which truncates
	/// toward zero. For example, 25,000,000 becomes 2 and -15,000,000 becomes -1.
	/// </summary>
	internal unsafe static std.chrono.ft* ToSeconds(std.chrono.ft* self, std.chrono.fs* _Dur)
	{
		*(long*)self = *(long*)_Dur / 10000000;
		return self;
	}

	internal unsafe static std.chrono.ft* Init(std.chrono.ft* self, long* _Val)
	{
		*(long*)self = *_Val;
		return self;
	}

	/// <summary>
	/// These range checks have empty bodies, so any pair of pointers is accepted without
	/// validation.
	/// </summary>
	internal unsafe static void VerifyRange(sbyte** _First, sbyte** _Last)
	{
	}

	internal unsafe static void VerifyRange(char** _First, char** _Last)
	{
	}

	internal unsafe static void VerifyCopyRange(sbyte** _First, sbyte** _Last)
	{
	}

	/// <summary>
	/// Integer division by 10,000, truncating: 25,000 becomes 2 and 9,999 becomes 0.
	/// </summary>
	internal unsafe static std.chrono.fz* ToMilliseconds(std.chrono.fz* self, std.chrono.fs* _Dur)
	{
		*(long*)self = *(long*)_Dur / 10000;
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool EqualsCString(std.dc* _Left, char* _Right)
	{
		return djp(_Left, _Right);
	}

	/// <summary>
	/// Iterators here are a single pointer in the first 8 bytes, so unwrapping just reads that
	/// pointer back.
	/// </summary>
	internal unsafe static std.ey* UnwrapIterator(std.cg* _It)
	{
		return *(std.ey**)_It;
	}

	internal unsafe static std.dc* UnwrapIterator(std.ch* _It)
	{
		return *(std.dc**)_It;
	}

	internal unsafe static sbyte* UnwrapIterator(std.cs* _It)
	{
		return *(sbyte**)_It;
	}

	/// <summary>
	/// Subtracts the two stored addresses as raw integers, giving a byte count; for sbyte elements
	/// that is also the element count.
	/// </summary>
	internal unsafe static long Distance(sbyte** _First, sbyte** _Last)
	{
		return *(long*)_Last - *(long*)_First;
	}

	/// <summary>
	/// The offset argument is not used; the current pointer is returned as is.
	/// </summary>
	internal unsafe static sbyte* UnwrapIterator(std.cs* _It, long _Off)
	{
		return *(sbyte**)_It;
	}

	internal unsafe static void Append(std.fn* self, a.gk* value)
	{
		dfa(self, value);
	}

	/// <summary>
	/// Returns a pointer to the smaller value. On a tie the test _Right &gt;= _Left holds, so _Left
	/// is returned.
	/// </summary>
	internal unsafe static ulong* MinRef(ulong* _Left, ulong* _Right)
	{
		if (*_Right >= *_Left)
		{
			return _Left;
		}
		return _Right;
	}

	internal unsafe static sbyte* UnwrapIterator(std.cv* _It)
	{
		return *(sbyte**)_It;
	}

	internal unsafe static char* UnwrapIterator(std.cy* _It)
	{
		return *(char**)_It;
	}

	/// <summary>
	/// The container's first 8 bytes, read as a long, are passed to dfm as the insertion position
	/// along with the new entry; AddFolder does the same through dfo.
	/// </summary>
	internal unsafe static void AddFile(std.gn* self, FileUtils.EnumFileInfo* file)
	{
		dfm(self, *(long*)self, file);
	}

	internal unsafe static void AddFolder(std.go* self, FileUtils.EnumFolderInfo* folder)
	{
		dfo(self, *(long*)self, folder);
	}

	/// <summary>
	/// Indexes from the data pointer stored in the first 8 bytes, with no bounds check.
	/// </summary>
	internal unsafe static byte* ByteAt(std.gp* self, ulong _Pos)
	{
		return *(byte**)self + _Pos;
	}

	internal unsafe static void Tidy(std.gp* self)
	{
		dib(self);
	}

	internal unsafe static std.gq* SelectOnCopy(std.gq* self)
	{
		return self;
	}

	/// <summary>
	/// Iterator over 32-byte elements. Equality compares only the stored addresses, and Increment
	/// below moves exactly one element, 32 bytes.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NotEqual(std.gr* self, std.gr* _Right)
	{
		return *(long*)self != *(long*)_Right;
	}

	internal unsafe static std.gr* Increment(std.gr* self)
	{
		*(long*)self = *(long*)self + 32;
		return self;
	}

	internal unsafe static std.dc* Dereference(std.gr* self)
	{
		return *(std.dc**)self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NotEqual(std.gs* self, std.gs* _Right)
	{
		return *(long*)self != *(long*)_Right;
	}

	internal unsafe static std.gs* Increment(std.gs* self)
	{
		*(long*)self = *(long*)self + 32;
		return self;
	}

	internal unsafe static std.ey* Dereference(std.gs* self)
	{
		return *(std.ey**)self;
	}

	/// <summary>
	/// Pointer arithmetic on char scales _Pos by 2 bytes, so position 3 lies 6 bytes past the data
	/// pointer.
	/// </summary>
	internal unsafe static char* CharAt(std.gt* self, ulong _Pos)
	{
		return *(char**)self + _Pos;
	}

	internal unsafe static char* Data(std.gt* self)
	{
		return *(char**)self;
	}

	internal unsafe static void Tidy(std.gt* self)
	{
		dik(self);
	}

	internal unsafe static sbyte* CharAt(std.gv* self, ulong _Pos)
	{
		return *(sbyte**)self + _Pos;
	}

	/// <summary>
	/// Begin copies the container's first pointer into the caller-supplied result and returns it.
	/// The first 8 bytes of these containers therefore mark the start of their storage.
	/// </summary>
	internal unsafe static std.cv* Begin(std.gv* self, std.cv* result)
	{
		*(long*)result = *(long*)self;
		return result;
	}

	internal unsafe static void PushBack(std.gv* self, sbyte* _Val)
	{
		dfy(self, _Val);
	}

	internal unsafe static void EmplaceBack(std.gv* self, sbyte* _Val)
	{
		dfz(self, _Val);
	}

	internal unsafe static void Tidy(std.gv* self)
	{
		dio(self);
	}

	internal unsafe static std.gr* Begin(std.fn* self, std.gr* result)
	{
		*(long*)result = *(long*)self;
		return result;
	}

	internal unsafe static std.ch* Begin(std.fn* self, std.ch* result)
	{
		*(long*)result = *(long*)self;
		return result;
	}

	internal unsafe static void PushBack(std.fn* self, std.dc* _Val)
	{
		dgf(self, _Val);
	}

	internal unsafe static void EmplaceBack(std.fn* self, std.dc* _Val)
	{
		dgg(self, _Val);
	}

	internal unsafe static void Tidy(std.fn* self)
	{
		diu(self);
	}

	/// <summary>
	/// Element _Pos lies _Pos*32 bytes past the start, so position 2 is at byte 64.
	/// </summary>
	internal unsafe static std.ey* ElementAt(std.fm* self, ulong _Pos)
	{
		return (std.ey*)(*(byte**)self + _Pos * 32);
	}

	internal unsafe static std.gs* Begin(std.fm* self, std.gs* result)
	{
		*(long*)result = *(long*)self;
		return result;
	}

	internal unsafe static std.cg* Begin(std.fm* self, std.cg* result)
	{
		*(long*)result = *(long*)self;
		return result;
	}

	internal unsafe static void PushBack(std.fm* self, std.ey* _Val)
	{
		dgn(self, _Val);
	}

	internal unsafe static void EmplaceBack(std.fm* self, std.ey* _Val)
	{
		dgo(self, _Val);
	}

	internal unsafe static void Tidy(std.fm* self)
	{
		diw(self);
	}

	/// <summary>
	/// Views the string as std.iw and returns djd's character pointer. PathExists and IsDirectory
	/// pass the same pointer to Win32.
	/// </summary>
	internal unsafe static char* CStr(std.dc* self)
	{
		return djd((std.iw*)self);
	}

	internal unsafe static std.cy* Begin(std.dc* self, std.cy* result)
	{
		*(char**)result = fqj((std.iw*)self);
		return result;
	}

	/// <summary>
	/// Appends through djs and returns self so appends can be chained.
	/// </summary>
	internal unsafe static std.dc* AppendChar(std.dc* self, [MarshalAs(UnmanagedType.U2)] char _Ch)
	{
		djs(self, _Ch);
		return self;
	}

	/// <summary>
	/// If self and _Right are the same object, nothing is done. Otherwise djn runs on self first,
	/// and then djy brings _Right's content into it, in that order.
	/// </summary>
	internal unsafe static std.dc* MoveAssign(std.dc* self, std.dc* _Right)
	{
		if (self == _Right)
		{
			return self;
		}
		djn(self);
		djy(self, _Right);
		return self;
	}

	internal unsafe static sbyte* CStr(std.ey* self)
	{
		return djk((std.ir*)self);
	}

	internal unsafe static std.cs* Begin(std.ey* self, std.cs* result)
	{
		*(sbyte**)result = fqk((std.ir*)self);
		return result;
	}

	internal unsafe static std.ey* AppendChar(std.ey* self, sbyte _Ch)
	{
		dkf(self, _Ch);
		return self;
	}

	/// <summary>
	/// Same rule as the wide form: the identity check returns early, and otherwise dkb runs on self
	/// before dkm.
	/// </summary>
	internal unsafe static std.ey* MoveAssign(std.ey* self, std.ey* _Right)
	{
		if (self == _Right)
		{
			return self;
		}
		dkb(self);
		dkm(self, _Right);
		return self;
	}

	internal unsafe static std.gu* SelectOnCopy(std.gu* self)
	{
		return self;
	}

	internal unsafe static std.gl* SelectOnCopy(std.gl* self)
	{
		return self;
	}

	/// <summary>
	/// Duration counts are a single long at offset 0.
	/// </summary>
	internal unsafe static long Count(std.chrono.ft* self)
	{
		return *(long*)self;
	}

	internal unsafe static long Count(std.chrono.fz* self)
	{
		return *(long*)self;
	}

	internal unsafe static void DestroyVal(std.im* self)
	{
	}

	/// <summary>
	/// The container argument is not used; only the element pointer is stored.
	/// </summary>
	internal unsafe static std.cv* InitIterator(std.cv* self, sbyte* A_0, std._Container_base0* A_1)
	{
		*(sbyte**)self = A_0;
		return self;
	}

	internal unsafe static std.ch* InitIterator(std.ch* self, std.dc* A_0, std._Container_base0* A_1)
	{
		*(std.dc**)self = A_0;
		return self;
	}

	internal unsafe static std.cg* InitIterator(std.cg* self, std.ey* A_0, std._Container_base0* A_1)
	{
		*(std.ey**)self = A_0;
		return self;
	}

	internal unsafe static std.cy* InitIterator(std.cy* self, char* A_0, std._Container_base0* A_1)
	{
		*(char**)self = A_0;
		return self;
	}

	internal unsafe static void DestroyVal(std.iq* self)
	{
	}

	internal unsafe static std.cs* InitIterator(std.cs* self, sbyte* A_0, std._Container_base0* A_1)
	{
		*(sbyte**)self = A_0;
		return self;
	}

	internal unsafe static void DestroyVal(std.ir* self)
	{
	}

	internal unsafe static void DestroyVal(std.iw* self)
	{
	}

	/// <summary>
	/// Stores the facet pointer. Release later hands it back and nulls the guard.
	/// </summary>
	internal unsafe static std.ix* InitFacetGuard(std.ix* self, std._Facet_base* _Ptr)
	{
		*(std._Facet_base**)self = _Ptr;
		return self;
	}

	internal unsafe static sbyte* UnfancyPointer(sbyte** _It)
	{
		return *_It;
	}

	internal unsafe static char* UnfancyPointer(char** _It)
	{
		return *_It;
	}

	internal unsafe static std.chrono.fz* Init(std.chrono.fz* self, long* _Val)
	{
		*(long*)self = *_Val;
		return self;
	}

	internal static ulong ToLength(ulong _Len)
	{
		return _Len;
	}

	internal unsafe static std.dc* Forward(std.dc* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void VerifyRange(std.cg* _First, std.cg* _Last)
	{
	}

	/// <summary>
	/// The swap is skipped when both pointers name the same object; otherwise dyz exchanges the
	/// contents.
	/// </summary>
	internal unsafe static void Swap(std.ey* _Left, std.ey* _Right)
	{
		if (_Left != _Right)
		{
			dyz(_Left, _Right);
		}
	}

	internal unsafe static void VerifyRange(std.ch* _First, std.ch* _Last)
	{
	}

	internal unsafe static void Swap(std.dc* _Left, std.dc* _Right)
	{
		if (_Left != _Right)
		{
			dyy(_Left, _Right);
		}
	}

	/// <summary>
	/// Wraps the inner iterator by copying its stored pointer.
	/// </summary>
	internal unsafe static std.iy* FromIterator(std.iy* self, std.ci* _It)
	{
		*(long*)self = *(long*)_It;
		return self;
	}

	/// <summary>
	/// Computes _First minus _Last in bytes and halves it to count 2-byte chars; the operands run
	/// in the opposite order from DistanceTo. For example, addresses 1010 and 1000 give
	/// (1010-1000)&gt;&gt;1 = 5.
	/// </summary>
	internal unsafe static long Difference(std.iy* _First, std.iy* _Last)
	{
		return (*(long*)_First - *(long*)_Last) >> 1;
	}

	/// <summary>
	/// The offset is checked only for long.MinValue, which stops the process through
	/// _invoke_watson. Any other offset leaves the copied pointer unchanged.
	/// </summary>
	internal unsafe static std.iy* FromIterator(std.iy* self, std.ci* _It, long _Off)
	{
		if (_Off == long.MinValue)
		{
			_invoke_watson(null, null, null, 0u, 0uL);
		}
		*(long*)self = *(long*)_It;
		return self;
	}

	internal unsafe static std.iz* FromIterator(std.iz* self, std.cj* _It)
	{
		*(long*)self = *(long*)_It;
		return self;
	}

	/// <summary>
	/// For 1-byte elements the byte difference is already the element count, so there is no shift.
	/// </summary>
	internal unsafe static long Difference(std.iz* _First, std.iz* _Last)
	{
		return *(long*)_First - *(long*)_Last;
	}

	internal unsafe static std.iz* FromIterator(std.iz* self, std.cj* _It, long _Off)
	{
		if (_Off == long.MinValue)
		{
			_invoke_watson(null, null, null, 0u, 0uL);
		}
		*(long*)self = *(long*)_It;
		return self;
	}

	internal unsafe static void VerifyRange(std.cs* _First, std.cs* _Last)
	{
	}

	/// <summary>
	/// Writes the raw pointer back into the iterator, overwriting its position.
	/// </summary>
	internal unsafe static void Seek(std.cs* _It, sbyte** _UIt)
	{
		*(long*)_It = *(long*)_UIt;
	}

	internal unsafe static a.gk* Forward(a.gk* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void VerifyRange(std.cv* _First, std.cv* _Last)
	{
	}

	internal unsafe static void VerifyRange(std.cy* _First, std.cy* _Last)
	{
	}

	internal unsafe static std.ey* Forward(std.ey* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// An inserter just remembers the target string at offset 0. Insert and InsertValue later
	/// append through dkf on that string.
	/// </summary>
	internal unsafe static std.df* InitInserter(std.df* self, std.ey* _Cont)
	{
		*(std.ey**)self = _Cont;
		return self;
	}

	internal unsafe static std.df* Forward(std.df* _It)
	{
		return _It;
	}

	internal unsafe static sbyte* UnwrapIterator(std.de* _It)
	{
		return *(sbyte**)_It;
	}

	internal unsafe static FileUtils.EnumFileInfo* Forward(FileUtils.EnumFileInfo* _Arg)
	{
		return _Arg;
	}

	internal unsafe static FileUtils.EnumFolderInfo* Forward(FileUtils.EnumFolderInfo* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// The Forward, ForwardArg, MoveArg, Move, Launder, Unfancy and AddressOf overloads throughout
	/// this class return their argument unchanged.
	/// </summary>
	internal unsafe static char* Forward(char* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static std.jf* Forward(std.jf* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Destroying a range of these element types does no work.
	/// </summary>
	internal unsafe static void DestroyRange(sbyte* _First, sbyte* _Last, std.gl* _Al)
	{
	}

	internal unsafe static sbyte* Forward(sbyte* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.jh* Forward(std.jh* _Val)
	{
		return _Val;
	}

	internal unsafe static std.jh* ForwardArg(std.jh* _Val)
	{
		return _Val;
	}

	internal unsafe static std.ji* Forward(std.ji* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Stores the pointer read from _New_val into *_Val and returns the previous value, so the
	/// caller receives the old pointer.
	/// </summary>
	internal unsafe static std.dc* Exchange(std.dc** _Val, void** _New_val)
	{
		std.dc* old = *_Val;
		*(void**)_Val = *_New_val;
		return old;
	}

	internal unsafe static std.jk* Forward(std.jk* _Val)
	{
		return _Val;
	}

	internal unsafe static std.jk* ForwardArg(std.jk* _Val)
	{
		return _Val;
	}

	internal unsafe static std.jl* Forward(std.jl* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.ey* Exchange(std.ey** _Val, void** _New_val)
	{
		std.ey* old = *_Val;
		*(void**)_Val = *_New_val;
		return old;
	}

	internal unsafe static char* AddressOf(char* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static std.iw* Forward(std.iw* _Val)
	{
		return _Val;
	}

	internal unsafe static std.dc* AddressOf(std.dc* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Allocators here carry no state. Swapping, moving and copying them does nothing, and
	/// AllocatorsEqual returns true.
	/// </summary>
	internal unsafe static void SwapAllocators(std.gu* _Left, std.gu* _Right)
	{
	}

	internal unsafe static std.gu* Forward(std.gu* _Arg)
	{
		return _Arg;
	}

	internal unsafe static sbyte* AddressOf(sbyte* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static std.ir* Forward(std.ir* _Val)
	{
		return _Val;
	}

	internal unsafe static std.ey* AddressOf(std.ey* _Val)
	{
		return _Val;
	}

	internal unsafe static void SwapAllocators(std.gl* _Left, std.gl* _Right)
	{
	}

	internal unsafe static std.ey* ForwardArg(std.ey* _Val)
	{
		return _Val;
	}

	internal unsafe static void MoveAllocators(std.gl* _Left, std.gl* _Right)
	{
	}

	internal unsafe static std.gl* Forward(std.gl* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Returns the held facet and nulls the guard, so the guard no longer refers to the facet.
	/// </summary>
	internal unsafe static std._Facet_base* Release(std.ix* self)
	{
		std._Facet_base* facet = *(std._Facet_base**)self;
		*(void**)self = null;
		return facet;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool Equal(std.gr* self, std.gr* _Right)
	{
		return *(long*)self == *(long*)_Right;
	}

	/// <summary>
	/// Moves back _Off elements of 32 bytes each: _Off = 2 subtracts 64 bytes, and a negative _Off
	/// moves forward.
	/// </summary>
	internal unsafe static std.gr* Retreat(std.gr* self, long _Off)
	{
		*(long*)self = *(long*)self + _Off * -32;
		return self;
	}

	internal unsafe static std.gr* InitIterator(std.gr* self, std.dc* _Parg, std._Container_base0* _Pvector)
	{
		*(std.dc**)self = _Parg;
		return self;
	}

	internal unsafe static std.dc* Dereference(std.ch* self)
	{
		return *(std.dc**)self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool Equal(std.gs* self, std.gs* _Right)
	{
		return *(long*)self == *(long*)_Right;
	}

	internal unsafe static std.gs* Retreat(std.gs* self, long _Off)
	{
		*(long*)self = *(long*)self + _Off * -32;
		return self;
	}

	internal unsafe static std.gs* InitIterator(std.gs* self, std.ey* _Parg, std._Container_base0* _Pvector)
	{
		*(std.ey**)self = _Parg;
		return self;
	}

	internal unsafe static std.ey* Dereference(std.cg* self)
	{
		return *(std.ey**)self;
	}

	internal unsafe static std.jp* InitIterator(std.jp* self, sbyte* _Parg, std._Container_base0* _Pvector)
	{
		*(sbyte**)self = _Parg;
		return self;
	}

	internal unsafe static sbyte* Dereference(std.cv* self)
	{
		return *(sbyte**)self;
	}

	/// <summary>
	/// Allocators are stateless, so a container's allocator is reached by reinterpreting the
	/// container's own address.
	/// </summary>
	internal unsafe static std.gl* GetAllocator(std.gv* self)
	{
		return (std.gl*)self;
	}

	internal unsafe static std.ji* GetAllocator(std.fn* self)
	{
		return (std.ji*)self;
	}

	internal unsafe static std.jl* GetAllocator(std.fm* self)
	{
		return (std.jl*)self;
	}

	internal unsafe static void DestroyBuffer(std.iw._Bxty* self)
	{
	}

	internal unsafe static std.dk* InitIterator(std.dk* self, char* _Parg, std._Container_base0* _Pstring)
	{
		*(char**)self = _Parg;
		return self;
	}

	internal unsafe static char* Dereference(std.cy* self)
	{
		return *(char**)self;
	}

	/// <summary>
	/// Moves by _Off wide characters of 2 bytes each, so _Off = 3 adds 6 bytes.
	/// </summary>
	internal unsafe static std.cy* Advance(std.cy* self, long _Off)
	{
		*(long*)self = *(long*)self + _Off * 2;
		return self;
	}

	internal unsafe static std.gu* InitAllocator(std.gu* self, std.gu* _Al)
	{
		return self;
	}

	internal unsafe static void DestroyBuffer(std.ir._Bxty* self)
	{
	}

	internal unsafe static void VerifyOffset(std.de* self, long _Off)
	{
	}

	internal unsafe static std.de* InitIterator(std.de* self, sbyte* _Parg, std._Container_base0* _Pstring)
	{
		*(sbyte**)self = _Parg;
		return self;
	}

	internal unsafe static sbyte* Dereference(std.cs* self)
	{
		return *(sbyte**)self;
	}

	internal unsafe static std.gl* InitAllocator(std.gl* self, std.gl* _Al)
	{
		return self;
	}

	internal unsafe static std.gu* GetAllocator(std.dc* self)
	{
		return (std.gu*)self;
	}

	internal unsafe static std.gu* GetAllocatorRef(std.dc* self)
	{
		return (std.gu*)self;
	}

	/// <summary>
	/// Largest wide-string length reported: one less than long.MaxValue.
	/// </summary>
	internal unsafe static ulong MaxSize(std.dc* self)
	{
		return 9223372036854775806uL;
	}

	/// <summary>
	/// Ties return _Left, matching MinRef.
	/// </summary>
	internal unsafe static ulong* MaxRef(ulong* _Left, ulong* _Right)
	{
		if (*_Left >= *_Right)
		{
			return _Left;
		}
		return _Right;
	}

	internal unsafe static std.dk* Begin(std.dc* self, std.dk* result)
	{
		*(char**)result = djd((std.iw*)self);
		return result;
	}

	internal unsafe static std.gl* GetAllocator(std.ey* self)
	{
		return (std.gl*)self;
	}

	internal unsafe static std.gl* GetAllocatorRef(std.ey* self)
	{
		return (std.gl*)self;
	}

	/// <summary>
	/// Largest narrow-string length reported: long.MaxValue.
	/// </summary>
	internal unsafe static ulong MaxSize(std.ey* self)
	{
		return 9223372036854775807uL;
	}

	internal unsafe static sbyte* Data(std.ey* self)
	{
		return djk((std.ir*)self);
	}

	internal unsafe static std.de* Begin(std.ey* self, std.de* result)
	{
		*(sbyte**)result = djk((std.ir*)self);
		return result;
	}

	internal unsafe static void AssignChar(sbyte* _Left, sbyte* _Right)
	{
		*_Left = *_Right;
	}

	internal unsafe static long Count(std.chrono.fs* self)
	{
		return *(long*)self;
	}

	[SpecialName]
	internal unsafe static std.gl* Assign(std.gl* self, std.gl* A_0)
	{
		return self;
	}

	[SpecialName]
	internal unsafe static std.gq* Assign(std.gq* self, std.gq* A_0)
	{
		return self;
	}

	[SpecialName]
	internal unsafe static std.gu* Assign(std.gu* self, std.gu* A_0)
	{
		return self;
	}

	[SpecialName]
	internal unsafe static std.ji* Assign(std.ji* self, std.ji* A_0)
	{
		return self;
	}

	[SpecialName]
	internal unsafe static std.jl* Assign(std.jl* self, std.jl* A_0)
	{
		return self;
	}

	/// <summary>
	/// Stores the facet pointer read from value in the first 8 bytes; the tag argument only selects
	/// this overload.
	/// </summary>
	internal unsafe static std.ke* Init(std.ke* self, std._Zero_then_variadic_args_t __unnamed000, std._Facet_base** value)
	{
		*(long*)self = *(long*)value;
		return self;
	}

	internal unsafe static void VerifyRange(std.ci* _First, std.ci* _Last)
	{
	}

	internal unsafe static std.iy* GetBase(std.ci* self, std.iy* result)
	{
		*(long*)result = *(long*)self;
		return result;
	}

	/// <summary>
	/// Counts chars from _Left to _Right as the byte difference halved, so addresses 1000 to 1010
	/// give 5.
	/// </summary>
	internal unsafe static long DistanceTo(std.iy* _Left, std.iy* _Right)
	{
		return (*(long*)_Right - *(long*)_Left) >> 1;
	}

	/// <summary>
	/// Only long.MinValue is rejected, by stopping through _invoke_watson; every other offset
	/// passes.
	/// </summary>
	internal unsafe static void VerifyOffset(std.ci* self, long _Off)
	{
		if (_Off == long.MinValue)
		{
			_invoke_watson(null, null, null, 0u, 0uL);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NotEqual(std.iy* _Left, std.iy* _Right)
	{
		return *(long*)_Left != *(long*)_Right;
	}

	/// <summary>
	/// Compares the two 16-bit code units; the traits argument is not used.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool Equal(std.dd* self, char* _Left, char* _Right)
	{
		return *(ushort*)_Left == *(ushort*)_Right;
	}

	internal unsafe static void VerifyRange(std.cj* _First, std.cj* _Last)
	{
	}

	internal unsafe static std.iz* GetBase(std.cj* self, std.iz* result)
	{
		*(long*)result = *(long*)self;
		return result;
	}

	internal unsafe static long DistanceTo(std.iz* _Left, std.iz* _Right)
	{
		return *(long*)_Right - *(long*)_Left;
	}

	internal unsafe static void VerifyOffset(std.cj* self, long _Off)
	{
		if (_Off == long.MinValue)
		{
			_invoke_watson(null, null, null, 0u, 0uL);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NotEqual(std.iz* _Left, std.iz* _Right)
	{
		return *(long*)_Left != *(long*)_Right;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool Equal(std.dd* self, sbyte* _Left, sbyte* _Right)
	{
		return *_Left == *_Right;
	}

	internal unsafe static sbyte** Forward(sbyte** _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.gl* ForwardArg(std.gl* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Allocates one element more than *_Capacity and then restores *_Capacity, so the caller's
	/// capacity excludes the extra slot. For example, a capacity of 15 requests 16 bytes from
	/// Allocate(gl) and leaves *_Capacity at 15.
	/// </summary>
	internal unsafe static sbyte* AllocateForCapacity(std.gl* _Al, ulong* _Capacity)
	{
		*_Capacity = *_Capacity + 1;
		ulong capacity = *_Capacity;
		sbyte* buffer = Allocate(_Al, capacity);
		*_Capacity = *_Capacity - 1;
		return buffer;
	}

	internal unsafe static void Construct(sbyte** _Obj, sbyte** value)
	{
		*(long*)_Obj = *(long*)value;
	}

	internal unsafe static sbyte* Unfancy(sbyte* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static void VerifyRange(std.de* _First, std.de* _Last)
	{
	}

	internal unsafe static std.gq* Forward(std.gq* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.gu* ForwardArg(std.gu* _Arg)
	{
		return _Arg;
	}

	internal unsafe static sbyte* ForwardArg(sbyte* _Arg)
	{
		return _Arg;
	}

	internal unsafe static sbyte* MoveArg(sbyte* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.dc* ForwardArg(std.dc* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.dc* MoveArg(std.dc* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.ji* ForwardArg(std.ji* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.dc** Forward(std.dc** _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.ey* MoveArg(std.ey* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.ey* Launder(std.ey* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.jl* ForwardArg(std.jl* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.ey** Forward(std.ey** _Arg)
	{
		return _Arg;
	}

	internal unsafe static sbyte* LoadPointer(sbyte** _Val)
	{
		return *_Val;
	}

	internal unsafe static sbyte* UnwrapPointer(sbyte** _It)
	{
		return *_It;
	}

	internal unsafe static sbyte* ReadPointer(sbyte** _Val)
	{
		return *_Val;
	}

	/// <summary>
	/// UTF-16 searches through the vectorized __std_find helpers. Each result is a pointer into the
	/// searched range: FindLast and Find return a single matching char, and FindEnd and Search
	/// return the last or first occurrence of a _Count2-char sequence.
	/// </summary>
	internal unsafe static char* FindLast(char* _First, char* _Last, [MarshalAs(UnmanagedType.U2)] char _Val)
	{
		return (char*)__std_find_last_trivial_2(_First, _Last, _Val);
	}

	internal unsafe static char* FindEnd(char* _First1, char* _Last1, char* _First2, ulong _Count2)
	{
		return (char*)__std_find_end_2(_First1, _Last1, _First2, _Count2);
	}

	internal unsafe static char* Find(char* _First, char* _Last, [MarshalAs(UnmanagedType.U2)] char _Val)
	{
		return (char*)__std_find_trivial_2(_First, _Last, _Val);
	}

	internal unsafe static char* Search(char* _First1, char* _Last1, char* _First2, ulong _Count2)
	{
		return (char*)__std_search_2(_First1, _Last1, _First2, _Count2);
	}

	internal unsafe static std.gu* MoveArg(std.gu* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// The same extra-slot rule for wide strings: a capacity of 7 asks Allocate(gu) for 8 chars,
	/// which is 16 bytes.
	/// </summary>
	internal unsafe static char* AllocateForCapacity(std.gu* _Al, ulong* _Capacity)
	{
		*_Capacity = *_Capacity + 1;
		ulong capacity = *_Capacity;
		char* buffer = Allocate(_Al, capacity);
		*_Capacity = *_Capacity - 1;
		return buffer;
	}

	internal unsafe static void Construct(char** _Obj, char** value)
	{
		*(long*)_Obj = *(long*)value;
	}

	internal unsafe static char* Unfancy(char* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static sbyte* FindEnd(sbyte* _First1, sbyte* _Last1, sbyte* _First2, ulong _Count2)
	{
		return (sbyte*)__std_find_end_1(_First1, _Last1, _First2, _Count2);
	}

	internal unsafe static sbyte* Search(sbyte* _First1, sbyte* _Last1, sbyte* _First2, ulong _Count2)
	{
		return (sbyte*)__std_search_1(_First1, _Last1, _First2, _Count2);
	}

	internal unsafe static std.gl* MoveArg(std.gl* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std._Facet_base* Exchange(std._Facet_base** _Val, void** _New_val)
	{
		std._Facet_base* old = *_Val;
		*(void**)_Val = *_New_val;
		return old;
	}

	internal unsafe static void DestroyRange(byte* _First, byte* _Last, std.gq* _Al)
	{
	}

	internal unsafe static std.dc* Launder(std.dc* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static std.ey* Unfancy(std.ey* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static void DestroyRange(char* _First, char* _Last, std.gu* _Al)
	{
	}

	internal unsafe static sbyte* Launder(sbyte* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static std.dk* Forward(std.dk* _Arg)
	{
		return _Arg;
	}

	internal unsafe static char* Launder(char* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static std.de* Forward(std.de* _Arg)
	{
		return _Arg;
	}

	internal unsafe static sbyte* Move(sbyte* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Different lengths return false without comparing, and two empty ranges return true without
	/// calling dsn, so dsn only ever sees a nonzero count.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TraitsEqual(char* _Left, ulong _Left_size, char* _Right, ulong _Right_size)
	{
		if (_Left_size != _Right_size)
		{
			return false;
		}
		if (_Left_size == 0uL)
		{
			return true;
		}
		return dsn(_Left, _Right, _Left_size) == 0;
	}

	internal static long MaxLong()
	{
		return long.MaxValue;
	}

	internal unsafe static char* Move(char* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static std.iw* AddressOf(std.iw* _Val)
	{
		return _Val;
	}

	internal unsafe static void ConstructCopy(char** _Obj, char** value)
	{
		*(long*)_Obj = *(long*)value;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AllocatorsEqual(std.gu* _Lhs, std.gu* _Rhs)
	{
		return true;
	}

	internal unsafe static sbyte* ToAddress(sbyte* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static std.ir* AddressOf(std.ir* _Val)
	{
		return _Val;
	}

	internal unsafe static void ConstructCopy(sbyte** _Obj, sbyte** value)
	{
		*(long*)_Obj = *(long*)value;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AllocatorsEqual(std.gl* _Lhs, std.gl* _Rhs)
	{
		return true;
	}

	internal unsafe static void Tidy(std.kp* self)
	{
		dwn(self);
	}

	/// <summary>
	/// Reverse step over bytes: the stored pointer moves back one byte. DereferencePrevious below
	/// returns the byte just before the stored position without moving it.
	/// </summary>
	internal unsafe static std.iz* Decrement(std.iz* self)
	{
		*(long*)self = *(long*)self - 1;
		return self;
	}

	internal unsafe static sbyte* DereferencePrevious(std.iz* self)
	{
		return *(sbyte**)self - 1;
	}

	/// <summary>
	/// The wide form steps back 2 bytes, one char.
	/// </summary>
	internal unsafe static std.iy* Decrement(std.iy* self)
	{
		*(long*)self = *(long*)self - 2;
		return self;
	}

	internal unsafe static char* DereferencePrevious(std.iy* self)
	{
		return *(char**)self - 1;
	}

	internal unsafe static std.df* InitBackInserter(std.df* self, std.ey* _Cont)
	{
		*(std.ey**)self = _Cont;
		return self;
	}

	internal unsafe static std.kq* GetFirst(std.ke* self)
	{
		return (std.kq*)self;
	}

	/// <summary>
	/// If the guard still refers to a buffer, dib runs on it; a null pointer means nothing is
	/// released.
	/// </summary>
	internal unsafe static void ReleaseBuffer(std.ks* self)
	{
		std.gp* buffer = *(std.gp**)self;
		if (buffer != null)
		{
			dib(buffer);
		}
	}

	internal unsafe static std.gq* GetAllocator(std.gp* self)
	{
		return (std.gq*)self;
	}

	/// <summary>
	/// Requests above MaxSize (long.MaxValue here) go to dwy first; dwz then grows the storage to
	/// _Newcapacity.
	/// </summary>
	internal unsafe static void Reserve(std.gp* self, ulong _Newcapacity)
	{
		if (_Newcapacity > MaxSize(self))
		{
			dwy();
		}
		dwz(self, _Newcapacity);
	}

	internal unsafe static std.ji* GetAllocator(std.jj* self)
	{
		return (std.ji*)self;
	}

	internal unsafe static void VerifyCompatible(std.gr* self, std.gr* _Right)
	{
	}

	/// <summary>
	/// Moves forward _Off elements of 32 bytes, so _Off = 3 adds 96 bytes.
	/// </summary>
	internal unsafe static std.gr* Advance(std.gr* self, long _Off)
	{
		*(long*)self = *(long*)self + _Off * 32;
		return self;
	}

	internal unsafe static std.jl* GetAllocator(std.jm* self)
	{
		return (std.jl*)self;
	}

	internal unsafe static void VerifyCompatible(std.gs* self, std.gs* _Right)
	{
	}

	internal unsafe static std.gs* Advance(std.gs* self, long _Off)
	{
		*(long*)self = *(long*)self + _Off * 32;
		return self;
	}

	internal unsafe static void ReleaseBuffer(std.ku* self)
	{
		std.gt* buffer = *(std.gt**)self;
		if (buffer != null)
		{
			dik(buffer);
		}
	}

	internal unsafe static std.gu* GetAllocator(std.gt* self)
	{
		return (std.gu*)self;
	}

	internal unsafe static void Reserve(std.gt* self, ulong _Newcapacity)
	{
		if (_Newcapacity > MaxSize(self))
		{
			dxg();
		}
		dxh(self, _Newcapacity);
	}

	internal unsafe static std.gl* GetAllocator(std.jg* self)
	{
		return (std.gl*)self;
	}

	internal unsafe static void ReleaseBuffer(std.kv* self)
	{
		std.gv* buffer = *(std.gv**)self;
		if (buffer != null)
		{
			dio(buffer);
		}
	}

	internal unsafe static void Reserve(std.gv* self, ulong _Newcapacity)
	{
		if (_Newcapacity > MaxSize(self))
		{
			dxl();
		}
		dxn(self, _Newcapacity);
	}

	/// <summary>
	/// The container is empty when its first 8 bytes, the root pointer that GetRoot returns, are
	/// zero.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsEmpty(std.gm* self)
	{
		return *(long*)self == 0L;
	}

	internal unsafe static std._Root_node* GetRoot(std.gm* self)
	{
		return *(std._Root_node**)self;
	}

	internal unsafe static void Tidy(std.kw* self)
	{
		dxx(self);
	}

	internal unsafe static void Tidy(std.kx* self)
	{
		egh((std.me*)self);
	}

	internal unsafe static std.kh* GetAllocator(std.gn* self)
	{
		return (std.kh*)self;
	}

	/// <summary>
	/// Largest count of 48-byte elements whose byte size fits in 64 bits: 384,307,168,202,282,325 ×
	/// 48 = 18,446,744,073,709,551,600, just under 2^64.
	/// </summary>
	internal unsafe static ulong MaxSize(std.gn* self)
	{
		return 384307168202282325uL;
	}

	internal unsafe static std.kj* GetAllocator(std.go* self)
	{
		return (std.kj*)self;
	}

	/// <summary>
	/// The same limit for 56-byte elements: 329,406,144,173,384,850 × 56 =
	/// 18,446,744,073,709,551,600.
	/// </summary>
	internal unsafe static ulong MaxSize(std.go* self)
	{
		return 329406144173384850uL;
	}

	internal unsafe static std.ji* SelectOnCopy(std.ji* self)
	{
		return self;
	}

	internal unsafe static std.jl* SelectOnCopy(std.jl* self)
	{
		return self;
	}

	internal unsafe static std.gu* GetAllocator(std.iq* self)
	{
		return (std.gu*)self;
	}

	internal unsafe static std.gu* GetAllocatorRef(std.iq* self)
	{
		return (std.gu*)self;
	}

	internal unsafe static void InitBuffer(std.iw._Bxty* self)
	{
	}

	internal unsafe static char* Dereference(std.dk* self)
	{
		return *(char**)self;
	}

	internal unsafe static std.dk* Advance(std.dk* self, long _Off)
	{
		*(long*)self = *(long*)self + _Off * 2;
		return self;
	}

	internal unsafe static void InitVal(std.iw* self)
	{
	}

	/// <summary>
	/// long.MaxValue chars at 2 bytes each stays within 64 bits.
	/// </summary>
	internal unsafe static ulong MaxSize(std.gu* A_0)
	{
		return 9223372036854775807uL;
	}

	internal unsafe static std.gl* GetAllocator(std.im* self)
	{
		return (std.gl*)self;
	}

	internal unsafe static std.gl* GetAllocatorRef(std.im* self)
	{
		return (std.gl*)self;
	}

	internal unsafe static void InitBuffer(std.ir._Bxty* self)
	{
	}

	internal unsafe static void Seek(std.de* self, sbyte* _It)
	{
		*(sbyte**)self = _It;
	}

	internal unsafe static sbyte* Dereference(std.de* self)
	{
		return *(sbyte**)self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NotEqual(std.de* self, std.de* _Right)
	{
		return *(long*)self != *(long*)_Right;
	}

	internal unsafe static void InitVal(std.ir* self)
	{
	}

	/// <summary>
	/// Elements are single bytes, so the count equals the byte size; this is why Allocate(gl) has
	/// no overflow check.
	/// </summary>
	internal unsafe static ulong MaxSize(std.gl* A_0)
	{
		return ulong.MaxValue;
	}

	internal unsafe static void SwapProxyAndIterators(std.dc* self, std.dc* _Right)
	{
	}

	/// <summary>
	/// Exchanges contents through dyy only when the two strings differ; a self-swap does nothing.
	/// </summary>
	internal unsafe static void SwapContents(std.dc* self, std.dc* _Right)
	{
		if (self != _Right)
		{
			dyy(self, _Right);
		}
	}

	internal unsafe static void SwapProxyAndIterators(std.ey* self, std.ey* _Right)
	{
	}

	internal unsafe static void SwapContents(std.ey* self, std.ey* _Right)
	{
		if (self != _Right)
		{
			dyz(self, _Right);
		}
	}

	/// <summary>
	/// memmove allows the source and destination to overlap. _Count is in elements, so the wide
	/// version multiplies by 2 (5 chars are 10 bytes).
	/// </summary>
	internal unsafe static sbyte* MoveChars(sbyte* _First1, sbyte* _First2, ulong _Count)
	{
		memmove(_First1, _First2, _Count);
		return _First1;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool EqualChars(sbyte _Left, sbyte _Right)
	{
		return _Left == _Right;
	}

	internal unsafe static char* MoveChars(char* _First1, char* _First2, ulong _Count)
	{
		memmove(_First1, _First2, _Count * 2uL);
		return _First1;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool EqualChars([MarshalAs(UnmanagedType.U2)] char _Left, [MarshalAs(UnmanagedType.U2)] char _Right)
	{
		return _Left == _Right;
	}

	internal unsafe static void AssignChar(char* _Left, char* _Right)
	{
		*(ushort*)_Left = *(ushort*)_Right;
	}

	internal unsafe static std._Facet_base** Forward(std._Facet_base** _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.dc* Unfancy(std.dc* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Builds a string in place at _Ptr from the gk value through dck; the storage at _Ptr must
	/// already exist.
	/// </summary>
	internal unsafe static void Construct(std.ji* __unnamed000, std.dc* _Ptr, a.gk* value)
	{
		dck(_Ptr, (char*)value);
	}

	/// <summary>
	/// Dereferences the count and calls the matching Allocate overload, which applies the overflow
	/// and size rules.
	/// </summary>
	internal unsafe static std.dc* AllocateCount(std.ji* _Al, ulong* _Count)
	{
		return Allocate(_Al, *_Count);
	}

	internal unsafe static std.dc* LoadPointer(std.dc** _It)
	{
		return *_It;
	}

	internal unsafe static sbyte* AllocateCount(std.gl* _Al, ulong* _Count)
	{
		return Allocate(_Al, *_Count);
	}

	internal unsafe static sbyte** AddressOf(sbyte** _Val)
	{
		return _Val;
	}

	internal unsafe static sbyte** Move(sbyte** _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.ja* Forward(std.ja* _Val)
	{
		return _Val;
	}

	internal unsafe static sbyte* GetIterator(sbyte** _It)
	{
		return *_It;
	}

	internal unsafe static long PointerDistance(sbyte** _First, sbyte** _Last)
	{
		return *(long*)_Last - *(long*)_First;
	}

	internal unsafe static std.df* UnwrapAdvance(std.df* _It, long _Off)
	{
		return _It;
	}

	internal unsafe static std.df* Move(std.df* _Arg)
	{
		return _Arg;
	}

	internal unsafe static FileUtils.EnumFileInfo* AddressOf(FileUtils.EnumFileInfo* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Copy-constructs a file entry by treating both records as strings at offset 0 and calling
	/// fqc.
	/// </summary>
	internal unsafe static void Construct(std.kh* __unnamed000, FileUtils.EnumFileInfo* _Ptr, FileUtils.EnumFileInfo* value)
	{
		fqc((std.dc*)_Ptr, (std.dc*)value);
	}

	internal unsafe static FileUtils.EnumFolderInfo* AddressOf(FileUtils.EnumFolderInfo* _Val)
	{
		return _Val;
	}

	internal unsafe static byte* Forward(byte* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static byte* LoadPointer(byte** _Val)
	{
		return *_Val;
	}

	internal unsafe static char* LoadPointer(char** _Val)
	{
		return *_Val;
	}

	internal unsafe static void Construct(sbyte* _Obj, sbyte* value)
	{
		*_Obj = *value;
	}

	internal unsafe static void Construct(std.gl* __unnamed000, sbyte* _Ptr, sbyte* value)
	{
		*_Ptr = *value;
	}

	/// <summary>
	/// Copies the bytes through dzs and returns the end of the written range, so copying 5 bytes
	/// returns _Dest + 5.
	/// </summary>
	internal unsafe static sbyte* UninitializedCopy(sbyte* _First, sbyte* _Last, sbyte* _Dest, std.gl* _Al)
	{
		dzs(_First, _Last, _Dest);
		return _Dest + (_Last - _First);
	}

	internal unsafe static void ConstructCopy(sbyte* _Obj, sbyte* value)
	{
		*_Obj = *value;
	}

	internal unsafe static void ConstructCopy(std.gl* __unnamed000, sbyte* _Ptr, sbyte* value)
	{
		*_Ptr = *value;
	}

	internal unsafe static void Construct(std.dc* _Obj, std.dc* value)
	{
		fqc(_Obj, value);
	}

	internal unsafe static void Construct(std.ji* __unnamed000, std.dc* _Ptr, std.dc* value)
	{
		fqc(_Ptr, value);
	}

	internal unsafe static void ConstructCopy(std.ji* __unnamed000, std.dc* _Ptr, std.dc* value)
	{
		dck(_Ptr, value);
	}

	internal unsafe static void Construct(std.ey* _Obj, std.ey* value)
	{
		fqf(_Obj, value);
	}

	internal unsafe static std.ey* AllocateCount(std.jl* _Al, ulong* _Count)
	{
		return Allocate(_Al, *_Count);
	}

	internal unsafe static std.ey* Move(std.ey* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static void Construct(std.jl* __unnamed000, std.ey* _Ptr, std.ey* value)
	{
		fqf(_Ptr, value);
	}

	internal unsafe static std.ey* LoadPointer(std.ey** _It)
	{
		return *_It;
	}

	internal unsafe static void ConstructCopy(std.jl* __unnamed000, std.ey* _Ptr, std.ey* value)
	{
		ddh(_Ptr, value);
	}

	internal static sbyte MaxSignedChar()
	{
		return sbyte.MaxValue;
	}

	internal unsafe static char* AllocateCount(std.gu* _Al, ulong* _Count)
	{
		return Allocate(_Al, *_Count);
	}

	internal unsafe static char** AddressOf(char** _Val)
	{
		return _Val;
	}

	internal unsafe static char** Forward(char** _Arg)
	{
		return _Arg;
	}

	internal unsafe static char** Move(char** _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.gu* Move(std.gu* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.gl* Move(std.gl* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.lj* Forward(std.lj* _Val)
	{
		return _Val;
	}

	internal unsafe static void Construct(std.jc** _Obj, std.jc** value)
	{
		*(long*)_Obj = *(long*)value;
	}

	internal unsafe static void Construct(std.jb** _Obj, std.jb** value)
	{
		*(long*)_Obj = *(long*)value;
	}

	internal unsafe static std.gx* Forward(std.gx* _Val)
	{
		return _Val;
	}

	internal unsafe static std.ff* Forward(std.ff* _Val)
	{
		return _Val;
	}

	internal unsafe static void DestroyPointer(char** _Obj)
	{
	}

	internal unsafe static void DestroyPointer(sbyte** _Obj)
	{
	}

	internal unsafe static sbyte* Identity(sbyte* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static void CopyAllocators(std.gu* _Left, std.gu* _Right)
	{
	}

	internal unsafe static void CopyAllocators(std.gl* _Left, std.gl* _Right)
	{
	}

	/// <summary>
	/// Reports the regex error through exn; the self argument is not used.
	/// </summary>
	internal unsafe static void ThrowError(std.kb* self, std.regex_constants.error_type A_0)
	{
		exn(A_0);
	}

	/// <summary>
	/// Appends an end node through ebf and then returns the root stored at the builder's offset 0,
	/// so the root is read after the last node is in place.
	/// </summary>
	internal unsafe static std._Root_node* EndPattern(std.lj* self)
	{
		ebf(self, std._Node_type._N_end);
		return *(std._Root_node**)self;
	}

	/// <summary>
	/// Acts only when a builder is attached: the root pointer at its offset 0 goes to cuu with 0
	/// and is then zeroed, so a second call passes 0 to cuu.
	/// </summary>
	internal unsafe static void ReleaseOwnedRoot(std.lk* self)
	{
		std.lj* builder = *(std.lj**)self;
		if (builder != null)
		{
			cuu(*(long*)builder, 0L);
			*(long*)builder = 0L;
		}
	}

	internal unsafe static void Destroy(std.lh* self)
	{
	}

	internal unsafe static void Destroy(std.lg* self)
	{
	}

	internal unsafe static void Destroy(std.lf* self)
	{
	}

	/// <summary>
	/// Group records are 16 bytes, so position 3 is at byte 48.
	/// </summary>
	internal unsafe static std.kc._Grp_t* ElementAt(std.kp* self, ulong _Pos)
	{
		return (std.kc._Grp_t*)(*(byte**)self + _Pos * 16);
	}

	/// <summary>
	/// Returns the iterator's own address as a pointer-to-pointer so a caller can overwrite its
	/// position directly.
	/// </summary>
	internal unsafe static sbyte** GetPointerRef(std.iz* self)
	{
		return (sbyte**)self;
	}

	internal unsafe static std.iz* Assign(std.iz* self, sbyte* _Right)
	{
		*(sbyte**)self = _Right;
		return self;
	}

	internal unsafe static char** GetPointerRef(std.iy* self)
	{
		return (char**)self;
	}

	internal unsafe static std.iy* Assign(std.iy* self, char* _Right)
	{
		*(char**)self = _Right;
		return self;
	}

	internal unsafe static void Tidy(std.ln* self)
	{
		ebx(self);
	}

	internal unsafe static std.gq* GetAllocator(std.jd* self)
	{
		return (std.gq*)self;
	}

	internal unsafe static ulong MaxSize(std.gp* self)
	{
		return 9223372036854775807uL;
	}

	internal unsafe static void VerifyOffset(std.gr* self, long _Off)
	{
	}

	internal unsafe static void VerifyOffset(std.gs* self, long _Off)
	{
	}

	internal unsafe static std.gu* GetAllocator(std.je* self)
	{
		return (std.gu*)self;
	}

	internal unsafe static ulong MaxSize(std.gt* self)
	{
		return 9223372036854775807uL;
	}

	internal unsafe static void OrphanRange(std.gv* self, sbyte* A_0, sbyte* A_1)
	{
	}

	internal unsafe static ulong MaxSize(std.gv* self)
	{
		return 9223372036854775807uL;
	}

	internal unsafe static void Tidy(std.lp* self)
	{
		egh((std.me*)self);
	}

	internal unsafe static std.kh* GetAllocator(std.lq* self)
	{
		return (std.kh*)self;
	}

	internal unsafe static ulong MaxSize(std.kh* A_0)
	{
		return 384307168202282325uL;
	}

	internal unsafe static std.kh* GetAllocatorRef(std.gn* self)
	{
		return (std.kh*)self;
	}

	internal unsafe static std.kj* GetAllocator(std.lr* self)
	{
		return (std.kj*)self;
	}

	internal unsafe static ulong MaxSize(std.kj* A_0)
	{
		return 329406144173384850uL;
	}

	internal unsafe static std.kj* GetAllocatorRef(std.go* self)
	{
		return (std.kj*)self;
	}

	internal unsafe static void OrphanRange(std.fn* self, std.dc* A_0, std.dc* A_1)
	{
	}

	internal unsafe static ulong MaxSize(std.fn* self)
	{
		return 576460752303423487uL;
	}

	internal unsafe static void OrphanRange(std.fm* self, std.ey* A_0, std.ey* A_1)
	{
	}

	internal unsafe static ulong MaxSize(std.fm* self)
	{
		return 576460752303423487uL;
	}

	internal unsafe static void VerifyOffset(std.dk* self, long _Off)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool Equal(std.de* self, std.de* _Right)
	{
		return *(long*)self == *(long*)_Right;
	}

	internal unsafe static FileUtils.EnumFileInfo* CopyConstruct(FileUtils.EnumFileInfo* self, FileUtils.EnumFileInfo* A_0)
	{
		fqc((std.dc*)self, (std.dc*)A_0);
		return self;
	}

	internal unsafe static std.df* AddressOf(std.df* _Arg)
	{
		return _Arg;
	}

	internal unsafe static char* ForwardArg(char* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void Construct(std.gu* __unnamed000, char* _Ptr, char* value)
	{
		*(ushort*)_Ptr = *(ushort*)value;
	}

	internal unsafe static sbyte* AddressOfValue(sbyte* _Val)
	{
		return _Val;
	}

	internal unsafe static std.jc** Forward(std.jc** _Val)
	{
		return _Val;
	}

	internal unsafe static std.jc** ForwardArg(std.jc** _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.jb** Forward(std.jb** _Val)
	{
		return _Val;
	}

	internal unsafe static std.jb** ForwardArg(std.jb** _Arg)
	{
		return _Arg;
	}

	internal unsafe static void DestroyRange(std.kc._Grp_t* _First, std.kc._Grp_t* _Last, std.lx* _Al)
	{
	}

	internal unsafe static sbyte** ForwardArg(sbyte** _Arg)
	{
		return _Arg;
	}

	internal unsafe static char** ForwardArg(char** _Arg)
	{
		return _Arg;
	}

	internal unsafe static byte* AllocateCount(std.gq* _Al, ulong* _Count)
	{
		return Allocate(_Al, *_Count);
	}

	internal unsafe static void DestroyRange(std._Loop_vals_t* _First, std._Loop_vals_t* _Last, std.ma* _Al)
	{
	}

	/// <summary>
	/// Three-step exchange through a temporary; the two pointers may be equal.
	/// </summary>
	internal unsafe static void Swap(char** _Left, char** _Right)
	{
		char* temp = *_Left;
		*_Left = *_Right;
		*_Right = temp;
	}

	internal unsafe static void Swap(ulong* _Left, ulong* _Right)
	{
		ulong temp = *_Left;
		*_Left = *_Right;
		*_Right = temp;
	}

	internal unsafe static void Swap(sbyte** _Left, sbyte** _Right)
	{
		sbyte* temp = *_Left;
		*_Left = *_Right;
		*_Right = temp;
	}

	/// <summary>
	/// Same release as ReleaseOwnedRoot, but with no null test, so self must point to a builder.
	/// </summary>
	internal unsafe static void ReleaseRoot(std.lj* self)
	{
		cuu(*(long*)self, 0L);
		*(long*)self = 0L;
	}

	/// <summary>
	/// Returns the group node that ebf creates, so the caller can refer to it later.
	/// </summary>
	internal unsafe static std._Node_base* BeginGroup(std.lj* self)
	{
		return ebf(self, std._Node_type._N_group);
	}

	internal unsafe static std.lx* GetAllocator(std.kp* self)
	{
		return (std.lx*)self;
	}

	/// <summary>
	/// Output-iterator steps for the inserter: dereference and increment return the inserter
	/// itself, and the work happens in Insert, which appends the byte to the string held at offset
	/// 0.
	/// </summary>
	internal unsafe static std.df* Dereference(std.df* self)
	{
		return self;
	}

	internal unsafe static std.df* Increment(std.df* self)
	{
		return self;
	}

	internal unsafe static std.df* Insert(std.df* self, sbyte* _Val)
	{
		dkf(*(std.ey**)self, *_Val);
		return self;
	}

	/// <summary>
	/// Records are 24 bytes, so position 2 is at byte 48; ElementAtUnchecked uses the same
	/// arithmetic.
	/// </summary>
	internal unsafe static std.kf* ElementAt(std.ln* self, ulong _Pos)
	{
		return (std.kf*)(*(byte**)self + _Pos * 24);
	}

	internal unsafe static std.kf* ElementAtUnchecked(std.ln* self, ulong _Pos)
	{
		return (std.kf*)(*(byte**)self + _Pos * 24);
	}

	internal unsafe static ulong MaxSize(std.gq* A_0)
	{
		return ulong.MaxValue;
	}

	internal unsafe static std.gq* GetAllocatorRef(std.gp* self)
	{
		return (std.gq*)self;
	}

	internal unsafe static ulong MaxSize(std.ji* A_0)
	{
		return 576460752303423487uL;
	}

	internal unsafe static ulong MaxSize(std.jl* A_0)
	{
		return 576460752303423487uL;
	}

	internal unsafe static std.gu* GetAllocatorRef(std.gt* self)
	{
		return (std.gu*)self;
	}

	internal unsafe static std.gl* GetAllocatorRef(std.gv* self)
	{
		return (std.gl*)self;
	}

	internal unsafe static std.ma* GetAllocator(std.kw* self)
	{
		return (std.ma*)self;
	}

	internal unsafe static std._Loop_vals_t* ElementAt(std.kw* self, ulong _Pos)
	{
		return (std._Loop_vals_t*)(*(byte**)self + _Pos * 16);
	}

	internal unsafe static uint* Data(std.lo* self)
	{
		return *(uint**)self;
	}

	internal unsafe static void Tidy(std.me* self)
	{
		egh(self);
	}

	internal unsafe static std.mf* SelectOnCopy(std.mf* self)
	{
		return self;
	}

	internal unsafe static std.kh* GetAllocatorRef(std.lq* self)
	{
		return (std.kh*)self;
	}

	internal unsafe static std.jb* Allocate(std.kh* self, ulong _Count)
	{
		if (_Count > 384307168202282325uL)
		{
			csi();
		}
		ulong size = _Count * 48;
		void* result;
		// A zero count yields null rather than a zero-sized block.
		if (size == 0L)
		{
			result = null;
		}
		else if (size >= 4096)
		{
			result = ehu(size);
		}
		else
		{
			result = @new(size);
		}
		return (std.jb*)result;
	}

	internal unsafe static std.kj* GetAllocatorRef(std.lr* self)
	{
		return (std.kj*)self;
	}

	internal unsafe static std.jc* Allocate(std.kj* self, ulong _Count)
	{
		if (_Count > 329406144173384850uL)
		{
			csi();
		}
		ulong size = _Count * 56;
		void* result;
		if (size == 0L)
		{
			result = null;
		}
		else if (size >= 4096)
		{
			result = ehu(size);
		}
		else
		{
			result = @new(size);
		}
		return (std.jc*)result;
	}

	internal unsafe static std.ji* GetAllocatorRef(std.fn* self)
	{
		return (std.ji*)self;
	}

	/// <summary>
	/// Same scheme at 32 bytes each. The boundary is inclusive, so 128 elements, exactly 4,096
	/// bytes, go to ehu.
	/// </summary>
	internal unsafe static std.dc* Allocate(std.ji* self, ulong _Count)
	{
		if (_Count > 576460752303423487uL)
		{
			csi();
		}
		ulong size = _Count * 32;
		void* result;
		if (size == 0L)
		{
			result = null;
		}
		else if (size >= 4096)
		{
			result = ehu(size);
		}
		else
		{
			result = @new(size);
		}
		return (std.dc*)result;
	}

	internal unsafe static std.jl* GetAllocatorRef(std.fm* self)
	{
		return (std.jl*)self;
	}

	/// <summary>
	/// Same 32-byte scheme and limits as the overload above.
	/// </summary>
	internal unsafe static std.ey* Allocate(std.jl* self, ulong _Count)
	{
		if (_Count > 576460752303423487uL)
		{
			csi();
		}
		ulong size = _Count * 32;
		void* result;
		if (size == 0L)
		{
			result = null;
		}
		else if (size >= 4096)
		{
			result = ehu(size);
		}
		else
		{
			result = @new(size);
		}
		return (std.ey*)result;
	}

	internal unsafe static void VerifyCompatible(std.de* self, std.de* _Right)
	{
	}

	internal unsafe static char* Allocate(std.gu* self, ulong _Count)
	{
		if (_Count > 9223372036854775807uL)
		{
			csi();
		}
		ulong size = _Count * 2;
		void* result;
		if (size == 0L)
		{
			result = null;
		}
		else if (size >= 4096)
		{
			result = ehu(size);
		}
		else
		{
			result = @new(size);
		}
		return (char*)result;
	}

	/// <summary>
	/// Byte allocator: the count is already the byte size, so only the 0 and 4096 split applies.
	/// </summary>
	internal unsafe static sbyte* Allocate(std.gl* self, ulong _Count)
	{
		void* result;
		if (_Count == 0L)
		{
			result = null;
		}
		else if (_Count >= 4096)
		{
			result = ehu(_Count);
		}
		else
		{
			result = @new(_Count);
		}
		return (sbyte*)result;
	}

	internal unsafe static sbyte** MoveArg(sbyte** _Arg)
	{
		return _Arg;
	}

	internal unsafe static char** MoveArg(char** _Arg)
	{
		return _Arg;
	}

	internal unsafe static ulong* Forward(ulong* _Arg)
	{
		return _Arg;
	}

	internal unsafe static sbyte* GetCurrent(sbyte** _It)
	{
		return *_It;
	}

	/// <summary>
	/// Forwards to FindTrivial, which applies the above-127 rule.
	/// </summary>
	internal unsafe static sbyte* FindValue(sbyte* _First, sbyte* _Last, byte* _Val)
	{
		return FindTrivial(_First, _Last, _Val);
	}

	internal unsafe static sbyte** AddressOfValue(sbyte** _Val)
	{
		return _Val;
	}

	internal unsafe static std.kp* Forward(std.kp* _Val)
	{
		return _Val;
	}

	internal unsafe static void SwapAllocators(std.lx* _Left, std.lx* _Right)
	{
	}

	internal unsafe static void DestroyRange(std.kf* _First, std.kf* _Last, std.mh* _Al)
	{
	}

	internal unsafe static std.mi* InitAllocator(std.mi* self, std.mf* A_0)
	{
		return self;
	}

	internal unsafe static std.eb* Unwrap(std.eb* _It)
	{
		return _It;
	}

	internal unsafe static std.eb* UnwrapAdvance(std.eb* _It, long _Off)
	{
		return _It;
	}

	internal unsafe static std.kx* Forward(std.kx* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// These byte-size helpers apply the same checks as the Allocate overloads: csi for counts
	/// whose product would pass 64 bits, otherwise count × element size.
	/// </summary>
	internal static ulong GetByteSize48(ulong _Count)
	{
		if (_Count > 384307168202282325uL)
		{
			csi();
		}
		return _Count * 48;
	}

	/// <summary>
	/// Same 0 and 4096 split as the Allocate overloads, given a byte count that is already
	/// computed.
	/// </summary>
	internal unsafe static void* AllocateBytes(ulong _Bytes)
	{
		if (_Bytes == 0L)
		{
			return null;
		}
		if (_Bytes >= 4096)
		{
			return ehu(_Bytes);
		}
		return @new(_Bytes);
	}

	internal static ulong GetByteSize56(ulong _Count)
	{
		if (_Count > 329406144173384850uL)
		{
			csi();
		}
		return _Count * 56;
	}

	internal static ulong GetByteSize32(ulong _Count)
	{
		if (_Count > 576460752303423487uL)
		{
			csi();
		}
		return _Count * 32;
	}

	/// <summary>
	/// For 4-byte elements the limit is 4,611,686,018,427,387,903 (2^62 - 1), whose product is 2^64
	/// - 4.
	/// </summary>
	internal static ulong GetByteSize4(ulong _Count)
	{
		if (_Count > 4611686018427387903uL)
		{
			csi();
		}
		return _Count * 4;
	}

	internal static ulong GetByteSize2(ulong _Count)
	{
		if (_Count > 9223372036854775807uL)
		{
			csi();
		}
		return _Count * 2;
	}

	/// <summary>
	/// Byte-sized elements need no overflow check.
	/// </summary>
	internal static ulong GetByteSize1(ulong _Count)
	{
		return _Count;
	}

	/// <summary>
	/// Each of these appends one node of the named type to the builder through ebf.
	/// </summary>
	internal unsafe static void AddLineBegin(std.lj* self)
	{
		ebf(self, std._Node_type._N_bol);
	}

	internal unsafe static void AddLineEnd(std.lj* self)
	{
		ebf(self, std._Node_type._N_eol);
	}

	internal unsafe static void AddWordBoundary(std.lj* self)
	{
		ebf(self, std._Node_type._N_wbound);
	}

	internal unsafe static void AddDot(std.lj* self)
	{
		ebf(self, std._Node_type._N_dot);
	}

	/// <summary>
	/// Stores the traits pointer at offset 0; the predicate overloads take it as their traits
	/// argument.
	/// </summary>
	internal unsafe static std.dz* Init(std.dz* self, std.fl* _Tr)
	{
		*(std.fl**)self = _Tr;
		return self;
	}

	internal unsafe static std.dy* Init(std.dy* self, std.fl* _Tr)
	{
		*(std.fl**)self = _Tr;
		return self;
	}

	internal unsafe static std.lx* GetAllocator(std.ly* self)
	{
		return (std.lx*)self;
	}

	internal unsafe static std.lx* GetAllocatorRef(std.kp* self)
	{
		return (std.lx*)self;
	}

	internal unsafe static void OrphanRange(std.kp* self, std.kc._Grp_t* A_0, std.kc._Grp_t* A_1)
	{
	}

	internal unsafe static std.lx* SelectOnCopy(std.lx* self)
	{
		return self;
	}

	internal unsafe static std.df* InsertValue(std.df* self, sbyte* _Val)
	{
		dkf(*(std.ey**)self, *_Val);
		return self;
	}

	internal unsafe static std.mh* GetAllocator(std.ln* self)
	{
		return (std.mh*)self;
	}

	internal unsafe static std.gq* GetAllocatorRef(std.jd* self)
	{
		return (std.gq*)self;
	}

	internal unsafe static byte* Allocate(std.gq* self, ulong _Count)
	{
		void* result;
		if (_Count == 0L)
		{
			result = null;
		}
		else if (_Count >= 4096)
		{
			result = ehu(_Count);
		}
		else
		{
			result = @new(_Count);
		}
		return (byte*)result;
	}

	internal unsafe static std.ji* GetAllocatorRef(std.jj* self)
	{
		return (std.ji*)self;
	}

	internal unsafe static std.jl* GetAllocatorRef(std.jm* self)
	{
		return (std.jl*)self;
	}

	internal unsafe static std.gu* GetAllocatorRef(std.je* self)
	{
		return (std.gu*)self;
	}

	internal unsafe static std.gl* GetAllocatorRef(std.jg* self)
	{
		return (std.gl*)self;
	}

	internal unsafe static std.mh* SelectOnCopy(std.mh* self)
	{
		return self;
	}

	internal unsafe static std.ma* GetAllocator(std.mb* self)
	{
		return (std.ma*)self;
	}

	internal unsafe static void OrphanRange(std.kw* self, std._Loop_vals_t* A_0, std._Loop_vals_t* A_1)
	{
	}

	internal unsafe static std.ma* SelectOnCopy(std.ma* self)
	{
		return self;
	}

	/// <summary>
	/// Delegates the move to ejw on the dx view of the iterator and returns the same iterator.
	/// </summary>
	internal unsafe static std.eb* Advance(std.eb* self, long _Off)
	{
		ejw((std.dx*)self, _Off);
		return self;
	}

	internal unsafe static uint* Data(std.me* self)
	{
		return *(uint**)self;
	}

	/// <summary>
	/// Returns the character unchanged.
	/// </summary>
	internal unsafe static sbyte Translate(std.it* self, sbyte _Ch)
	{
		return _Ch;
	}

	internal unsafe static std.kc._Grp_t* AllocateCount(std.lx* _Al, ulong* _Count)
	{
		return Allocate(_Al, *_Count);
	}

	internal unsafe static std.kc._Grp_t* LoadPointer(std.kc._Grp_t** _It)
	{
		return *_It;
	}

	internal unsafe static std._Loop_vals_t* AllocateCount(std.ma* _Al, ulong* _Count)
	{
		return Allocate(_Al, *_Count);
	}

	internal unsafe static std._Loop_vals_t* LoadPointer(std._Loop_vals_t** _It)
	{
		return *_It;
	}

	internal unsafe static void Seek(sbyte** _It, sbyte** _UIt)
	{
		*(long*)_It = *(long*)_UIt;
	}

	/// <summary>
	/// A search value above 127 returns _Last, meaning not found, without scanning; values from 0
	/// to 127 go to __std_find_trivial_1. For example, 200 returns _Last at once, and 'A' (65) is
	/// searched for.
	/// </summary>
	internal unsafe static sbyte* FindTrivial(sbyte* _First, sbyte* _Last, byte* _Val)
	{
		byte value = *_Val;
		int inRange;
		if (value > 127u)
		{
			inRange = 0;
		}
		else
		{
			inRange = 1;
		}
		// inRange is 0 or 1, so this is the above-127 test from the branch before it.
		if ((byte)inRange == 0)
		{
			return _Last;
		}
		return (sbyte*)__std_find_trivial_1(_First, _Last, value);
	}

	internal unsafe static std.kc._Grp_t** Forward(std.kc._Grp_t** _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.kc._Grp_t* UnwrapPointer(std.kc._Grp_t** _It)
	{
		return *_It;
	}

	internal unsafe static std.kc._Grp_t* ReadPointer(std.kc._Grp_t** _Val)
	{
		return *_Val;
	}

	internal unsafe static std.kc._Grp_t* CopyN(std.kc._Grp_t* _First, ulong _Count, std.kc._Grp_t* _Dest)
	{
		return ehk(_First, _Count, _Dest);
	}

	internal unsafe static void VerifyRange(std.eb* _First, std.eb* _Last)
	{
	}

	internal unsafe static std.eb* ForwardArg(std.eb* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Copies through elm into self and returns self; the three iterators are passed by value.
	/// </summary>
	internal unsafe static std.eb* Copy(std.eb* self, std.eb _First, std.eb _Last, std.eb _Dest)
	{
		elm(self, _First, _Last, _Dest);
		return self;
	}

	internal unsafe static void DestroyRange(uint* _First, uint* _Last, std.mi* _Al)
	{
	}

	internal unsafe static uint* AddressOf(uint* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static std.me* Forward(std.me* _Val)
	{
		return _Val;
	}

	internal unsafe static void SwapAllocators(std.mi* _Left, std.mi* _Right)
	{
	}

	internal unsafe static std.eb* UnwrapRetreat(std.eb* _It, long _Off)
	{
		return _It;
	}

	/// <summary>
	/// Asks emg to read up to _Count decimal digits and returns true when its result differs from
	/// _Count. With _Count 2, a result of 2 gives false and 1 gives true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool LacksDecimalDigits(std.kb* self, std.regex_constants.error_type _Error_type, int _Count)
	{
		return emg(self, 10, _Count, _Error_type) != _Count;
	}

	/// <summary>
	/// Allocates an 80-byte node and constructs it through enb as a class node with no flags when
	/// the allocation is non-null. The node, or null, then goes to ebe to be attached to the
	/// builder.
	/// </summary>
	internal unsafe static void AddClass(std.lj* self)
	{
		std.mj* memory = (std.mj*)@new(80uL);
		std.mj* node;
		if (memory != null)
		{
			node = enb(memory, std._Node_type._N_class, std._Node_flags._Fl_none);
		}
		else
		{
			node = null;
		}
		ebe(self, (std._Node_base*)node);
	}

	/// <summary>
	/// Casting to byte maps negative sbyte values to 128..255 before the comparison.
	/// </summary>
	internal unsafe static void AddChar(std.lj* self, sbyte _Ch)
	{
		if ((byte)_Ch < 256u)
		{
			emt(self, _Ch);
		}
		else
		{
			emu(self, _Ch);
		}
	}

	/// <summary>
	/// Same pattern with a 48-byte node built by ena.
	/// </summary>
	internal unsafe static void AddStringNode(std.lj* self)
	{
		std.mx* memory = (std.mx*)@new(48uL);
		std.mx* node;
		if (memory != null)
		{
			node = ena(memory, std._Node_flags._Fl_none);
		}
		else
		{
			node = null;
		}
		ebe(self, (std._Node_base*)node);
	}

	internal unsafe static void Destroy(std.mq* self)
	{
	}

	internal unsafe static void Destroy(std.mp* self)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool EqualElements(sbyte _Ex1, sbyte _Ex2)
	{
		return _Ex1 == _Ex2;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool Equal(std.dz* self, sbyte _Ex1, sbyte _Ex2)
	{
		return _Ex1 == _Ex2;
	}

	internal unsafe static std.lx* GetAllocatorRef(std.ly* self)
	{
		return (std.lx*)self;
	}

	internal unsafe static std.lx* InitAllocator(std.lx* self, std.lx* _Al)
	{
		return self;
	}

	/// <summary>
	/// 2^60 - 1 elements of 16 bytes stay within 64 bits; MaxSize(kw) and MaxSize(ma) use the same
	/// limit.
	/// </summary>
	internal unsafe static ulong MaxSize(std.kp* self)
	{
		return 1152921504606846975uL;
	}

	internal unsafe static std.mh* GetAllocator(std.lz* self)
	{
		return (std.mh*)self;
	}

	internal unsafe static void OrphanRange(std.ln* self, std.kf* A_0, std.kf* A_1)
	{
	}

	internal unsafe static ulong MaxSize(std.kw* self)
	{
		return 1152921504606846975uL;
	}

	internal unsafe static void VerifyCompatible(std.dx* self, std.dx* _Right)
	{
	}

	internal unsafe static std.mi* GetAllocator(std.me* self)
	{
		return (std.mi*)self;
	}

	internal unsafe static std.mi* GetAllocatorRef(std.me* self)
	{
		return (std.mi*)self;
	}

	/// <summary>
	/// uint pointer arithmetic scales _Pos by 4 bytes.
	/// </summary>
	internal unsafe static uint* ElementAt(std.me* self, ulong _Pos)
	{
		return *(uint**)self + _Pos;
	}

	internal unsafe static std.mt* Begin(std.me* self, std.mt* result)
	{
		*(long*)result = *(long*)self;
		return result;
	}

	internal unsafe static void Resize(std.me* self, ulong _Newsize, uint* _Val)
	{
		emd(self, _Newsize, _Val);
	}

	/// <summary>
	/// Number of 32-bit words needed for _Count bits, rounded up: 33 bits give (33+31)&gt;&gt;5 =
	/// 2, 32 give 1, and 0 give 0.
	/// </summary>
	internal static ulong WordCount(ulong _Count)
	{
		return _Count + 31 >> 5;
	}

	/// <summary>
	/// Derives a bit limit from the word vector's limit. Above 288,230,376,151,711,743 (2^58 - 1)
	/// words the bit count would exceed long.MaxValue, so that value is returned; otherwise the
	/// result is words × 32. With MaxSize(me) at 2^62 - 1, the first branch is taken.
	/// </summary>
	internal unsafe static ulong MaxSize(std.kx* self)
	{
		ulong maxWords = MaxSize((std.me*)self);
		if (maxWords > 288230376151711743uL)
		{
			return 9223372036854775807uL;
		}
		return maxWords * 32;
	}

	[SpecialName]
	internal unsafe static std.lx* Assign(std.lx* self, std.lx* A_0)
	{
		return self;
	}

	[SpecialName]
	internal unsafe static std.mi* Assign(std.mi* self, std.mi* A_0)
	{
		return self;
	}

	internal unsafe static std.mt* InitIterator(std.mt* self, uint* A_0, std._Container_base0* A_1)
	{
		*(uint**)self = A_0;
		return self;
	}

	internal unsafe static std.kc._Grp_t* Forward(std.kc._Grp_t* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.kc._Grp_t* AddressOf(std.kc._Grp_t* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static std._Loop_vals_t* Forward(std._Loop_vals_t* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std._Loop_vals_t* AddressOf(std._Loop_vals_t* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static std._Loop_vals_t* ReadPointer(std._Loop_vals_t** _Val)
	{
		return *_Val;
	}

	internal unsafe static sbyte** ForwardRef(sbyte** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Same threshold as FindTrivial: values from 0 to 127 count as single-byte.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsSingleByte(byte* _Val)
	{
		return *_Val <= 127u;
	}

	internal unsafe static sbyte* Find(sbyte* _First, sbyte* _Last, byte _Val)
	{
		return (sbyte*)__std_find_trivial_1(_First, _Last, _Val);
	}

	internal unsafe static sbyte* GetRawPointer(std.cs* _It)
	{
		return *(sbyte**)_It;
	}

	internal unsafe static std.kf* AllocateCount(std.mh* _Al, ulong* _Count)
	{
		return Allocate(_Al, *_Count);
	}

	internal unsafe static std.kf* LoadPointer(std.kf** _It)
	{
		return *_It;
	}

	internal unsafe static std.eb* Forward(std.eb* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.lx* Forward(std.lx* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.kc._Grp_t** ForwardArg(std.kc._Grp_t** _Arg)
	{
		return _Arg;
	}

	internal unsafe static uint** Forward(uint** _Arg)
	{
		return _Arg;
	}

	internal unsafe static uint* LoadPointer(uint** _It)
	{
		return *_It;
	}

	internal unsafe static uint* ReadPointer(uint** _Val)
	{
		return *_Val;
	}

	internal unsafe static uint* CopyN(uint* _First, ulong _Count, uint* _Dest)
	{
		return elu(_First, _Count, _Dest);
	}

	internal unsafe static std.mi* Forward(std.mi* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Three-step exchange of two node pointers.
	/// </summary>
	internal unsafe static void Swap(std._Node_base** _Left, std._Node_base** _Right)
	{
		std._Node_base* temp = *_Left;
		*_Left = *_Right;
		*_Right = temp;
	}

	internal unsafe static std.mw* Forward(std.mw* _Val)
	{
		return _Val;
	}

	internal unsafe static uint* Copy(uint* _First, uint* _Last, uint* _Dest)
	{
		return epc(_First, _Last, _Dest);
	}

	/// <summary>
	/// Raises error_escape through exn when emg, asked for A_0 hex digits, returns nonzero.
	/// </summary>
	internal unsafe static void ReadHexDigits(std.kb* self, int A_0)
	{
		if (emg(self, 16, A_0, std.regex_constants.error_type.error_escape) != 0)
		{
			exn(std.regex_constants.error_type.error_escape);
		}
	}

	/// <summary>
	/// Returns true unless emg reports exactly 3 octal digits.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool LacksOctalDigits(std.kb* self)
	{
		return emg(self, 8, 3, std.regex_constants.error_type.error_escape) != 3;
	}

	internal unsafe static void Destroy(std.mv* self)
	{
	}

	internal unsafe static ulong MaxSize(std.lx* A_0)
	{
		return 1152921504606846975uL;
	}

	/// <summary>
	/// Runs dwn on the held vector only when the guard still refers to one.
	/// </summary>
	internal unsafe static void ReleaseBuffer(std.my* self)
	{
		std.kp* buffer = *(std.kp**)self;
		if (buffer != null)
		{
			dwn(buffer);
		}
	}

	/// <summary>
	/// Requests above 2^60 - 1 go to eji first; enf then grows the storage.
	/// </summary>
	internal unsafe static void Reserve(std.kp* self, ulong _Newcapacity)
	{
		if (_Newcapacity > MaxSize(self))
		{
			eji();
		}
		enf(self, _Newcapacity);
	}

	internal unsafe static std.kc._Grp_t* Allocate(std.lx* self, ulong _Count)
	{
		if (_Count > 1152921504606846975uL)
		{
			csi();
		}
		ulong size = _Count * 16;
		void* result;
		if (size == 0L)
		{
			result = null;
		}
		else if (size >= 4096)
		{
			result = ehu(size);
		}
		else
		{
			result = @new(size);
		}
		return (std.kc._Grp_t*)result;
	}

	/// <summary>
	/// 2^64 / 24 rounded down: 768,614,336,404,564,650 × 24 = 18,446,744,073,709,551,600.
	/// </summary>
	internal unsafe static ulong MaxSize(std.ln* self)
	{
		return 768614336404564650uL;
	}

	internal unsafe static sbyte* Data(std.gv* self)
	{
		return *(sbyte**)self;
	}

	internal unsafe static ulong MaxSize(std.ma* A_0)
	{
		return 1152921504606846975uL;
	}

	internal unsafe static std.ma* GetAllocatorRef(std.kw* self)
	{
		return (std.ma*)self;
	}

	/// <summary>
	/// Same 16-byte scheme as Allocate(lx).
	/// </summary>
	internal unsafe static std._Loop_vals_t* Allocate(std.ma* self, ulong _Count)
	{
		if (_Count > 1152921504606846975uL)
		{
			csi();
		}
		ulong size = _Count * 16;
		void* result;
		if (size == 0L)
		{
			result = null;
		}
		else if (size >= 4096)
		{
			result = ehu(size);
		}
		else
		{
			result = @new(size);
		}
		return (std._Loop_vals_t*)result;
	}

	internal unsafe static std.mi* GetAllocator(std.mr* self)
	{
		return (std.mi*)self;
	}

	internal unsafe static std.mi* GetAllocatorRef(std.mr* self)
	{
		return (std.mi*)self;
	}

	internal unsafe static std.ec* InitIterator(std.ec* self, uint* _Parg, std._Container_base0* _Pvector)
	{
		*(uint**)self = _Parg;
		return self;
	}

	/// <summary>
	/// 4-byte uint steps, so _Off = 5 adds 20 bytes.
	/// </summary>
	internal unsafe static std.mt* Advance(std.mt* self, long _Off)
	{
		*(long*)self = *(long*)self + _Off * 4;
		return self;
	}

	internal unsafe static std.mi* InitAllocator(std.mi* self, std.mi* _Al)
	{
		return self;
	}

	internal unsafe static void OrphanRange(std.me* self, uint* A_0, uint* A_1)
	{
	}

	/// <summary>
	/// 2^62 - 1 four-byte words stay within 64 bits.
	/// </summary>
	internal unsafe static ulong MaxSize(std.me* self)
	{
		return 4611686018427387903uL;
	}

	internal unsafe static std.gx* GetFacet(std.it* self)
	{
		return *(std.gx**)self;
	}

	internal unsafe static std.kc._Grp_t* ForwardArg(std.kc._Grp_t* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std._Loop_vals_t** Forward(std._Loop_vals_t** _Arg)
	{
		return _Arg;
	}

	internal unsafe static std._Loop_vals_t* ForwardArg(std._Loop_vals_t* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.kc._Grp_t* MoveArg(std.kc._Grp_t* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.kf* Forward(std.kf* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.kf* AddressOf(std.kf* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static std.kf* ReadPointer(std.kf** _Val)
	{
		return *_Val;
	}

	internal unsafe static sbyte* Copy(sbyte* _First, sbyte* _Last, sbyte* _Dest)
	{
		return equ(_First, _Last, _Dest);
	}

	internal unsafe static uint* Unfancy(uint* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static sbyte* Name(std._Cl_names* self)
	{
		return *(sbyte**)self;
	}

	/// <summary>
	/// Unequal lengths return false before the predicate is used; otherwise eoz compares element by
	/// element from both starts using a copy of the predicate.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool RangesEqual(sbyte* _First1, sbyte* _Last1, sbyte* _First2, sbyte* _Last2, std.ed _Pred)
	{
		if (_Last1 - _First1 != _Last2 - _First2)
		{
			return false;
		}
		std.ed predicate = _Pred;
		return eoz(_First1, _Last1, _First2, predicate);
	}

	internal unsafe static std._Node_base** Forward(std._Node_base** _Arg)
	{
		return _Arg;
	}

	internal unsafe static uint* Forward(uint* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.mi* ForwardArg(std.mi* _Arg)
	{
		return _Arg;
	}

	internal unsafe static uint** ForwardArg(uint** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Takes the node pointer from _Right, nulls _Right and stores the pointer in self, so
	/// afterwards only self holds it. The pointer is read into a local first, so when self ==
	/// _Right the node is still kept.
	/// </summary>
	internal unsafe static std.ne* MoveConstruct(std.ne* self, std.ne* _Right)
	{
		std._Node_assert* node = *(std._Node_assert**)_Right;
		*(void**)_Right = null;
		*(std._Node_assert**)self = node;
		return self;
	}

	internal static ulong GetByteSize16(ulong _Count)
	{
		if (_Count > 1152921504606846975uL)
		{
			csi();
		}
		return _Count * 16;
	}

	/// <summary>
	/// Returns the held node and nulls the holder, passing ownership to the caller.
	/// </summary>
	internal unsafe static std._Node_assert* Release(std.ne* self)
	{
		std._Node_assert* node = *(std._Node_assert**)self;
		*(void**)self = null;
		return node;
	}

	internal unsafe static std.ed* Init(std.ed* self, std.it* _Tr)
	{
		*(std.it**)self = _Tr;
		return self;
	}

	internal unsafe static void Destroy(std.nd* self)
	{
	}

	/// <summary>
	/// The new capacity is current + max(_Increase, 16, current/2), saturating at uint.MaxValue
	/// when the sum would overflow. With current 100 and _Increase 5, the step is max(5,16,50) =
	/// 50, giving 150; with current 0 and _Increase 3, the result is 16. With current
	/// 4,000,000,000, the step of 2,000,000,000 does not fit in the 294,967,295 left, so the result
	/// is uint.MaxValue.
	/// </summary>
	internal unsafe static uint GrowCapacity(std.mc* self, uint _Increase)
	{
		_Increase = _Increase >= 16u ? _Increase : 16u;
		// The current capacity is read from the first 4 bytes of self.
		uint current = (uint)*(int*)self;
		uint half = current >> 1;
		_Increase = _Increase >= half ? _Increase : half;
		if (uint.MaxValue > _Increase && uint.MaxValue - _Increase > current)
		{
			return current + _Increase;
		}
		return uint.MaxValue;
	}

	internal unsafe static ulong MaxSize(std.mh* A_0)
	{
		return 768614336404564650uL;
	}

	internal unsafe static std.mh* GetAllocatorRef(std.ln* self)
	{
		return (std.mh*)self;
	}

	internal unsafe static std.kf* Allocate(std.mh* self, ulong _Count)
	{
		if (_Count > 768614336404564650uL)
		{
			csi();
		}
		ulong size = _Count * 24;
		void* result;
		if (size == 0L)
		{
			result = null;
		}
		else if (size >= 4096)
		{
			result = ehu(size);
		}
		else
		{
			result = @new(size);
		}
		return (std.kf*)result;
	}

	internal unsafe static std.ma* GetAllocatorRef(std.mb* self)
	{
		return (std.ma*)self;
	}

	internal unsafe static std.ec* Advance(std.ec* self, long _Off)
	{
		*(long*)self = *(long*)self + _Off * 4;
		return self;
	}

	/// <summary>
	/// Runs egh on the held word vector only when the guard still refers to one.
	/// </summary>
	internal unsafe static void ReleaseBuffer(std.nf* self)
	{
		std.me* buffer = *(std.me**)self;
		if (buffer != null)
		{
			egh(buffer);
		}
	}

	internal unsafe static ulong MaxSize(std.mi* A_0)
	{
		return 4611686018427387903uL;
	}

	/// <summary>
	/// Requests above 2^62 - 1 go to eqj first; eql then grows the storage.
	/// </summary>
	internal unsafe static void Reserve(std.me* self, ulong _Newcapacity)
	{
		if (_Newcapacity > MaxSize(self))
		{
			eqj();
		}
		eql(self, _Newcapacity);
	}

	internal unsafe static sbyte** MoveRef(sbyte** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Bytes need no move semantics, so this copies through dzs exactly as UninitializedCopy does
	/// and returns _Dest plus the range length.
	/// </summary>
	internal unsafe static sbyte* UninitializedMove(sbyte* _First, sbyte* _Last, sbyte* _Dest, std.gl* _Al)
	{
		dzs(_First, _Last, _Dest);
		return _Dest + (_Last - _First);
	}

	internal unsafe static sbyte* GetPosition(sbyte** _It)
	{
		return *_It;
	}

	internal unsafe static std.kf** Forward(std.kf** _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.kf* ForwardArg(std.kf* _Arg)
	{
		return _Arg;
	}

	internal unsafe static uint* ForwardArg(uint* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void Construct(std.mi* __unnamed000, uint* _Ptr, uint* value)
	{
		*(int*)_Ptr = *(int*)value;
	}

	internal unsafe static sbyte* UnwrapAdvance(sbyte** _It, long _Off)
	{
		return *_It;
	}

	internal unsafe static uint* AllocateCount(std.mi* _Al, ulong* _Count)
	{
		return Allocate(_Al, *_Count);
	}

	internal unsafe static uint* UnwrapPointer(uint** _It)
	{
		return *_It;
	}

	internal unsafe static std._Node_type* Forward(std._Node_type* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.ne* Init(std.ne* self, std._Node_assert* _Ptr)
	{
		*(std._Node_assert**)self = _Ptr;
		return self;
	}

	internal unsafe static std.ng* Forward(std.ng* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Stores the node pointer read from value; the tag and _Val1 arguments only select this
	/// overload.
	/// </summary>
	internal unsafe static std.nh* Init(std.nh* self, std._One_then_variadic_args_t __unnamed000, std.ng* _Val1, std._Node_assert** value)
	{
		*(long*)self = *(long*)value;
		return self;
	}

	internal unsafe static std._Node_assert* Exchange(std._Node_assert** _Val, void** _New_val)
	{
		std._Node_assert* old = *_Val;
		*(void**)_Val = *_New_val;
		return old;
	}

	internal static ulong GetByteSize24(ulong _Count)
	{
		if (_Count > 768614336404564650uL)
		{
			csi();
		}
		return _Count * 24;
	}

	internal unsafe static std.ng* GetFirst(std.nh* self)
	{
		return (std.ng*)self;
	}

	internal unsafe static std.ng* GetFirst(std.ne* self)
	{
		return (std.ng*)self;
	}

	internal unsafe static std.mh* GetAllocatorRef(std.lz* self)
	{
		return (std.mh*)self;
	}

	internal unsafe static void VerifyOffset(std.ec* self, long _Off)
	{
	}

	internal unsafe static uint* MoveArg(uint* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void ConstructCopy(std.mi* __unnamed000, uint* _Ptr, uint* value)
	{
		*(int*)_Ptr = *(int*)value;
	}

	internal unsafe static std.nh* Init(std.nh* self, std._Zero_then_variadic_args_t __unnamed000, std._Node_assert** value)
	{
		*(long*)self = *(long*)value;
		return self;
	}

	internal unsafe static std._Node_assert** Forward(std._Node_assert** _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.mg** Forward(std.mg** _Val)
	{
		return _Val;
	}

	internal unsafe static uint* Allocate(std.mi* self, ulong _Count)
	{
		if (_Count > 4611686018427387903uL)
		{
			csi();
		}
		ulong size = _Count * 4;
		void* result;
		if (size == 0L)
		{
			result = null;
		}
		else if (size >= 4096)
		{
			result = ehu(size);
		}
		else
		{
			result = @new(size);
		}
		return (uint*)result;
	}

	internal unsafe static sbyte* ForwardRef(sbyte* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void ConstructMove(std.gl* __unnamed000, sbyte* _Ptr, sbyte* value)
	{
		*_Ptr = *value;
	}

	internal unsafe static uint* Move(uint* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void ConstructMove(std.mi* __unnamed000, uint* _Ptr, uint* value)
	{
		*(int*)_Ptr = *(int*)value;
	}

	internal unsafe static std._Node_assert** ForwardArg(std._Node_assert** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Copies through equ instead of dzs; the returned end pointer is computed the same way.
	/// </summary>
	internal unsafe static sbyte* UninitializedCopyChecked(sbyte* _First, sbyte* _Last, sbyte* _Dest, std.gl* _Al)
	{
		equ(_First, _Last, _Dest);
		return _Dest + (_Last - _First);
	}

	internal unsafe static sbyte* GetUnwrapped(sbyte** _It)
	{
		return *_It;
	}

	internal unsafe static void Destroy(PeltaTor.NativeToJsCallback* self)
	{
	}

	internal unsafe static void Destroy(privolor.IJsNativeBridgeUI* self)
	{
	}

	/// <summary>
	/// Ignores self and forwards to the UI of the PrivoLorWebWrapper singleton, so every
	/// PrivoLorWebUI instance drives the same page switch; SwitchToMainPage below does the same.
	/// </summary>
	internal unsafe static void SwitchToValidatePage(PeltaTor.PrivoLorWebUI* self)
	{
		PeltaTor.PrivoLorWebWrapper.GetInstance().GetUI().SwitchToValidatePage();
	}

	internal unsafe static void SwitchToMainPage(PeltaTor.PrivoLorWebUI* self)
	{
		PeltaTor.PrivoLorWebWrapper.GetInstance().GetUI().SwitchToMainPage();
	}

	internal unsafe static void Destroy(PeltaTor.PrivoLorWebUI* self)
	{
	}

	internal unsafe static void Destroy(privolor.IPrivoLorWebUI* self)
	{
	}

	/// <summary>
	/// The value lies at byte offset 32 of the node the iterator points to.
	/// </summary>
	internal unsafe static std.qs* Value(std.qr* self)
	{
		return (std.qs*)(*(byte**)self + 32);
	}

	/// <summary>
	/// Hands back the buffer and nulls the holder, so the caller now owns the buffer.
	/// </summary>
	internal unsafe static sbyte* Release(msclr.interop.details.qu* self)
	{
		sbyte* buffer = *(sbyte**)self;
		*(void**)self = null;
		return buffer;
	}

	internal unsafe static sbyte* Get(msclr.interop.details.qu* self)
	{
		return *(sbyte**)self;
	}

	/// <summary>
	/// Passes the held pointer to exv but leaves it stored in the holder.
	/// </summary>
	internal unsafe static void Free(msclr.interop.details.qu* self)
	{
		exv(*(void**)self);
	}

	/// <summary>
	/// Stores exl's result in the holder, replacing any pointer already held.
	/// </summary>
	internal unsafe static msclr.interop.details.qu* Allocate(msclr.interop.details.qu* self, ulong _size)
	{
		*(void**)self = exl(_size);
		return self;
	}

	internal unsafe static std.qr* InitIterator(std.qr* self, std.qw* _Pnode, std.qx* _Plist)
	{
		*(std.qw**)self = _Pnode;
		return self;
	}

	internal unsafe static std.qx* GetFirst(std.qt* self)
	{
		return (std.qx*)self;
	}

	internal unsafe static std.qx* Forward(std.qx* _Val)
	{
		return _Val;
	}

	internal unsafe static void* @new(ulong __unnamed000, void* _Where, d.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void Destroy(PhotoGalleryUI* self)
	{
	}

	internal unsafe static void Destroy(privolor.IPhotoGalleryUI* self)
	{
	}

	internal unsafe static void* @new(ulong __unnamed000, void* _Where, j.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	/// <summary>
	/// A request for 0 bytes is raised to 1 so that malloc gets a nonzero size, and a null from
	/// malloc goes to exq. For example, _Size 0 calls malloc(1) and _Size 64 calls malloc(64).
	/// </summary>
	internal unsafe static void* AllocateOrThrow(ulong _Size)
	{
		long size;
		if (_Size <= 0)
		{
			size = 1L;
		}
		else
		{
			size = (long)_Size;
		}
		void* memory = malloc((ulong)size);
		if (memory == null)
		{
			exq();
		}
		return memory;
	}

	internal unsafe static void FreeMemory(void* _Ptr)
	{
		free(_Ptr);
	}

	/// <summary>
	/// Empties the global facet list cnf. Each node's first field is the next pointer, so the head
	/// is advanced before eun runs on the detached node and free releases it. The loop ends with
	/// cnf null, and an empty list does nothing.
	/// </summary>
	internal unsafe static void ReleaseFacets(std._Fac_tidy_reg_t* self)
	{
		if (cnf != null)
		{
			do
			{
				std._Fac_node* node = cnf;
				cnf = *(std._Fac_node**)cnf;
				eun(node);
				free(node);
			}
			while (cnf != null);
		}
	}

	/// <summary>
	/// eun always runs. Bit 1 of A_0 asks for the memory to be released as well, and bit 4 then
	/// picks delete with a 16-byte size instead of free. A_0 = 1 calls free, 5 calls delete(self,
	/// 16), and 0 releases nothing; self is returned in every case.
	/// </summary>
	internal unsafe static void* DeletingDestructor(std._Fac_node* self, uint A_0)
	{
		eun(self);
		if ((A_0 & 1u) != 0)
		{
			if ((A_0 & 4u) == 0)
			{
				free(self);
			}
			else
			{
				delete(self, 16uL);
			}
		}
		return self;
	}

	/// <summary>
	/// Registers eut with _atexit_m so that it runs when the exit list is processed.
	/// </summary>
	internal unsafe static void RegisterFacetCleanup()
	{
		_atexit_m((delegate*<void>)(&eut));
	}

	/// <summary>
	/// Rebuilds a GCHandle from lockHandle and returns it boxed, or null when no handle pointer is
	/// stored.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static ValueType GetLockObject()
	{
		if (lockHandle != null)
		{
			IntPtr handle = new IntPtr(lockHandle);
			return GCHandle.FromIntPtr(handle);
		}
		return null;
	}

	/// <summary>
	/// lockHandle is set to null before eux receives the new object.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void SetLockObject(object value)
	{
		lockHandle = null;
		eux(value);
	}

	/// <summary>
	/// The lock counts as initialized whenever euy returns a non-null object.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsLockInitialized()
	{
		return euy() != null;
	}

	/// <summary>
	/// The first reference creates a new lock object and resets the count to 0, and every call then
	/// adds one. Two calls on a fresh module leave lockCount at 2 with one object.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void AddLockReference()
	{
		if (!IsLockInitialized())
		{
			SetLockObject(new object());
			lockCount = 0;
		}
		lockCount = lockCount + 1;
	}

	/// <summary>
	/// Each call pairs with an earlier AddLockReference, and euz runs when the count reaches
	/// exactly 0.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void RemoveLockReference()
	{
		lockCount = lockCount - 1;
		if (lockCount == 0)
		{
			euz();
		}
	}

	/// <summary>
	/// Locks the object euy returns through Monitor. Monitor.Exit throws
	/// SynchronizationLockException on a thread that does not hold the lock, so ExitLock must
	/// follow EnterLock on the same thread.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void EnterLock()
	{
		Monitor.Enter(euy());
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void ExitLock()
	{
		Monitor.Exit(euy());
	}

	/// <summary>
	/// Takes the lock only if one exists; false means the lock was not initialized, since EnterLock
	/// blocks until it acquires the lock.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryEnterLock()
	{
		bool result = false;
		if (IsLockInitialized())
		{
			EnterLock();
			result = true;
		}
		return result;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryExitLock()
	{
		bool result = false;
		if (IsLockInitialized())
		{
			ExitLock();
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Adds a reference, creating the lock if needed, and then reports whether a lock object
	/// exists.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool InitializeLock()
	{
		AddLockReference();
		return IsLockInitialized();
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void UninitializeLock()
	{
		RemoveLockReference();
	}

	/// <summary>
	/// Once the lock is referenced, allocates a 256-byte unmanaged block and stores its encoded
	/// address in both cnq and cnu, so the list starts empty. It records 32 slots and returns 1, or
	/// 0 when InitializeLock does not report success.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static int _initatexit_m()
	{
		bool flag = true;
		int result = 0;
		if (InitializeLock() == flag)
		{
			// AllocHGlobal throws OutOfMemoryException on failure rather than returning zero.
			IntPtr intPtr = Marshal.AllocHGlobal(256);
			cnq = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
			cnu = cnq;
			cnr = 32uL;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Same set-up for the per-domain list, but it returns 1 whether or not the lock step succeeds.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
		bool flag = true;
		if (InitializeLock() == flag)
		{
			IntPtr intPtr = Marshal.AllocHGlobal(256);
			__onexitbegin_app_domain = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32uL;
		}
		return 1;
	}

	/// <summary>
	/// Widens the int count to ulong and calls the ulong overload.
	/// </summary>
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void __ehvec_dtor(void* ptr, ulong size, int count, delegate*<void*, void> destructor)
	{
		__ehvec_dtor(ptr, size, (ulong)count, destructor);
	}

	/// <summary>
	/// Wraps both the original failure and the exception raised while handling it, with a fixed
	/// message.
	/// </summary>
	internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
	{
		throw new b.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	internal static void ThrowModuleLoadException(string errorMessage)
	{
		throw new b.ModuleLoadException(errorMessage);
	}

	internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
	{
		throw new b.ModuleLoadException(errorMessage, innerException);
	}

	internal static void RegisterModuleUninitializer(EventHandler handler)
	{
		b.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	/// <summary>
	/// DllMain reasons 0 (DLL_PROCESS_DETACH) and 1 (DLL_PROCESS_ATTACH) return false, and any
	/// other reason returns true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool __scrt_is_safe_for_managed_code()
	{
		switch (__scrt_native_dllmain_reason)
		{
		case 0:
		case 1:
			return false;
		}
		return true;
	}

	[SecuritySafeCritical]
	internal unsafe static int KeepAliveCallback(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	/// <summary>
	/// Native start-up is needed when evr holds and cpd is clear, or when evs holds, cpj is clear
	/// and the native start-up state is still uninitialized.
	/// </summary>
	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ShouldInitializeNative()
	{
		return (evr() && !cpd) || (evs() && !cpj && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsInitializedFlagSet()
	{
		return cpb;
	}

	/// <summary>
	/// Stores the failure message first, so that if evv throws, InitializeLanguageSupport's handler
	/// reports this message.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static void InitializeDefaultDomain(b.LanguageSupport* self)
	{
		SetHandleString((sc*)self, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		evv();
	}

	/// <summary>
	/// Stores its own failure message and then registers OnDomainUnload for the unload events.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void InitializeUninitializer(b.LanguageSupport* self)
	{
		SetHandleString((sc*)self, "The C++ module failed to load during registration for the unload events.\n");
		RegisterModuleUninitializer(new EventHandler(OnDomainUnload));
	}

	[SecurityCritical]
	internal static void ExitAppDomain()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// Runs _exit_callback and clears cpd. If cpg is set, it also runs _cexit, resets the native
	/// start-up state to uninitialized and clears cpg. Finally it clears cpj and returns 0.
	/// </summary>
	[SecurityCritical]
	internal unsafe static int ExitCallback(void* cookie)
	{
		_exit_callback();
		cpd = false;
		if (cpg)
		{
			_cexit();
			__scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
			cpg = false;
		}
		cpj = false;
		return 0;
	}

	/// <summary>
	/// Does nothing until initialized is set, and the atomic exchange on uninitialized lets only
	/// the first caller through. It decrements the domain count cpe, runs ExitAppDomain, and calls
	/// ewm only when that decrement reached 0.
	/// </summary>
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[PrePrepareMethod]
	internal static void OnDomainUnload(object A_0, EventArgs A_1)
	{
		if (initialized != 0 && Interlocked.Exchange(ref uninitialized, 1) == 0)
		{
			// The last-domain result is taken from this one decrement before ExitAppDomain runs.
			bool lastDomain = Interlocked.Decrement(ref cpe) == 0;
			ExitAppDomain();
			if (lastDomain)
			{
				ewm();
			}
		}
	}

	/// <summary>
	/// Used on the load-failure path. It lowers cpe as OnDomainUnload does, and turns any exception
	/// from that tear-down into a nested ModuleLoadException carrying both innerException and the
	/// new failure.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void Cleanup(b.LanguageSupport* self, Exception innerException)
	{
		try
		{
			bool lastDomain = Interlocked.Decrement(ref cpe) == 0;
			ExitAppDomain();
			if (lastDomain)
			{
				ewm();
			}
		}
		catch (Exception nestedException)
		{
			ThrowNestedModuleLoadException(innerException, nestedException);
		}
		catch
		{
			ThrowNestedModuleLoadException(innerException, null);
		}
	}

	/// <summary>
	/// Allocates the GCHandle that holds the failure message; DestroyLanguageSupport frees it.
	/// </summary>
	[SecurityCritical]
	internal unsafe static b.LanguageSupport* CreateLanguageSupport(b.LanguageSupport* self)
	{
		AllocateHandle((sc*)self);
		return self;
	}

	[SecurityCritical]
	internal unsafe static void DestroyLanguageSupport(b.LanguageSupport* self)
	{
		FreeHandle((sc*)self);
	}

	/// <summary>
	/// Stores a general failure message, counts this domain in cpe, then runs ewj. On any exception
	/// it calls Cleanup only if the count was taken, then throws ModuleLoadException with the
	/// message the last step stored.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void InitializeLanguageSupport(b.LanguageSupport* self)
	{
		bool counted = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			SetHandleString((sc*)self, "The C++ module failed to load.\n");
			// The increment and the counted flag sit in the finally block of a prepared
			// constrained region, which a thread abort does not interrupt. As a result, cpe and
			// counted cannot disagree.
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref cpe);
				counted = true;
			}
			ewj(self);
		}
		catch (Exception ex)
		{
			// If Cleanup fails, it throws the nested exception itself, and the ModuleLoadException
			// below is not reached.
			if (counted)
			{
				Cleanup(self, ex);
			}
			ThrowModuleLoadException(GetHandleString((sc*)self), ex);
		}
		catch
		{
			if (counted)
			{
				Cleanup(self, null);
			}
			ThrowModuleLoadException(GetHandleString((sc*)self), null);
		}
	}

	/// <summary>
	/// The first 8 bytes of self hold a GCHandle's IntPtr. The handle's target is read back as a
	/// string, which is null if none was set.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static string GetHandleString(sc* self)
	{
		IntPtr target = new IntPtr(*(long*)self);
		GCHandle gCHandle = (GCHandle)target;
		return (string)gCHandle.Target;
	}

	/// <summary>
	/// Replaces the target of the existing handle without allocating a new one, so AllocateHandle
	/// must have run first.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static sc* SetHandleString(sc* self, string t)
	{
		IntPtr target = new IntPtr(*(long*)self);
		GCHandle gCHandle = (GCHandle)target;
		gCHandle.Target = t;
		return self;
	}

	/// <summary>
	/// Frees the handle and zeroes the field, so the old value is not read again as a handle.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeHandle(sc* self)
	{
		IntPtr target = new IntPtr(*(long*)self);
		GCHandle gCHandle = (GCHandle)target;
		gCHandle.Free();
		*(long*)self = 0L;
	}

	/// <summary>
	/// Allocates a normal GCHandle with a null target and stores its pointer in the first 8 bytes.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static sc* AllocateHandle(sc* self)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(void**)self = intPtr.ToPointer();
		return self;
	}

	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		return typeof(b.ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// Treats the value of methodToken as a metadata token in this module, resolves it to a method
	/// handle, and returns that method's native entry point from GetFunctionPointer.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
	{
		ModuleHandle module = GetThisModuleHandle();
		RuntimeMethodHandle method = module.ResolveMethodHandle((int)(nint)methodToken);
		IntPtr intPtr = method.GetFunctionPointer();
		return (delegate*<void*>)intPtr.ToPointer();
	}
}
