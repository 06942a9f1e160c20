/*
 * Declares the native functions and process-wide static state reached through Module1. The
 * functions fall into a few groups: C runtime allocation and string helpers, C++ standard library
 * locale, exception and static-initialization hooks, and Win32 registry, file, process, pipe, COM
 * and shell calls. The rest are functions that register UI interfaces with, and obtain business
 * interfaces from, the application's feature modules. No member has a managed body, so every call
 * crosses into native code. Most declarations use the cdecl convention with SetLastError, so the
 * native error code can be read right after a call returns. Many feature modules come as a pair: a
 * Set or Add call hands native code a UI interface pointer, and a Create or Get call returns the
 * matching business interface pointer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;

internal unsafe partial class Module1
{
    /// <summary>
    /// FixedAddressValueType keeps each of these statics at one address for the life of the domain,
    /// so native code may hold a raw pointer to the field. This one points into a table whose slots
    /// each hold a function pointer taking and returning nothing.
    /// </summary>
    [FixedAddressValueType]
    internal static delegate*<void>* __onexitend_app_domain;
    
    /// <summary>
    /// Untyped pointer, so a reader must cast it back to whatever type the writer stored; nothing
    /// in its declaration records that type.
    /// </summary>
    [FixedAddressValueType]
    internal static void* cachedPointer;
    
    /// <summary>
    /// A plain int with no Interlocked or lock around it here, so updates from more than one thread
    /// need their own synchronization. Like every static, it starts at zero.
    /// </summary>
    [FixedAddressValueType]
    internal static int flagCounter;
    
    /// <summary>
    /// Unsigned 64-bit count that goes with the begin and end table pointers. Being unsigned,
    /// subtracting past zero wraps to a huge value instead of going negative.
    /// </summary>
    [FixedAddressValueType]
    internal static ulong __exit_list_size_app_domain;
    
    /// <summary>
    /// Paired with __onexitend_app_domain, using the same slot type: a pointer to entries that each
    /// hold a parameterless function pointer.
    /// </summary>
    [FixedAddressValueType]
    internal static delegate*<void>* __onexitbegin_app_domain;
    
    /// <summary>
    /// Starts at zero until code assigns it, so zero is the value any reader sees before
    /// initialization runs.
    /// </summary>
    [FixedAddressValueType]
    internal static int stateCode;
    
    /// <summary>
    /// First of four statics of this type, with secondaryProgress, tertiaryProgress and
    /// pendingProgress. Each is its own field, so writing one leaves the other three unchanged.
    /// </summary>
    [FixedAddressValueType]
    internal static b.Progress primaryProgress;
    
    [FixedAddressValueType]
    internal static b.Progress secondaryProgress;
    
    /// <summary>
    /// Starts at zero like every static int; it has no upper bound of its own, so any cap must be
    /// enforced by the code that increments it.
    /// </summary>
    [FixedAddressValueType]
    internal static int retryCount;
    
    /// <summary>
    /// Starts false, so any code that tests it before it is set sees the not-ready state.
    /// </summary>
    [FixedAddressValueType]
    internal static bool isReady;
    
    [FixedAddressValueType]
    internal static b.Progress tertiaryProgress;
    
    [FixedAddressValueType]
    internal static b.Progress pendingProgress;
    
    /// <summary>
    /// Reverses EncodePointer. Unlike most imports here, it names KERNEL32 and uses the default
    /// platform calling convention. The ReliabilityContract lets it be called inside constrained
    /// execution regions. A value encoded in this process only decodes correctly in this same
    /// process.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    [SuppressUnmanagedCodeSecurity]
    public static extern void* DecodePointer(void* _Ptr);

    /// <summary>
    /// Returns an encoded form of the pointer; it must be passed through DecodePointer before use,
    /// and decoding an unencoded pointer gives a meaningless value.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    [SuppressUnmanagedCodeSecurity]
    public static extern void* EncodePointer(void* _Ptr);
    
    /// <summary>
    /// Takes caller-owned storage and a null-terminated narrow locale name. Each initialized block
    /// needs a matching LocinfoDestroy on the same storage before that storage is reused or
    /// released.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern std._Locinfo* LocinfoInit(std._Locinfo* locinfo, sbyte* localeName);
    
    /// <summary>
    /// Counterpart of LocinfoInit; call it once per initialized block.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void LocinfoDestroy(std._Locinfo* locinfo);
    
    /// <summary>
    /// Writes into the caller's result buffer and returns a pointer of the same type. That _Collvec
    /// is what _Strcoll and _Strxfrm take as their last argument.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern _Collvec* GetCollateVector(std._Locinfo* locinfo, _Collvec* result);
    
    /// <summary>
    /// Same shape as GetCollateVector: the caller supplies the result storage and gets a pointer of
    /// the same type back.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern _Cvtvec* GetCtypeVector(std._Locinfo* locinfo, _Cvtvec* result);
    
    /// <summary>
    /// Returns a pointer to 16-bit entries read from the given locale info. The table belongs to
    /// that data, so it should not be freed separately.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern ushort* GetCtypeTable(std._Locinfo* locinfo);
    
    /// <summary>
    /// Returns a 16-bit table, like GetCtypeTable, read from the same locale info.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern ushort* GetToLowerTable(std._Locinfo* locinfo);
    
    /// <summary>
    /// Takes a facet and a count. Each increment needs balancing ReleaseFacet calls, or the facet's
    /// lifetime never ends.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern std.locale.facet* IncrefFacet(std.locale.facet* facet, ulong value);
    
    /// <summary>
    /// Counterpart of IncrefFacet.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void ReleaseFacet(std.locale.facet* facet);
    
    /// <summary>
    /// The U1 return marshaling reads a one-byte native bool. The default four-byte BOOL marshaling
    /// would read three extra bytes of garbage.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool TestGlobalFlag(std.gv* target, short mask, sbyte ch);
    
    /// <summary>
    /// Takes and returns a single narrow character.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern sbyte SetGlobalChar(std.gv* target, sbyte ch);
    
    /// <summary>
    /// Works on the half-open range [first, last) and returns a pointer of the same type. Callers
    /// treat last as the end marker.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern sbyte* ScanGlobalRange(std.gv* target, sbyte* first, sbyte* last);
    
    /// <summary>
    /// Takes the address of a facet pointer, so the callee can replace the caller's pointer; it
    /// returns an unsigned 64-bit value.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern ulong RegisterFacet(std.locale.facet** facet, std.locale* locale);
    
    /// <summary>
    /// Returns a narrow string pointer for the given target; the signature gives no buffer or
    /// length, so the callee owns that memory.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern sbyte* GetJnName(std.jn* target);
    
    /// <summary>
    /// Returns a nonzero BOOL on success. The descriptor must already have been prepared with
    /// InitializeSecurityDescriptor before this is called. It then typically reaches CreatePipe or
    /// CreateProcessA through a _SECURITY_ATTRIBUTES block.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int SetSecurityDescriptorDacl(void* descriptor, int daclPresent, _ACL* dacl, int daclDefaulted);
    
    /// <summary>
    /// Returns a signed 64-bit tick count; compare two readings by subtraction, not by absolute
    /// value.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern long _Xtime_get_ticks();
    
    /// <summary>
    /// Narrow-string process creation. Win32 may write into commandLine, so it must point at a
    /// writable buffer, not a literal. A nonzero result means success and fills processInformation
    /// with a process handle and a thread handle, each of which must later be closed with
    /// CloseHandle.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int CreateProcessA(sbyte* applicationName, sbyte* commandLine, _SECURITY_ATTRIBUTES* processAttributes, _SECURITY_ATTRIBUTES* threadAttributes, int inheritHandles, uint creationFlags, void* environment, sbyte* currentDirectory, _STARTUPINFOA* startupInfo, _PROCESS_INFORMATION* processInformation);
    
    /// <summary>
    /// Closes a key obtained from RegOpenKeyExA or RegOpenKeyExW; zero (ERROR_SUCCESS) means
    /// success.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int RegCloseKey(HKEY__* key);
    
    /// <summary>
    /// Returns a pointer into text at the first match, or null when absent. Because the terminator
    /// counts as part of the string, searching for 0 returns the end of the string.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern sbyte* strchr(sbyte* text, int ch);
    
    /// <summary>
    /// With bufferSize 0 it returns the bytes needed instead of converting. With wideLength -1 the
    /// input is treated as null-terminated and the count includes the terminator; for example "ab"
    /// yields 3 in UTF-8. Zero means failure.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int WideCharToMultiByte(uint codePage, uint flags, char* wideText, int wideLength, sbyte* buffer, int bufferSize, sbyte* defaultChar, int* usedDefaultChar);
    
    /// <summary>
    /// Reports no errors: "12x" gives 12 and "x" gives 0, so use strtol when the caller must know
    /// where parsing stopped.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int atoi(sbyte* text);
    
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void free(void* block);
    
    /// <summary>
    /// Fills a _STARTUPINFOA with the current process's startup values. This is the same structure
    /// CreateProcessA's startupInfo parameter takes.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void GetStartupInfoA(_STARTUPINFOA* startupInfo);
    
    /// <summary>
    /// Returns seconds since the Unix epoch and also stores the value through time when it is not
    /// null. The result is in the form _localtime64_s expects.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern long _time64(long* time);
    
    /// <summary>
    /// Raises a native C++ exception described by throwInfo, so control does not come back through
    /// a normal return.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void _CxxThrowException(void* exceptionObject, _s__ThrowInfo* throwInfo);
    
    /// <summary>
    /// Takes a 64-bit size and returns an untyped block; it is bound as unmanaged code rather than
    /// imported by library name, and PreserveSig keeps the signature exactly as declared.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void* AllocateMemory2(ulong size);
    
    /// <summary>
    /// dataSize is in/out, in bytes. Passing null data returns the needed size. A string value is
    /// not guaranteed to be null-terminated, so leave room for one. Zero means success.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int RegQueryValueExA(HKEY__* key, sbyte* valueName, uint* reserved, uint* type, byte* data, uint* dataSize);
    
    /// <summary>
    /// Scans [first, last) for 16-bit elements equal to value; the ushort parameter fixes the
    /// element width at two bytes.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void* __std_find_trivial_2(void* first, void* last, ushort value);
    
    /// <summary>
    /// Stores a pointer just past the parsed digits through end, and radix 0 picks the base from a
    /// 0x or 0 prefix. The C long here is 32 bits on Windows, hence int. On overflow the result is
    /// clamped and errno is set, readable through _errno.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int strtol(sbyte* text, sbyte** end, int radix);
    
    /// <summary>
    /// Takes two wide strings and returns a wide string pointer.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern char* WideStringHelper(char* first, char* second);
    
    /// <summary>
    /// Nonzero means success. Each handle is closed once: closing twice can close an unrelated
    /// handle that reused the value.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int CloseHandle(void* handle);
    
    /// <summary>
    /// Case-insensitive wide compare returning negative, zero or positive; only the sign carries
    /// meaning.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int wcsicmp(char* left, char* right);
    
    /// <summary>
    /// Returns the calling thread's errno slot. Read it right after the call of interest, since
    /// later runtime calls may overwrite it.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int* _errno();
    
    /// <summary>
    /// Nonzero means success; it does not remove directories, which need RemoveDirectoryW.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int DeleteFileW(char* path);
    
    /// <summary>
    /// size should come from GetFileVersionInfoSizeW, and handle is ignored. The filled block is
    /// then read with VerQueryValueW.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int GetFileVersionInfoW(char* path, uint handle, uint size, void* data);
    
    /// <summary>
    /// Searches [first1, last1) for count consecutive 16-bit elements starting at first2.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void* __std_search_2(void* first1, void* last1, void* first2, ulong count);
    
    /// <summary>
    /// Compares two half-open ranges under the collation data from GetCollateVector, returning
    /// negative, zero or positive.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int _Strcoll(sbyte* first1, sbyte* last1, sbyte* first2, sbyte* last2, _Collvec* collvec);
    
    /// <summary>
    /// Like __std_find_trivial_2, but looks for the last 16-bit element equal to value.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void* __std_find_last_trivial_2(void* first, void* last, ushort value);
    
    /// <summary>
    /// Creates a directory at path; window may be null when no dialog owner is needed.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int SHCreateDirectory(HWND__* window, char* path);
    
    /// <summary>
    /// Nonzero when the path exists, whether it is a file or a directory.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int PathFileExistsW(char* path);
    
    /// <summary>
    /// Ends the lifetime of an exception pointer made by __ExceptionPtrCopy; call it once per copy.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void __ExceptionPtrDestroy(void* exceptionPtr);
    
    /// <summary>
    /// Returns the characters copied, excluding the terminator, and size is in characters. When the
    /// value does not fit, the result is size minus 1; for example, size 8 with a longer value
    /// returns 7.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern uint GetPrivateProfileStringW(char* section, char* key, char* defaultValue, char* buffer, uint size, char* fileName);
    
    /// <summary>
    /// Mirror of WideCharToMultiByte: bufferSize 0 asks for the needed count in wide characters,
    /// and length -1 includes the terminator.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int MultiByteToWideChar(uint codePage, uint flags, sbyte* text, int length, char* buffer, int bufferSize);
    
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void delete(void* block, ulong size);
    
    /// <summary>
    /// Reports an invalid argument to the runtime's invalid-parameter handling and takes no
    /// details.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void _invalid_parameter_noinfo();
    
    /// <summary>
    /// Copies exception data into destination; each copy needs its own __std_exception_destroy.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void __std_exception_copy(__std_exception_data* source, __std_exception_data* destination);
    
    /// <summary>
    /// path must hold at least 260 wide characters (MAX_PATH). It returns an HRESULT, where zero is
    /// success.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int SHGetFolderPathW(HWND__* window, int folder, void* token, uint flags, char* path);
    
    /// <summary>
    /// Returns the characters written, excluding the terminator, or 0 when the result plus
    /// terminator would not fit in size. The tm usually comes from _localtime64_s.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern ulong strftime(sbyte* buffer, ulong size, sbyte* format, tm* time);
    
    /// <summary>
    /// The size field of versionInfo must be set to the structure's size before the call, or it
    /// fails. Nonzero means success.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int GetVersionExW(_OSVERSIONINFOW* versionInfo);
    
    /// <summary>
    /// Same as __std_search_2, with one-byte elements.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void* __std_search_1(void* first1, void* last1, void* first2, ulong count);
    
    /// <summary>
    /// Returns 0xFFFFFFFF (INVALID_FILE_ATTRIBUTES) on failure. Check that first, since every
    /// attribute bit is set in that value.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern uint GetFileAttributesW(char* path);
    
    /// <summary>
    /// On failure it returns null and leaves the old block valid. Assigning straight back to the
    /// only pointer loses the block, so store the result in a temporary first.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void* realloc(void* block, ulong size);
    
    /// <summary>
    /// Closes a search handle from FindFirstFileW; CloseHandle is not the matching call for it.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int FindClose(void* handle);
    
    /// <summary>
    /// Takes a null-terminated narrow message.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void ReportErrorMessage(sbyte* message);
    
    /// <summary>
    /// Takes a regex error code.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void ThrowRegexError(std.regex_constants.error_type code);
    
    /// <summary>
    /// Takes a null-terminated narrow message, like ThrowOutOfRange and ReportErrorMessage.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void ThrowLengthError(sbyte* message);
    
    /// <summary>
    /// Takes a null-terminated narrow message.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void ThrowOutOfRange(sbyte* message);
    
    /// <summary>
    /// Takes no arguments, so it carries no message of its own.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void RaiseStdException();
    
    /// <summary>
    /// The bool argument is marshaled as a single byte, to match a native one-byte bool.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern std.locale._Locimp* CreateLocimp([MarshalAs(UnmanagedType.U1)] bool flag);
    
    /// <summary>
    /// Takes no arguments and returns a locale implementation pointer.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern std.locale._Locimp* GetClassicLocimp();
    
    /// <summary>
    /// Fills caller storage for the lock kind given; every acquire needs a LockitRelease on the
    /// same storage, even on error paths.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern std._Lockit* LockitAcquire(std._Lockit* lockit, int kind);
    
    /// <summary>
    /// Counterpart of LockitAcquire; use the same storage that was acquired.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void LockitRelease(std._Lockit* lockit);
    
    /// <summary>
    /// Returns 0 when the variable is absent. When buffer is too small, it returns the size needed
    /// including the terminator; otherwise it returns the characters copied excluding it. For
    /// "abc", size 2 returns 4 and size 4 returns 3.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern uint GetEnvironmentVariableW(char* name, char* buffer, uint size);
    
    /// <summary>
    /// Copies an exception pointer into destination; release each copy with __ExceptionPtrDestroy.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void __ExceptionPtrCopy(void* destination, void* source);
    
    /// <summary>
    /// Returns read and write handles through the two out parameters, and size 0 picks the default
    /// buffer. Attributes with inheritance on let a child started by CreateProcessA use the
    /// handles. Both ends must be closed with CloseHandle.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int CreatePipe(void** readPipe, void** writePipe, _SECURITY_ATTRIBUTES* attributes, uint size);
    
    /// <summary>
    /// Must run on the descriptor storage before SetSecurityDescriptorDacl; revision is normally 1
    /// (SECURITY_DESCRIPTOR_REVISION).
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int InitializeSecurityDescriptor(void* descriptor, uint revision);
    
    /// <summary>
    /// Narrow-string variant; zero is success, and the key written to result must later go to
    /// RegCloseKey.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int RegOpenKeyExA(HKEY__* key, sbyte* subKey, uint options, uint desiredAccess, HKEY__** result);
    
    /// <summary>
    /// Wide-string variant with the same rules as RegOpenKeyExA.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int RegOpenKeyExW(HKEY__* key, char* subKey, uint options, uint desiredAccess, HKEY__** result);
    
    /// <summary>
    /// flags restrict the accepted value types, and dataSize is in/out in bytes. Unlike
    /// RegQueryValueEx, string values come back null-terminated.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int RegGetValueW(HKEY__* key, char* subKey, char* valueName, uint flags, uint* type, void* data, uint* dataSize);
    
    /// <summary>
    /// buffer is set to point inside block, so it stays valid only while block does and must not be
    /// freed on its own.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int VerQueryValueW(void* block, char* subBlock, void** buffer, uint* length);
    
    /// <summary>
    /// Returns a block that must go back through delete, DeleteBlock or DeleteBlockSized, never
    /// free.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void* @new(ulong size);
    
    /// <summary>
    /// A null value removes the variable. The change applies to this process and to children
    /// created afterwards with a null environment.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int SetEnvironmentVariableW(char* name, char* value);
    
    /// <summary>
    /// Returns 0 on success or an errno code; result is only meaningful on 0.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int _localtime64_s(tm* result, long* time);
    
    /// <summary>
    /// Same contract as wcsicmp: only the sign of the result matters.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int _wcsicmp(char* left, char* right);
    
    /// <summary>
    /// Transforms [first, last) into [destination, destinationEnd) and returns the length the full
    /// result needs. A value larger than the destination space means the output is incomplete.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern ulong _Strxfrm(sbyte* destination, sbyte* destinationEnd, sbyte* first, sbyte* last, _Collvec* collvec);
    
    /// <summary>
    /// Creates every missing directory along path. It returns 0 on success, or 183
    /// (ERROR_ALREADY_EXISTS) when the directory is already there, which callers often treat as
    /// success.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int SHCreateDirectoryExW(HWND__* window, char* path, _SECURITY_ATTRIBUTES* attributes);
    
    /// <summary>
    /// The wide-string arguments may be null; reserved takes 0.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void _invoke_watson(char* expression, char* function, char* file, uint line, ulong reserved);
    
    /// <summary>
    /// The calling thread must have initialized COM with CoInitialize first; result receives an
    /// interface pointer that needs a Release. Zero (S_OK) is success.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int CoCreateInstance(_GUID* classId, IUnknown* outer, uint context, _GUID* interfaceId, void** result);
    
    /// <summary>
    /// Like __std_find_trivial_2, with one-byte elements.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void* __std_find_trivial_1(void* first, void* last, byte value);
    
    /// <summary>
    /// A null module names the running executable. If the path does not fit, the result equals size
    /// and the text is truncated, so retry with a larger buffer.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern uint GetModuleFileNameW(HINSTANCE__* module, char* buffer, uint size);
    
    /// <summary>
    /// Call once for each successful CoInitialize on the same thread, including one that returned
    /// S_FALSE.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void CoUninitialize();
    
    /// <summary>
    /// Only removes an empty directory; nonzero means success.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int RemoveDirectoryW(char* path);
    
    /// <summary>
    /// Returns 0 when no more entries remain (last error ERROR_NO_MORE_FILES); a FindFirstFileW
    /// handle must come first.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int FindNextFileW(void* handle, _WIN32_FIND_DATAW* findData);
    
    /// <summary>
    /// Unlike a plain copy, it handles overlapping source and destination ranges; count is in
    /// bytes.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void* memmove(void* destination, void* source, ulong count);
    
    /// <summary>
    /// Returns count times size bytes, all zeroed, or null; release it with free.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void* calloc(ulong count, ulong size);
    
    /// <summary>
    /// Returns the bytes GetFileVersionInfoW needs, or 0 when the file has no version resource.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern uint GetFileVersionInfoSizeW(char* path, uint* handle);
    
    /// <summary>
    /// Finds the last occurrence of the count 16-bit elements at first2 within [first1, last1).
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void* __std_find_end_2(void* first1, void* last1, void* first2, ulong count);
    
    /// <summary>
    /// reserved must be null. It returns S_FALSE when COM is already initialized on the thread;
    /// that still needs a CoUninitialize.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int CoInitialize(void* reserved);
    
    /// <summary>
    /// Wide variant; dataSize stays in bytes, so a buffer of n wide characters has size n*2.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int RegQueryValueExW(HKEY__* key, char* valueName, uint* reserved, uint* type, byte* data, uint* dataSize);
    
    /// <summary>
    /// Returns -1 (INVALID_HANDLE_VALUE) on failure, not null; a valid handle must end with
    /// FindClose.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void* FindFirstFileW(char* pattern, _WIN32_FIND_DATAW* findData);
    
    /// <summary>
    /// Releases a block together with its size; the size must match the allocation.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void DeleteBlockSized(void* block, ulong size);
    
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void DeleteBlock(void* block);
    
    /// <summary>
    /// Releases data filled by __std_exception_copy.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void __std_exception_destroy(__std_exception_data* data);
    
    /// <summary>
    /// Zero means failure. When reading a pipe from CreatePipe, the parent must close its own write
    /// end, or reads never see end of data after a child exits.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int ReadFile(void* handle, void* buffer, uint size, uint* bytesRead, _OVERLAPPED* overlapped);
    
    /// <summary>
    /// Like __std_find_end_2, with one-byte elements.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void* __std_find_end_1(void* first1, void* last1, void* first2, ulong count);
    
    /// <summary>
    /// Hands native code a UI interface pointer it can call back through; the object behind it must
    /// stay alive and at the same address while native code may use it. The same holds for every
    /// Set and Add UI call below.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void SetAppSettingUI(smart_share.IAppSettingUI* ui);
    
    /// <summary>
    /// Returns a business interface pointer to be used together with the UI registered through
    /// SetAppSettingUI.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern smart_share.IAppSettingBusiness* CreateAppSettingBusiness();
    
    /// <summary>
    /// Registers the clipboard sync UI pointer under the same lifetime rule as SetAppSettingUI.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void SetClipboardSyncUI(smart_share.IClipboardSyncUI* ui);
    
    /// <summary>
    /// Unlike most factories here, it writes its result through an out pointer instead of returning
    /// it.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void CreateClipboardSyncBusiness(smart_share.IClipboardSyncBusiness** business);
    
    /// <summary>
    /// Add rather than Set, matching AddScreenShareDesktopUI and AddHWRadioUI.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void AddCommonUI(smart_share.ICommonUI* ui);
    
    /// <summary>
    /// Returns the common business interface pointer.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern smart_share.ICommonBusiness* CreateCommonBusiness();
    
    /// <summary>
    /// Registers the connection UI pointer.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void SetConnectionUI(smart_share.IConnectionUI* ui);
    
    /// <summary>
    /// Returns the connection business interface pointer.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern smart_share.IConnectionBusiness* CreateConnectionBusiness();
    
    /// <summary>
    /// Registers a screen share desktop UI pointer.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void AddScreenShareDesktopUI(smart_share.IScreenShareDesktopUI* ui);
    
    /// <summary>
    /// Like CreateClipboardSyncBusiness, it delivers the interface through an out pointer.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void CreateScreenShareDesktopBusiness(smart_share.IScreenShareDesktopBusiness** business);
    
    /// <summary>
    /// Runs the callback with the given context; ReleaseContextCallback ends the callback's use.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void InvokeContextCallback(Concurrency.details._ContextCallback* callback, void* context);
    
    /// <summary>
    /// Pairs with InvokeContextCallback for the same callback object.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void ReleaseContextCallback(Concurrency.details._ContextCallback* callback);
    
    /// <summary>
    /// Registers the feedback UI pointer.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void SetFeedbackUI(smart_share.IFeedbackUI* ui);
    
    /// <summary>
    /// Returns the feedback business interface pointer.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern smart_share.IFeedbackBusiness* CreateFeedbackBusiness();
    
    /// <summary>
    /// Registers the firewall UI pointer.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void SetFirewallUI(smart_share.IFirewallUI* ui);
    
    /// <summary>
    /// Returns the firewall business interface pointer.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern smart_share.IFirewallBusiness* CreateFirewallBusiness();
    
    /// <summary>
    /// Registers the low power notification UI pointer.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void SetLowPowerNotificationUI(smart_share.ILowPowerNotificationUI* ui);
    
    /// <summary>
    /// Returns the low power notification business interface pointer.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern smart_share.ILowPowerNotificationBusiness* CreateLowPowerNotificationBusiness();
    
    /// <summary>
    /// Registers the BrivaTro UI pointer.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void SetBrivaTroUI(IBrivaTroUI* ui);
    
    /// <summary>
    /// Returns the BrivaTro business interface pointer.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern IBrivaTroBusiness* GetBrivaTroBusiness();
    
    /// <summary>
    /// Registers the PrivoLor settings UI pointer.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void SetPrivoLorSettingsUI(privolor.IPrivoLorSettingsUI* ui);
    
    /// <summary>
    /// Returns the PrivoLor settings business interface pointer.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern privolor.IPrivoLorSettingsBusiness* CreatePrivoLorSettingsBusiness();
    
    /// <summary>
    /// Registers the LanviRa UI pointer.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void SetLanviRaUI(lanvira.ILanviRaUI* ui);
    
    /// <summary>
    /// Returns the LanviRa business interface pointer.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern lanvira.ILanviRaBusiness* CreateLanviRaBusiness();
    
    /// <summary>
    /// Adds a hardware radio UI pointer.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void AddHWRadioUI(smart_share.IHWRadioUI* ui);
    
    /// <summary>
    /// Returns the hardware radio business interface pointer.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern smart_share.IHWRadioBusiness* CreateHWRadioBusiness();
    
    /// <summary>
    /// Registers the mirror file drop UI pointer.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void SetMirrorFileDropUI(lyra_cast.IMirrorFileDropUI* ui);
    
    /// <summary>
    /// Returns the mirror file drop business interface pointer.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern lyra_cast.IMirrorFileDropBusiness* CreateMirrorFileDropBusiness();
    
    /// <summary>
    /// Takes caller-supplied result storage and returns a pointer of the same type.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern std.es* GetSystemLanguage(std.es* result);
    
    /// <summary>
    /// The flag is marshaled as one byte.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void SetPowerSaveMode([MarshalAs(UnmanagedType.U1)] bool enabled);
    
    /// <summary>
    /// Takes no arguments; DisableLorroTraRuntime is its counterpart.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void EnalbeLorroTraRuntime();
    
    /// <summary>
    /// The one-byte U1 return gives the outcome as a native bool.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool DisableLorroTraRuntime();
    
    /// <summary>
    /// Same result-storage shape as GetSystemLanguage.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern std.es* GetPcModel(std.es* result);
    
    /// <summary>
    /// Passes the visibility state as a one-byte bool.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void WindowVisibilityChange([MarshalAs(UnmanagedType.U1)] bool visible);
    
    /// <summary>
    /// Counterpart of InitLansaRa.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void UnInitLansaRa();
    
    /// <summary>
    /// Takes a pointer to caller-owned data.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void InitLansaRa(std.es* value);
    
    /// <summary>
    /// Takes no arguments.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void InitLansaRaLog();
    
    /// <summary>
    /// Returns an event tracking business interface pointer; no UI registration comes with it.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern event_track.IOneTrackBussiness* CreateOneTrackBussiness();
    
    /// <summary>
    /// Registers the recent apps UI pointer.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void SetRecentAppsUI(smart_share.IRecentAppsUI* ui);
    
    /// <summary>
    /// Returns the recent apps business interface pointer.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern smart_share.IRecentAppsBusiness* CreateRecentAppsBusiness();
    
    /// <summary>
    /// Returns the QR code connect business interface pointer.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern smart_share.IQrCodeConnectBusiness* GetQrCodeConnectBusiness();
    
    /// <summary>
    /// Registers the QR code connect UI pointer.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void SetQrCodeConnectUI(smart_share.IQrCodeConnectUI* ui);
    
    /// <summary>
    /// Registers the service checker UI pointer.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void SetServiceCheckerUI(smart_share.IServiceCheckerUI* ui);
    
    /// <summary>
    /// Returns the service checker business interface pointer.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern smart_share.IServiceCheckerBusiness* createServiceCheckerBusiness();
    
    /// <summary>
    /// Returns the tray control business interface pointer.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern smart_share.ITrayControlBusiness* CreateTrayControlBusiness();
    
    /// <summary>
    /// Registers the tray control UI pointer.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void SetTrayControlUI(smart_share.ITrayControlUI* ui);
    
    /// <summary>
    /// Registers the update UI pointer.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void SetUpdateUI(smart_share.IUpdateUI* ui);
    
    /// <summary>
    /// Returns the update business interface pointer.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern smart_share.IUpdateBusiness* GetUpdateBusiness();
    
    /// <summary>
    /// Takes exception pointers and returns an int filter result.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* exceptionPointers);
    
    /// <summary>
    /// Returns null on failure, and null must be checked before use; release the block with free.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void* malloc(ulong size);
    
    /// <summary>
    /// Part of the hooks for thread-safe static initialization; _Init_thread_lock and
    /// _Init_thread_unlock bracket the wait and notify calls.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void _Init_thread_wait_v2();
    
    /// <summary>
    /// Wakes threads waiting on a static whose initialization has finished.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void _Init_thread_notify();
    
    /// <summary>
    /// Must follow each _Init_thread_lock.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void _Init_thread_unlock();
    
    /// <summary>
    /// Must be paired with _Init_thread_unlock.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void _Init_thread_lock();
    
    /// <summary>
    /// Returns a pointer to the current exception context slot.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void** __current_exception_context();
    
    /// <summary>
    /// Ends the process without returning.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void terminate();
    
    /// <summary>
    /// Returns a pointer to the current exception slot.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void** __current_exception();
    
    /// <summary>
    /// Returns an identifier for the current fiber.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void* _getFiberPtrId();
    
    /// <summary>
    /// Runs exit-time cleanup without ending the process.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void _cexit();
    
    /// <summary>
    /// Suspends the thread for the given milliseconds; 0 gives up the rest of the time slice.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void Sleep(uint milliseconds);
    
    /// <summary>
    /// Ends the process abnormally without returning.
    /// </summary>
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void abort();
    
    /// <summary>
    /// Takes no arguments and returns nothing.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void __security_init_cookie();
}
