/*
 * Gathers the shared state and the native entry points of the Module1 partial class. It holds
 * static fields pinned at fixed addresses, so native code can keep pointers to them, and extern
 * declarations that reach Win32 kernel, registry, shell, version-resource and COM calls, C runtime
 * routines and C++ standard-library helpers. No method here has a managed body: each call hands
 * raw pointers straight to native code, so callers pin managed buffers, size them and free
 * whatever the native side allocates. Several declarations only work as ordered sets: open, query
 * and close for registry keys; find first, next and close for directory scans; size, fetch and
 * query for version data; and initialize, create and uninitialize for COM.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;

internal unsafe partial class Module1
{
    /// <summary>
    /// Declared as ulong so it has the width of a native size_t in a 64-bit process.
    /// FixedAddressValueType keeps the field at one address for its whole lifetime, so a native
    /// pointer taken to it stays valid.
    /// </summary>
    [FixedAddressValueType]
    internal static ulong __exit_list_size_app_domain;
    
    /// <summary>
    /// Start of a table of parameterless unmanaged function pointers, whose other bound is
    /// __onexitend_app_domain. The delegate*&lt;void&gt; element type means each entry is called
    /// with no arguments and returns nothing.
    /// </summary>
    [FixedAddressValueType]
    internal static delegate*<void>* __onexitbegin_app_domain;
    
    
    /// <summary>
    /// Subtracting __onexitbegin_app_domain from this pointer yields a count of entries, not bytes.
    /// C# scales differences of delegate*&lt;void&gt;* by the 8-byte pointer size of a 64-bit
    /// process, so addresses 32 bytes apart give 4.
    /// </summary>
    [FixedAddressValueType]
    internal static delegate*<void>* __onexitend_app_domain;
    
    
    /// <summary>
    /// Held as void*, so any reader must cast it to the element type it expects. The attribute
    /// fixes the address of the field itself, which matters when native code stores a pointer to
    /// the field rather than a copy of its value.
    /// </summary>
    [FixedAddressValueType]
    internal static void* ExitListPointer;
    
    [FixedAddressValueType]
    internal static int ExitListCount;
    
    /// <summary>
    /// Counters such as ThreadCount and LockDepth get only a fixed address from the attribute, not
    /// any synchronization. Concurrent updates from managed code need Interlocked calls or a lock,
    /// and native code that writes them through a pointer has to follow the same discipline.
    /// </summary>
    [FixedAddressValueType]
    internal static int ThreadCount;
    
    /// <summary>
    /// A C# bool occupies one byte, so native code reading this field through a pointer must read a
    /// single byte, where zero means false.
    /// </summary>
    [FixedAddressValueType]
    internal static bool IsInitialized;
    
    [FixedAddressValueType]
    internal static int LockDepth;
    
    /// <summary>
    /// Each of the four Progress statics sits at its own fixed address, so a native pointer to one
    /// of them never aliases the others.
    /// </summary>
    [FixedAddressValueType]
    internal static b.Progress PrimaryProgress;
    
    [FixedAddressValueType]
    internal static b.Progress SecondaryProgress;

    [FixedAddressValueType]
    internal static b.Progress TertiaryProgress;

    [FixedAddressValueType]
    internal static b.Progress QuaternaryProgress;



    
    /// <summary>
    /// Reverses EncodePointer using a value private to the current process, so a pointer encoded
    /// here decodes correctly only in this process. Decoding a pointer that was never encoded
    /// yields an unusable address. The reliability contract allows the call inside a constrained
    /// execution region, since it cannot corrupt state.
    /// </summary>
    [DllImport("KERNEL32.dll")]
    [SuppressUnmanagedCodeSecurity] [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
     public static extern void* DecodePointer(void* _Ptr);

    
    /// <summary>
    /// The result is an encoded form of _Ptr and must pass through DecodePointer before it is
    /// dereferenced or called. Encoding is not idempotent: a value encoded twice and decoded once
    /// is still encoded.
    /// </summary>
    [DllImport("KERNEL32.dll")]
    [SuppressUnmanagedCodeSecurity] [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
     public static extern void* EncodePointer(void* _Ptr);

    
    /// <summary>
    /// Declarations marked SetLastError capture the thread's last Win32 error right after the
    /// native call returns. Read it with Marshal.GetLastWin32Error before any other interop call
    /// can overwrite it. Pointer parameters pass through unchanged with no marshaling. In a 64-bit
    /// process the Cdecl setting has no effect, because x64 has a single calling convention.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern std._Locinfo* CreateLocInfo(std._Locinfo* p0, sbyte* p1);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DestroyLocInfo(std._Locinfo* p0);

    
    /// <summary>
    /// The _Collvec written through p1 has the same type that _Strcoll and TransformCollated take
    /// as their last argument.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern _Collvec* GetCollateVector(std._Locinfo* p0, _Collvec* p1);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern _Cvtvec* GetConvertVector(std._Locinfo* p0, _Cvtvec* p1);

    
    /// <summary>
    /// The result is typed ushort*, not char*, so cast it to char* before reading it as UTF-16
    /// text.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern ushort* GetDecimalPointWide(std._Locinfo* p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern ushort* GetThousandsSepWide(std._Locinfo* p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern std.locale.facet* GetFacetByIndex(std.locale.facet* p0, ulong p1);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DestroyFacet(std.locale.facet* p0);

    
    /// <summary>
    /// The return is marshaled as one byte (I1), matching a C++ bool. Without this, the runtime
    /// would read four bytes as a Win32 BOOL and could pick up stray upper bytes. The other bool
    /// returns and bool arguments marked I1 below follow the same rule.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.I1)]
    internal static extern bool IsCharInClass(std.gb* p0, short p1, sbyte p2);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern sbyte ToCharOrDefault(std.gb* p0, sbyte p1);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern sbyte* ToCharRange(std.gb* p0, sbyte* p1, sbyte* p2);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern ulong RegisterFacets(std.locale.facet** p0, std.locale* p1);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern sbyte* GetStreamName(std.iu* p0);

    
    /// <summary>
    /// Win32 BOOL arguments appear as int, so pass 1 for TRUE. The descriptor at p0 must first be
    /// set up by InitializeSecurityDescriptor. p1 says whether a DACL is present, p2 supplies it
    /// and p3 marks it as defaulted. The descriptor refers to the ACL rather than copying it, so
    /// the ACL must outlive the descriptor.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int SetSecurityDescriptorDacl(void* p0, int p1, _ACL* p2, int p3);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern long _Xtime_get_ticks();

    
    /// <summary>
    /// p0 is the program path or null, and p1 is the command line. p2 and p3 are the security
    /// attributes for the new process and thread. p4 is nonzero to let the child inherit
    /// inheritable handles, such as pipe ends. p5 holds creation flags, p6 an environment block or
    /// null to copy this one, and p7 a working directory or null. p8 is a startup structure whose
    /// size field must be set first, and p9 receives the process and thread handles and ids.
    /// Nonzero means success, and both returned handles then need CloseHandle.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int CreateProcessA(sbyte* p0, sbyte* p1, _SECURITY_ATTRIBUTES* p2, _SECURITY_ATTRIBUTES* p3, int p4, uint p5, void* p6, sbyte* p7, _STARTUPINFOA* p8, _PROCESS_INFORMATION* p9);

    
    /// <summary>
    /// Returns a Win32 error code rather than a BOOL: zero means success, and the last-error value
    /// is not how this API reports failure. Call it once for every key opened by RegOpenKeyExA or
    /// RegOpenKeyExW. Predefined root keys need no close.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int RegCloseKey(HKEY__* p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern sbyte* FindCharacter(sbyte* p0, int p1);

    
    /// <summary>
    /// p0 is the code page, p2 and p3 are the UTF-16 source and its length, and p4 and p5 are the
    /// byte buffer and its size. With p5 = 0, the call returns the bytes needed and writes nothing.
    /// With p3 = -1, the source is read up to its terminator and the terminator is counted, so
    /// "abc" in UTF-8 needs 4 bytes. p6 and p7 must be null when the code page is UTF-8.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int ParseInt(sbyte* p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void FreeMemory(void* p0);

    
    /// <summary>
    /// Fills the structure with the values the current process was started with. The string
    /// pointers inside refer to memory held by the process, not by the caller's buffer.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void GetStartupInfoA(_STARTUPINFOA* p0);

    
    /// <summary>
    /// Returns seconds since the C runtime epoch as a 64-bit value and also stores it through p0
    /// when p0 is not null. A result of -1 signals failure. The value is what _localtime64_s
    /// expects through its second argument.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern long _time64(long* p0);

    
    /// <summary>
    /// Raises a native C++ exception, where p0 is the thrown object and p1 the type descriptor that
    /// catch handlers match against. The call does not return to its caller.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    
    /// <summary>
    /// There is no DllImport here, so no library, error-capture or calling-convention settings
    /// apply. The Unmanaged and PreserveSig flags mark the method as native code called with its
    /// signature exactly as written, with no HRESULT-to-exception conversion. Every other
    /// declaration of this form follows the same rule.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void* AllocateRaw(ulong p0);

    
    /// <summary>
    /// p5 is both input and output: pass the buffer size in bytes, and on return it holds the bytes
    /// written. If the result is ERROR_MORE_DATA (234), it holds the bytes needed instead. Passing
    /// p4 as null with a non-null p5 asks for the size alone. String data need not end in a
    /// terminator, so allow one extra byte and write the terminator yourself.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int RegQueryValueExA(HKEY__* p0, sbyte* p1, uint* p2, uint* p3, byte* p4, uint* p5);

    
    /// <summary>
    /// Scans the 2-byte elements in [p0, p1) for the value p2 and returns a pointer to the first
    /// match, or p1 when nothing matches. The _1 and _2 suffixes on these helpers give the element
    /// width in bytes.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void* __std_find_trivial_2(void* p0, void* p1, ushort p2);

    
    /// <summary>
    /// A C long is 32 bits here, hence the int return. p1 receives a pointer just past the last
    /// digit parsed, and p2 is the base, where 0 picks the base from any prefix. For example,
    /// "42abc" in base 10 returns 42 and leaves p1 at 'a', while "0x1F" in base 0 returns 31.
    /// Out-of-range input returns LONG_MAX or LONG_MIN and sets errno to ERANGE, which can be read
    /// through _errno.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int strtol(sbyte* p0, sbyte** p1, int p2);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern char* FindWideSubstring(char* p0, char* p1);

    
    /// <summary>
    /// Closes process, thread, pipe and file handles. Search handles from FindFirstFileW need
    /// FindClose instead, and registry keys need RegCloseKey. After CreateProcessA, both the
    /// process handle and the thread handle in the information structure must be closed.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int CloseHandle(void* p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int CompareWideIgnoreCase(char* p0, char* p1);

    
    /// <summary>
    /// Returns the address of the calling thread's own errno, so one thread never sees another
    /// thread's value through this pointer. Read it right after the call that set it, before any
    /// other C runtime call can change it.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int* _errno();

    
    /// <summary>
    /// Returns nonzero on success. For a read-only or missing file it returns 0, with the reason in
    /// the last error.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int DeleteFileW(char* p0);

    
    /// <summary>
    /// Needs the size from GetFileVersionInfoSizeW first. p2 is that size and p3 a buffer of at
    /// least that many bytes; the API ignores p1. The filled buffer is then read with
    /// VerQueryValueW.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int GetFileVersionInfoW(char* p0, uint p1, uint p2, void* p3);

    
    /// <summary>
    /// Finds the first place where the p3 two-byte elements starting at p2 occur entirely inside
    /// [p0, p1). It returns a pointer to the start of that match, or p1 when there is none. An
    /// empty pattern (p3 = 0) matches at p0.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void* __std_search_2(void* p0, void* p1, void* p2, ulong p3);

    
    /// <summary>
    /// Compares the ranges [p0, p1) and [p2, p3) under the collation rules in p4, returning a
    /// negative, zero or positive value as strcmp does. The ranges need no terminator, since their
    /// ends are given.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int _Strcoll(sbyte* p0, sbyte* p1, sbyte* p2, sbyte* p3, _Collvec* p4);

    
    /// <summary>
    /// Returns the last 2-byte element in [p0, p1) equal to p2, or p1 itself when none match.
    /// Compare the result against p1, not null, to detect a miss.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void* __std_find_last_trivial_2(void* p0, void* p1, ushort p2);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int SHCreateDirectory(HWND__* p0, char* p1);

    
    /// <summary>
    /// Returns nonzero when the path names an existing file or an existing directory, so it cannot
    /// tell the two apart. GetFileAttributesW can.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int PathFileExistsW(char* p0);

    
    /// <summary>
    /// Releases the exception held in the exception_ptr storage at p0. Each slot filled by
    /// __ExceptionPtrCopy needs exactly one destroy.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void __ExceptionPtrDestroy(void* p0);

    
    /// <summary>
    /// Reads key p1 from section p0 of the file p5 into p3, which holds p4 UTF-16 characters, and
    /// falls back to p2 when the key is missing. The result counts the characters copied, without
    /// the terminator. When the text does not fit, it is cut short and the result is p4 - 1; with
    /// p4 = 16, a return of 15 means the value may be truncated. A p5 without a full path is looked
    /// up in the Windows directory.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint GetPrivateProfileStringW(char* p0, char* p1, char* p2, char* p3, uint p4, char* p5);

    
    /// <summary>
    /// The counterpart of WideCharToMultiByte: p2 and p3 are the source bytes and their length, and
    /// p4 and p5 the UTF-16 buffer and its size in characters. With p5 = 0, the call returns the
    /// characters needed. With p3 = -1, the terminator is converted and counted, so "abc" needs 4
    /// characters.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int MultiByteToWideChar(uint p0, uint p1, sbyte* p2, int p3, char* p4, int p5);

    
    /// <summary>
    /// Sized deallocation: p1 must equal the size the block was allocated with, and p0 must come
    /// from the matching allocation routine.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void delete(void* p0, ulong p1);

    
    /// <summary>
    /// Reports an invalid argument through the C runtime's invalid-parameter handler. With the
    /// default handler the process ends, so code after this call runs only if a custom handler
    /// returns.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _invalid_parameter_noinfo();

    
    /// <summary>
    /// Copies exception data from p0 into p1 and duplicates the message when p0 owns it. Each copy
    /// must later be freed by its own __std_exception_destroy.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void __std_exception_copy(__std_exception_data* p0, __std_exception_data* p1);

    
    /// <summary>
    /// p1 is the CSIDL folder id, p2 an access token or null for the current user, p3 flags, and p4
    /// a buffer of at least MAX_PATH (260) UTF-16 characters. It returns an HRESULT, zero (S_OK) on
    /// success, and the returned path has no trailing backslash.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int SHGetFolderPathW(HWND__* p0, int p1, void* p2, uint p3, char* p4);

    
    /// <summary>
    /// Writes at most p1 bytes, terminator included, into p0, formatting the broken-down time in p3
    /// according to p2. It returns the bytes written without the terminator. A result of 0 means
    /// the buffer was too small, and the buffer contents are then undefined.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern ulong strftime(sbyte* p0, ulong p1, sbyte* p2, tm* p3);

    
    /// <summary>
    /// The structure's size field must be set to the structure's own size before the call, or the
    /// call fails. Nonzero means success.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int GetVersionExW(_OSVERSIONINFOW* p0);

    
    /// <summary>
    /// Byte-width form of __std_search_2: it returns the start of the first full match of the p3
    /// bytes at p2 within [p0, p1), or p1 when there is none.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void* __std_search_1(void* p0, void* p1, void* p2, ulong p3);

    
    /// <summary>
    /// Returns the attribute bits, or INVALID_FILE_ATTRIBUTES (0xFFFFFFFF) when the path cannot be
    /// read. FILE_ATTRIBUTE_DIRECTORY is 0x10, so (attrs &amp; 0x10) != 0 marks a directory only
    /// after the failure value has been ruled out, because 0xFFFFFFFF has every bit set.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint GetFileAttributesW(char* p0);

    
    /// <summary>
    /// Returns the new block, which may lie at a different address than p0. On failure it returns
    /// null and leaves p0 allocated, so writing the result over the only copy of p0 would lose the
    /// old block.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void* realloc(void* p0, ulong p1);

    
    /// <summary>
    /// Closes a search handle from FindFirstFileW; CloseHandle must not be used for these handles.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int FindClose(void* p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void FreeNarrowBuffer(sbyte* p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ThrowRegexError(std.regex_constants.error_type p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ThrowRuntimeError(sbyte* p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ThrowLogicError(sbyte* p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ThrowBadAlloc();

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern std.locale._Locimp* CreateLocaleImpl([MarshalAs(UnmanagedType.I1)] bool p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern std.locale._Locimp* GetLocaleImpl();

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern std._Lockit* AcquireLockit(std._Lockit* p0, int p1);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ReleaseLockit(std._Lockit* p0);

    
    /// <summary>
    /// When p1 is large enough, returns the characters stored without the terminator. When p1 is
    /// too small, returns the size needed including the terminator. A return of 0 means the
    /// variable is missing or empty, which the last error tells apart (ERROR_ENVVAR_NOT_FOUND,
    /// 203). For a 5-character value, p2 = 4 returns 6, and p2 = 6 returns 5.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint GetEnvironmentVariableW(char* p0, char* p1, uint p2);

    
    /// <summary>
    /// Copies the exception_ptr at p1 into the storage at p0, which afterwards needs its own
    /// __ExceptionPtrDestroy.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void __ExceptionPtrCopy(void* p0, void* p1);

    
    /// <summary>
    /// Returns the read end of the pipe through p0 and the write end through p1; p3 = 0 picks the
    /// default buffer size. A child started by CreateProcessA inherits these ends only if p2 sets
    /// bInheritHandle and the child is created with inheritance on. The parent must close its copy
    /// of the end it hands over, or reads on the other end never see end of file.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int CreatePipe(void** p0, void** p1, _SECURITY_ATTRIBUTES* p2, uint p3);

    
    /// <summary>
    /// p1 must be SECURITY_DESCRIPTOR_REVISION (1). The descriptor at p0 starts with no owner,
    /// group or DACL, and SetSecurityDescriptorDacl fills in the DACL.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int InitializeSecurityDescriptor(void* p0, uint p1);

    
    /// <summary>
    /// p0 is the parent key, p1 the subkey path, p2 options, p3 the requested access mask, and p4
    /// receives the opened key. It returns a Win32 error code, zero on success, and p4 is only
    /// valid in that case.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int RegOpenKeyExA(HKEY__* p0, sbyte* p1, uint p2, uint p3, HKEY__** p4);

    
    /// <summary>
    /// UTF-16 form of RegOpenKeyExA. The key it returns likewise needs RegCloseKey.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int RegOpenKeyExW(HKEY__* p0, char* p1, uint p2, uint p3, HKEY__** p4);

    
    /// <summary>
    /// Reads a value under subkey p1 without a separate open. The flags in p3 limit which value
    /// types are accepted. Unlike RegQueryValueExW, it guarantees that string values end in a
    /// terminator. p6 works like the byte-size argument of RegQueryValueExW.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int RegGetValueW(HKEY__* p0, char* p1, char* p2, uint p3, uint* p4, void* p5, uint* p6);

    
    /// <summary>
    /// Looks up the path p1 inside a buffer filled by GetFileVersionInfoW. p2 receives a pointer
    /// into that same buffer and p3 its length, so the buffer must stay alive and unmoved (pinned,
    /// if managed) while the result is used. Returns 0 when the entry is absent.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int VerQueryValueW(void* p0, char* p1, void** p2, uint* p3);

    
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void* AllocateObject(ulong p0);

    
    /// <summary>
    /// Changes only this process's environment, which children inherit when CreateProcessA gets a
    /// null environment block. Passing p1 as null deletes the variable.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int SetEnvironmentVariableW(char* p0, char* p1);

    
    /// <summary>
    /// Converts the time at p1 into local broken-down time in p0 and returns 0 or an errno value.
    /// On an error, the structure's fields are set to -1.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int _localtime64_s(tm* p0, long* p1);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int CompareWideIgnoreCaseAlt(char* p0, char* p1);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern ulong TransformCollated(sbyte* p0, sbyte* p1, sbyte* p2, sbyte* p3, _Collvec* p4);

    
    /// <summary>
    /// Creates every missing folder along the absolute path p1, not just the last one. It returns a
    /// Win32 error code: 0 on success, or ERROR_ALREADY_EXISTS (183) or ERROR_FILE_EXISTS (80) when
    /// the path is already there. A relative path is rejected.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int SHCreateDirectoryExW(HWND__* p0, char* p1, _SECURITY_ATTRIBUTES* p2);

    
    /// <summary>
    /// Reports a fatal invalid-parameter failure and does not return. The arguments name the
    /// failing expression, function, file and line, and all may be null.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _invoke_watson(char* p0, char* p1, char* p2, uint p3, ulong p4);

    
    /// <summary>
    /// Needs COM initialized on the calling thread by CoInitialize first. p0 is the class id, p1
    /// the outer object for aggregation or null, p2 the server context, p3 the interface id, and p4
    /// receives the interface pointer. It returns an HRESULT that is negative on failure, and on
    /// success the caller holds one reference.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int CoCreateInstance(_GUID* p0, IUnknown* p1, uint p2, _GUID* p3, void** p4);

    
    /// <summary>
    /// Byte-width form of __std_find_trivial_2: returns the first byte equal to p2 in [p0, p1), or
    /// p1 when there is none.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void* __std_find_trivial_1(void* p0, void* p1, byte p2);

    
    /// <summary>
    /// Passing p0 as null names the running executable. It returns the characters copied without
    /// the terminator. If the path does not fit, it is cut to p2 characters, the return equals p2
    /// and the last error is ERROR_INSUFFICIENT_BUFFER (122), so a return equal to p2 means retry
    /// with a larger buffer.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint GetModuleFileNameW(HINSTANCE__* p0, char* p1, uint p2);

    
    /// <summary>
    /// Balances one successful CoInitialize on the same thread, including calls that returned
    /// S_FALSE (1). Interface pointers obtained from CoCreateInstance must be released before this
    /// call.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void CoUninitialize();

    
    /// <summary>
    /// Removes only an empty directory. Files and subfolders have to be deleted first, for instance
    /// by walking the directory with FindFirstFileW and FindNextFileW.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int RemoveDirectoryW(char* p0);

    
    /// <summary>
    /// Advances a search handle from FindFirstFileW and fills p1 with the next entry. A zero return
    /// with ERROR_NO_MORE_FILES (18) marks the normal end. Entries include "." and "..", which a
    /// recursive walk must skip.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int FindNextFileW(void* p0, _WIN32_FIND_DATAW* p1);

    
    /// <summary>
    /// Copies p2 bytes correctly even when the source and destination ranges overlap, and returns
    /// p0.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void* memmove(void* p0, void* p1, ulong p2);

    
    /// <summary>
    /// Allocates p0 elements of p1 bytes each, zero-filled. It returns null on failure, or when p0
    /// × p1 would overflow.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void* calloc(ulong p0, ulong p1);

    
    /// <summary>
    /// Returns the buffer size GetFileVersionInfoW needs, or 0 when the file has no version
    /// resource. p1 is set to zero.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint GetFileVersionInfoSizeW(char* p0, uint* p1);

    
    /// <summary>
    /// Finds the last occurrence of the p3 two-byte elements at p2 within [p0, p1), returning its
    /// start, or p1 when there is none.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void* __std_find_end_2(void* p0, void* p1, void* p2, ulong p3);

    
    /// <summary>
    /// p0 must be null. Returns S_OK (0) the first time on a thread, S_FALSE (1) when COM is
    /// already initialized there, and a failure code when the thread already uses a different
    /// threading model. Only the first two results need a matching CoUninitialize.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int CoInitialize(void* p0);

    
    /// <summary>
    /// Sizes in p5 are in bytes, not characters: a REG_SZ holding "hello" plus its terminator takes
    /// 12 bytes.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int RegQueryValueExW(HKEY__* p0, char* p1, uint* p2, uint* p3, byte* p4, uint* p5);

    
    /// <summary>
    /// p0 may contain wildcards, such as a directory path followed by \*. On failure it returns
    /// INVALID_HANDLE_VALUE (-1 as a pointer), not null, so test against that value. A valid handle
    /// must be closed with FindClose.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void* FindFirstFileW(char* p0, _WIN32_FIND_DATAW* p1);

    
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DeallocateSized(void* p0, ulong p1);

    
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void Deallocate(void* p0);

    
    /// <summary>
    /// Frees the message owned by the exception data at p0, if there is one.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void __std_exception_destroy(__std_exception_data* p0);

    
    /// <summary>
    /// Reads up to p2 bytes into p1 and stores the count through p3; with p4 null, the call is
    /// synchronous. For a file, success with 0 bytes read marks the end. On an anonymous pipe, the
    /// writer closing its end shows up as a failure with ERROR_BROKEN_PIPE (109).
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int ReadFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

    
    /// <summary>
    /// Byte-width form of __std_find_end_2: returns the start of the last match, or p1 when there
    /// is none.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void* __std_find_end_1(void* p0, void* p1, void* p2, ulong p3);

    
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint GetAllocationSize(ulong p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.I1)]
    internal static extern bool IsCodecvtAlways(std.codecvt_base* p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.I1)]
    internal static extern bool IsIosGood(std.ios_base* p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.I1)]
    internal static extern bool IsIosEof(std.ios_base* p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.I1)]
    internal static extern bool IsIosFail(std.ios_base* p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int GetIosFlags(std.ios_base* p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern long GetIosPosition(std.ios_base* p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern long SetIosPosition(std.ios_base* p0, long p1);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DestroyLocaleFacet(std.je* p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern std.jf* GetFacetNext(std.jf* p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern std.jf* WriteFacetChars(std.jf* p0, sbyte* p1, long p2);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern std.jf* PutFacetPointer(std.jf* p0, void* p1);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern std.jf* PutFacetSize(std.jf* p0, ulong p1);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern std.jf* PutFacetUint(std.jf* p0, uint p1);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern std.jf* PutFacetInt(std.jf* p0, int p1);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern std.kv* GetStreamLocaleRef(std.jg* p0, std.kv* p1);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DestroyStreamLocale(std.jg* p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern long ReadBufferChars(std.jh* p0, sbyte* p1, long p2);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern long WriteBufferChars(std.jh* p0, sbyte* p1, long p2);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DestroyBuffer(std.jh* p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DestroyStreamBuffer(std.ji* p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int ConvertToWideChars(std.ir* p0, _Mbstatet* p1, sbyte* p2, sbyte* p3, sbyte** p4, sbyte* p5, sbyte* p6, sbyte** p7);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int ConvertFromWideChars(std.ir* p0, _Mbstatet* p1, sbyte* p2, sbyte* p3, sbyte** p4, sbyte* p5, sbyte* p6, sbyte** p7);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern std.je* ConstructWithBuffer(std.je* p0, std.jh* p1, int p2);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern std.jf* PutFacetChar(std.jf* p0, sbyte p1);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern std.jg* ConstructStreamBuffer(std.jg* p0, std.jh* p1, [MarshalAs(UnmanagedType.I1)] bool p2, int p3);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern long GetBufferSize(std.jh* p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern sbyte* GetBufferNext(std.jh* p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void SetBufferPointers(std.jh* p0, sbyte* p1, sbyte* p2, sbyte* p3);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void SetBufferMode(std.jh* p0, int p1);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern long GetBufferOffset(std.jh* p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern sbyte* GetBufferBegin(std.jh* p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern sbyte* GetBufferCurrent(std.jh* p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern sbyte* GetBufferLimit(std.jh* p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void SetBufferWindow(std.jh* p0, sbyte* p1, sbyte* p2, sbyte* p3);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void SetBufferCapacity(std.jh* p0, int p1);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern sbyte* GetBufferReadPointer(std.jh* p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern sbyte* GetBufferWritePointer(std.jh* p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern sbyte* GetBufferBase(std.jh* p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern sbyte* GetBufferEnd(std.jh* p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern long WriteBuffer(std.jh* p0, sbyte* p1, long p2);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int PutBufferChar(std.jh* p0, sbyte p1);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern std.ji* GetStreamBuffer(std.ji* p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern sbyte PutStreamChar(std.ji* p0, sbyte p1);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern sbyte GetStreamChar(std.ji* p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern std.jh* GetStreamBufferPointer(std.ji* p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void SetStreamFlag(std.ji* p0, int p1, [MarshalAs(UnmanagedType.I1)] bool p2);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern ulong RegisterFacetsAlt(std.locale.facet** p0, std.locale* p1);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int ConvertMultiByteChars(std.ir* p0, _Mbstatet* p1, sbyte* p2, sbyte* p3, sbyte** p4);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void DestroyFacetBuffer(std.jf* p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.I1)]
    internal static extern bool SetStreamFlagBool(std.jg* p0, [MarshalAs(UnmanagedType.I1)] bool p1);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void GetBufferState(std.jh* p0, sbyte** p1, sbyte** p2, int* p3, sbyte** p4, sbyte** p5, int* p6);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ResetBuffer(std.jh* p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void SetBufferRange(std.jh* p0, sbyte* p1, sbyte* p2);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int GetBufferStatus(std.jh* p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int GetBufferPosition(std.jh* p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int GetBufferCount(std.jh* p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern std.locale* ImbueStreamLocale(std.jh* p0, std.locale* p1);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern std.jh* GetStreamBufferOwner(std.jh* p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern std.jf* GetStreamOwner(std.ji* p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void SetStreamFlagAlt(std.ji* p0, int p1, [MarshalAs(UnmanagedType.I1)] bool p2);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern sbyte* GetBufferPointer(std.jh* p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void* malloc(ulong p0);

    
    /// <summary>
    /// Returns, through p1, p2 and p3, the addresses of the stream's base, current-position and
    /// count fields, so writes made through them change the stream directly.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int _get_stream_buffer_pointers(_iobuf* p0, sbyte*** p1, sbyte*** p2, int** p3);

    
    /// <summary>
    /// Writes the message for errno value p2 into p0, which holds p1 bytes, cutting the message to
    /// fit. Returns 0 on success.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int strerror_s(sbyte* p0, ulong p1, int p2);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int SeekFile(_iobuf* p0, long p1, int p2);

    
    /// <summary>
    /// Returns whole items read, not bytes. With p1 = 4 and p2 = 10, a stream holding 22 bytes
    /// returns 5, and the partial last item is not counted. A short count means end of file or an
    /// error.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern ulong fread(void* p0, ulong p1, ulong p2, _iobuf* p3);

    
    /// <summary>
    /// Takes an int that must be EOF (-1) or a value representable as unsigned char. An sbyte such
    /// as -23 must go through byte first, giving 233, or the behavior is undefined. The same rule
    /// holds for isspace and toupper.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int isdigit(int p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int CreateDirectoryNarrow(sbyte* p0);

    
    /// <summary>
    /// Restores a position previously saved by fgetpos on the same stream. The 64-bit value at p1
    /// is opaque and is not a byte offset to compute with.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int fsetpos(_iobuf* p0, long* p1);

    
    /// <summary>
    /// FILETIME counts 100-nanosecond intervals, split into low and high 32-bit halves. Combine
    /// them as ((ulong)high &lt;&lt; 32) | low: a high half of 1 with a low half of 0 gives
    /// 4294967296.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void GetSystemTimeAsFileTime(_FILETIME* p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int ParseLongValue(sbyte* p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int isspace(int p0);

    
    /// <summary>
    /// p1 is the total size of p0 in bytes, terminator included, not the space left. Appending "de"
    /// to "abc" needs p1 of at least 6. Returns 0 on success; on failure it empties p0 and calls
    /// the invalid-parameter handler.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int strcat_s(sbyte* p0, ulong p1, sbyte* p2);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern sbyte* FindNarrowSubstring(sbyte* p0, sbyte* p1);

    
    /// <summary>
    /// Pushes one character back so that the next read returns it. Only one pushback is guaranteed,
    /// and pushing EOF fails and leaves the stream unchanged.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int ungetc(int p0, _iobuf* p1);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxQueryExceptionSize();

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int SetFileBuffer(_iobuf* p0, sbyte* p1, int p2, ulong p3);

    
    /// <summary>
    /// Saves the stream's position into p1 for a later fsetpos on the same stream. Returns 0 on
    /// success.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int fgetpos(_iobuf* p0, long* p1);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int ConvertWideStringToMultiByte(ulong* p0, sbyte* p1, ulong p2, char** p3, ulong p4, _Mbstatet* p5);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxDetectRethrow(void* p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    
    /// <summary>
    /// Returns items written, not bytes; a count lower than p2 means a write error occurred.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern ulong fwrite(void* p0, ulong p1, ulong p2, _iobuf* p3);

    
    /// <summary>
    /// p1 is the size of p0 including room for the terminator, so copying "abc" needs at least 4.
    /// If p1 is too small, p0 is set to an empty string and the invalid-parameter handler runs.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int strcpy_s(sbyte* p0, ulong p1, sbyte* p2);

    
    /// <summary>
    /// Holds the stream's lock so that a sequence of calls on it is not interleaved with other
    /// threads. Each lock needs a matching _unlock_file on the same thread; otherwise other threads
    /// using the stream block forever.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _lock_file(_iobuf* p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern float ceilf(float p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _unlock_file(_iobuf* p0);

    
    /// <summary>
    /// Narrow-character form of GetFileAttributesW, with the same 0xFFFFFFFF failure value.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint GetFileAttributesA(sbyte* p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int fgetc(_iobuf* p0);

    
    /// <summary>
    /// Narrow-character form of GetEnvironmentVariableW, with the same rules for counting the
    /// terminator.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint GetEnvironmentVariableA(sbyte* p0, sbyte* p1, uint p2);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern _iobuf* OpenStreamBuffer(sbyte* p0, int p1, int p2);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void InvokeNativeHelper();

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.I1)]
    internal static extern bool GetDefaultFlag();

    
    /// <summary>
    /// Flushes and closes the stream. The pointer must not be used afterwards, even when the return
    /// value is EOF.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int fclose(_iobuf* p0);

    
    /// <summary>
    /// Writes the stream's buffered output to its file. Passing p0 as null flushes every open
    /// output stream.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int fflush(_iobuf* p0);

    
    /// <summary>
    /// Returns the index of the last byte among the first p1 bytes at p0 that equals any of the p3
    /// bytes at p2. When no byte matches, it returns ulong.MaxValue, the all-ones value of a
    /// size_t.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern ulong __std_find_last_of_trivial_pos_1(void* p0, ulong p1, void* p2, ulong p3);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int toupper(int p0);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int WriteFileChar(int p0, _iobuf* p1);

    
    /// <summary>
    /// Ends the process at once; atexit handlers and stream flushing do not run.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void abort();

    
    /// <summary>
    /// p2 keeps the position between calls: pass the string in p0 on the first call, then null on
    /// later calls with the same p2. The call writes terminators into p0, so the input must be
    /// writable. Splitting "a,,b" on "," yields "a", then "b", then null.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern sbyte* strtok_s(sbyte* p0, sbyte* p1, sbyte** p2);

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern std.jf* PutFacetBool(std.jf* p0, [MarshalAs(UnmanagedType.I1)] bool p1);

    
    /// <summary>
    /// Returns a raw native interface pointer. A pointer return involves no marshaling or reference
    /// counting, so the caller manages the object's lifetime.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern miprivacy.IAuthorization* GetAuthorizationInterface();

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ReleaseAuthorization();

    
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    
    /// <summary>
    /// These four calls work together for thread-safe initialization of function-local statics.
    /// Lock and unlock bracket each check of the guard. A thread that finds initialization in
    /// progress waits. The thread that finishes calls notify to wake the waiters.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_wait_v2();

    
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_notify();

    
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_unlock();

    
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_lock();

    
    /// <summary>
    /// Returns the address of the thread's slot for the exception context of the exception now
    /// being handled. The slot holds nothing meaningful outside a catch or a filter.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void** __current_exception_context();

    
    /// <summary>
    /// Calls the current terminate handler, which by default ends the process through abort. It
    /// does not return.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void terminate();

    
    /// <summary>
    /// Returns the address of the thread's slot holding the exception currently being handled.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void** __current_exception();

    
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void* _getFiberPtrId();

    
    /// <summary>
    /// Runs registered atexit handlers and flushes streams, but returns instead of ending the
    /// process, so the caller keeps running afterwards.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _cexit();

    
    /// <summary>
    /// Suspends the thread for at least p0 milliseconds, and the wait can overrun by a timer tick.
    /// Passing 0 gives up the rest of the time slice to another ready thread.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void Sleep(uint p0);

    
    /// <summary>
    /// Sets the value that stack-buffer checks compare when a function returns. It must run before
    /// any function that uses those checks has been entered. Otherwise that function would compare
    /// against a changed value when it returns, and the check would fail.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void __security_init_cookie();

}
