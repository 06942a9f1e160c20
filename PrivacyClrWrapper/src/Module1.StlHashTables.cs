/*
 * Helpers that work directly on raw native container memory: the allocation routines, iterator
 * comparisons, guard slots and float fields that the hash-table and vector code reads and writes.
 * The allocators check a requested element count against a limit fixed by the element size,
 * multiply, and route the byte count. Zero yields null, 4096 bytes or more goes to kpc, and
 * anything smaller goes to @new. The `*_Clear_guard` pairs cooperate: the setter writes a target
 * address into the guard's first word, and the clearing method later reads that word and passes a
 * nonzero address to a release routine. The rest are casts, fixed size limits, pointer copies and
 * pass-throughs. The file declares no fields, so all state lives in the memory the callers pass
 * in.
 */
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    /// <summary>
    /// Allocates room for _Count elements of 24 bytes each and returns it as std.zs*; c is never
    /// read. The count is checked first, then converted to bytes, then routed by size.
    /// </summary>
    internal static unsafe std.zs* opn(std.acr* c, ulong _Count)
    {
        // 768614336404564650 is the largest count whose product with 24 still fits in a ulong (24
        // × 768614336404564650 = 18446744073709551600). Any count that passes this check therefore
        // cannot wrap in the multiply below.
        if (_Count > 768614336404564650ul)
        {
            // Counts over the limit are handed to izr before any byte size is computed.
            izr();
        }
        // Example: _Count 100 gives 2400 bytes and goes to @new; _Count 200 gives 4800 bytes and
        // goes to kpc.
        var num = (long)(_Count*24ul);
        void* result;
        if (num == 0)
        {
            // Only reached for _Count 0, so an empty request allocates nothing and the caller
            // receives null.
            result = (void*)null;
        }
        else if ((ulong)num >= 4096ul)
        {
            // The boundary is inclusive and measured in bytes, not elements: 170 elements make
            // 4080 bytes and take @new, while 171 make 4104 and take kpc.
            result = kpc((ulong)num);
        }
        else
        {
            result = @new((ulong)num);
        }
        return (std.zs*)result;
    }
    /// <summary>
    /// Reinterprets the std.uj address as float*, so the caller reads or writes a float stored at
    /// the very start of that object; nothing is copied.
    /// </summary>
    internal static unsafe float* rbm(std.uj* c)
    {
        return (float*)c;
    }
    internal static unsafe std.akz* ops(std.aky* c)
    {
        return (std.akz*)c;
    }
    internal static unsafe std.ako* opw(std.aav* c)
    {
        return (std.ako*)c;
    }
    /// <summary>
    /// Copies the first 8-byte word of c into e and returns e, so e ends up holding the same
    /// pointer value that c holds.
    /// </summary>
    internal static unsafe std.tk* opx(std.aav* c, std.tk* e)
    {
        *(long*)e = *(long*)c;
        return e;
    }
    /// <summary>
    /// Same reinterpretation as rbm, for std.xv: the float lives at offset 0.
    /// </summary>
    internal static unsafe float* opz(std.xv* c)
    {
        return (float*)c;
    }
    /// <summary>
    /// Returns the same bound that ote, oyl, oyv and ozb check before multiplying by 8; c is
    /// ignored.
    /// </summary>
    internal static unsafe ulong oqg(std.xz* c)
    {
        return 2305843009213693951ul;
    }
    internal static unsafe std.adx* oqh(std.adx* c)
    {
        return c;
    }
    internal static unsafe std.adz* oqk(std.aea* c, ulong _Count)
    {
        if (_Count > 576460752303423487ul)
        {
            izr();
        }
        var num = (long)(_Count*32ul);
        void* result;
        if (num == 0)
        {
            result = (void*)null;
        }
        else if ((ulong)num >= 4096ul)
        {
            result = kpc((ulong)num);
        }
        else
        {
            result = @new((ulong)num);
        }
        return (std.adz*)result;
    }
    /// <summary>
    /// Returns the limit that oqk and orm enforce for 32-byte elements.
    /// </summary>
    internal static unsafe ulong oql(std.yb* c)
    {
        return 576460752303423487ul;
    }
    /// <summary>
    /// Reads the float stored in the first 4 bytes of the std.ug object.
    /// </summary>
    internal static unsafe float oqo(std.ug* c)
    {
        return *(float*)c;
    }
    internal static unsafe ulong oqr(std.yc* c)
    {
        return 2305843009213693951ul;
    }
    /// <summary>
    /// Reads the address held in the guard's first word. Only a nonzero value is passed to ozv, so
    /// a guard that holds null does nothing. The word is set by oqt.
    /// </summary>
    internal static unsafe void oqs(std.uf._Clear_guard* c)
    {
        var num = (ulong)(*(long*)c);
        if (num != 0)
        {
            ozv(num);
        }
    }
    /// <summary>
    /// Arms the guard by storing _Target_ in its first word and returns the guard, so it can be
    /// built and used in one expression. A later oqs call on the same guard hands this address to
    /// ozv.
    /// </summary>
    internal static unsafe std.uf._Clear_guard* oqt(std.uf._Clear_guard* c, std.uf* _Target_)
    {
        *(long*)c = (long)_Target_;
        return c;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool oqu(std.ajn* c, std.ajn* _Right)
    {
        return (byte)((*(long*)c != *(long*)_Right) ? 1 : 0) != 0;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool oqv(std.ajn* c, std.ajn* _Right)
    {
        return (byte)((*(long*)c == *(long*)_Right) ? 1 : 0) != 0;
    }
    /// <summary>
    /// Loads the pointer held in c's first word and returns the address 16 bytes past it, skipping
    /// two 8-byte words at the start of the pointed-to block. Example: a stored pointer of 0x1000
    /// yields 0x1010. The block itself is not read.
    /// </summary>
    internal static unsafe std.abc* oqy(std.ajn* c)
    {
        return (std.abc*)(*(long*)c + 16L);
    }
    /// <summary>
    /// Same 16-byte offset as oqy, applied to the pointer stored at the start of a std.td.
    /// </summary>
    internal static unsafe std.abc* ora(std.td* c)
    {
        return (std.abc*)(*(long*)c + 16L);
    }
    /// <summary>
    /// The limit ore enforces: the largest count whose product with 40 fits in a ulong; A_0 is
    /// unused.
    /// </summary>
    internal static unsafe ulong ord(std.adf* A_0)
    {
        return 461168601842738790ul;
    }
    internal static unsafe std.aec* ore(std.adf* c, ulong _Count)
    {
        if (_Count > 461168601842738790ul)
        {
            izr();
        }
        var num = (long)(_Count*40ul);
        void* result;
        if (num == 0)
        {
            result = (void*)null;
        }
        else if ((ulong)num >= 4096ul)
        {
            result = kpc((ulong)num);
        }
        else
        {
            result = @new((ulong)num);
        }
        return (std.aec*)result;
    }
    internal static unsafe std.adf* rbs(std.yd* c)
    {
        return (std.adf*)c;
    }
    internal static unsafe float* rbt(std.uf* c)
    {
        return (float*)c;
    }
    /// <summary>
    /// Same as oqk (32-byte elements, limit 2^59 − 1), but typed as std.aed*.
    /// </summary>
    internal static unsafe std.aed* orm(std.aee* c, ulong _Count)
    {
        if (_Count > 576460752303423487ul)
        {
            izr();
        }
        var num = (long)(_Count*32ul);
        void* result;
        if (num == 0)
        {
            result = (void*)null;
        }
        else if ((ulong)num >= 4096ul)
        {
            result = kpc((ulong)num);
        }
        else
        {
            result = @new((ulong)num);
        }
        return (std.aed*)result;
    }
    /// <summary>
    /// Returns the 32-byte-element limit that orm checks.
    /// </summary>
    internal static unsafe ulong orn(std.yf* c)
    {
        return 576460752303423487ul;
    }
    /// <summary>
    /// Reads the float at offset 0 of a std.ue.
    /// </summary>
    internal static unsafe float orq(std.ue* c)
    {
        return *(float*)c;
    }
    internal static unsafe std.aeg* oru(std.aeh* c, ulong _Count)
    {
        if (_Count > 88686269585142075ul)
        {
            izr();
        }
        var num = (long)(_Count*208ul);
        void* result;
        if (num == 0)
        {
            result = (void*)null;
        }
        else if ((ulong)num >= 4096ul)
        {
            result = kpc((ulong)num);
        }
        else
        {
            result = @new((ulong)num);
        }
        return (std.aeg*)result;
    }
    /// <summary>
    /// Returns the 208-byte-element limit oru checks.
    /// </summary>
    internal static unsafe ulong orv(std.yh* c)
    {
        return 88686269585142075ul;
    }
    /// <summary>
    /// Reads the float at offset 0 of a std.ud.
    /// </summary>
    internal static unsafe float ory(std.ud* c)
    {
        return *(float*)c;
    }
    internal static unsafe ulong osb(std.yi* c)
    {
        return 2305843009213693951ul;
    }
    /// <summary>
    /// Same guard release as oqs, but a nonzero stored address goes to pbg; the address is written
    /// by osd.
    /// </summary>
    internal static unsafe void osc(std.uc._Clear_guard* c)
    {
        var num = (ulong)(*(long*)c);
        if (num != 0)
        {
            pbg(num);
        }
    }
    /// <summary>
    /// Stores _Target_ in the guard for a later osc call and returns the guard.
    /// </summary>
    internal static unsafe std.uc._Clear_guard* osd(std.uc._Clear_guard* c, std.uc* _Target_)
    {
        *(long*)c = (long)_Target_;
        return c;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ose(std.ajs* c, std.ajs* _Right)
    {
        return (byte)((*(long*)c != *(long*)_Right) ? 1 : 0) != 0;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool osf(std.ajs* c, std.ajs* _Right)
    {
        return (byte)((*(long*)c == *(long*)_Right) ? 1 : 0) != 0;
    }
    /// <summary>
    /// Returns the address 16 bytes past the pointer held in c, as for oqy.
    /// </summary>
    internal static unsafe std.abo* osi(std.ajs* c)
    {
        return (std.abo*)(*(long*)c + 16L);
    }
    internal static unsafe std.abo* osk(std.tg* c)
    {
        return (std.abo*)(*(long*)c + 16L);
    }
    /// <summary>
    /// The largest count whose product with 56 fits in a ulong; oso, oyp and pec enforce this same
    /// value.
    /// </summary>
    internal static unsafe ulong osn(std.adb* A_0)
    {
        return 329406144173384850ul;
    }
    internal static unsafe std.aej* oso(std.adb* c, ulong _Count)
    {
        if (_Count > 329406144173384850ul)
        {
            izr();
        }
        var num = (long)(_Count*56ul);
        void* result;
        if (num == 0)
        {
            result = (void*)null;
        }
        else if ((ulong)num >= 4096ul)
        {
            result = kpc((ulong)num);
        }
        else
        {
            result = @new((ulong)num);
        }
        return (std.aej*)result;
    }
    internal static unsafe std.adb* rcb(std.yj* c)
    {
        return (std.adb*)c;
    }
    internal static unsafe float* rcc(std.uc* c)
    {
        return (float*)c;
    }
    /// <summary>
    /// Same 24-byte sizing and routing as opn, returned as std.aek*.
    /// </summary>
    internal static unsafe std.aek* osw(std.ael* c, ulong _Count)
    {
        if (_Count > 768614336404564650ul)
        {
            izr();
        }
        var num = (long)(_Count*24ul);
        void* result;
        if (num == 0)
        {
            result = (void*)null;
        }
        else if ((ulong)num >= 4096ul)
        {
            result = kpc((ulong)num);
        }
        else
        {
            result = @new((ulong)num);
        }
        return (std.aek*)result;
    }
    /// <summary>
    /// Returns the 24-byte-element limit shared by opn and osw.
    /// </summary>
    internal static unsafe ulong osx(std.yl* c)
    {
        return 768614336404564650ul;
    }
    /// <summary>
    /// Reads the float at offset 0 of a std.ub.
    /// </summary>
    internal static unsafe float ota(std.ub* c)
    {
        return *(float*)c;
    }
    internal static unsafe ulong otc(std.aeo* A_0)
    {
        return 2305843009213693951ul;
    }
    internal static unsafe std.aeo* rcg(std.yn* c)
    {
        return (std.aeo*)c;
    }
    internal static unsafe el.Configuration** ote(std.aeo* c, ulong _Count)
    {
        if (_Count > 2305843009213693951ul)
        {
            izr();
        }
        var num = (long)(_Count*8ul);
        void* result;
        if (num == 0)
        {
            result = (void*)null;
        }
        else if ((ulong)num >= 4096ul)
        {
            result = kpc((ulong)num);
        }
        else
        {
            result = @new((ulong)num);
        }
        return (el.Configuration**)result;
    }
    internal static unsafe ulong otg(std.yp* c)
    {
        return 2305843009213693951ul;
    }
    /// <summary>
    /// Guard release as in oqs: a nonzero address written by oti is passed to lxk.
    /// </summary>
    internal static unsafe void oth(std.tr._Clear_guard* c)
    {
        var num = (ulong)(*(long*)c);
        if (num != 0)
        {
            lxk(num);
        }
    }
    /// <summary>
    /// Stores _Target_ in the guard for a later oth call and returns the guard.
    /// </summary>
    internal static unsafe std.tr._Clear_guard* oti(std.tr._Clear_guard* c, std.tr* _Target_)
    {
        *(long*)c = (long)_Target_;
        return c;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool otj(std.agy* c, std.agy* _Right)
    {
        return (byte)((*(long*)c != *(long*)_Right) ? 1 : 0) != 0;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool otk(std.agy* c, std.agy* _Right)
    {
        return (byte)((*(long*)c == *(long*)_Right) ? 1 : 0) != 0;
    }
    /// <summary>
    /// Returns the address 16 bytes past the pointer held in c.
    /// </summary>
    internal static unsafe std.yr* otn(std.agy* c)
    {
        return (std.yr*)(*(long*)c + 16L);
    }
    internal static unsafe std.yr* otp(std.ti* c)
    {
        return (std.yr*)(*(long*)c + 16L);
    }
    /// <summary>
    /// The largest count whose product with 80 fits in a ulong, as ott checks.
    /// </summary>
    internal static unsafe ulong ots(std.acx* A_0)
    {
        return 230584300921369395ul;
    }
    internal static unsafe std.zx* ott(std.acx* c, ulong _Count)
    {
        if (_Count > 230584300921369395ul)
        {
            izr();
        }
        var num = (long)(_Count*80ul);
        void* result;
        if (num == 0)
        {
            result = (void*)null;
        }
        else if ((ulong)num >= 4096ul)
        {
            result = kpc((ulong)num);
        }
        else
        {
            result = @new((ulong)num);
        }
        return (std.zx*)result;
    }
    internal static unsafe std.acx* rci(std.ys* c)
    {
        return (std.acx*)c;
    }
    internal static unsafe std.alh* otv(std.ahj* c)
    {
        return (std.alh*)c;
    }
    internal static unsafe float* rcj(std.tr* c)
    {
        return (float*)c;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool oty(std.alh* c, std.fu* _Left, std.fu* _Right)
    {
        return koo(_Left, _Right);
    }
    /// <summary>
    /// Writes the A_0 pointer into c's first word and returns c; A_1 is never read.
    /// </summary>
    internal static unsafe std.tk* ouf(std.tk* c, std.zt* A_0, std.acg* A_1)
    {
        *(long*)c = (long)A_0;
        return c;
    }
    /// <summary>
    /// Returns its argument unchanged; the pointer is not dereferenced.
    /// </summary>
    internal static unsafe ushort* ouq(ushort* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.afr* our(std.afr* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Forwards _Ptr and c to pcb; the first parameter is not used.
    /// </summary>
    internal static unsafe void ous(std.adu* __unnamed000, std.wi* _Ptr, std.vt* c)
    {
        pcb(_Ptr, c);
    }
    internal static unsafe el.Configuration** ouu(el.Configuration** _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Copies the pointer value held at c into the slot at _Ptr; the first parameter is not used.
    /// </summary>
    internal static unsafe void ouv(std.aeo* __unnamed000, el.Configuration** _Ptr, el.Configuration** c)
    {
        *(long*)_Ptr = *(long*)c;
    }
    internal static unsafe std.xq* ouw(std.xq* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.zs** oux(std.zs** _Arg)
    {
        return _Arg;
    }
    internal static unsafe el.@base.HitCounter** ouy(el.@base.HitCounter** _Val)
    {
        return _Val;
    }
    /// <summary>
    /// ova through ovy each return their argument unchanged, with no read of the pointed-to data.
    /// </summary>
    internal static unsafe std.sv* ova(std.sv* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.sw* ovc(std.sw* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.sx* ove(std.sx* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.sy* ovg(std.sy* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.sz* ovi(std.sz* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.tb* ovk(std.tb* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.tc* ovm(std.tc* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.td* ovo(std.td* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.te* ovq(std.te* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.tf* ovs(std.tf* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.tg* ovu(std.tg* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.th* ovw(std.th* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.ti* ovy(std.ti* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.zs** owa(std.zs** _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Like the neighbouring methods through owl, this returns the given double pointer as is.
    /// </summary>
    internal static unsafe std.ads** owb(std.ads** _Val)
    {
        return _Val;
    }
    internal static unsafe std.ads** owc(std.ads** _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.abx** owd(std.abx** _Val)
    {
        return _Val;
    }
    internal static unsafe std.abx** owe(std.abx** _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.aam** owf(std.aam** _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.aca** owg(std.aca** _Val)
    {
        return _Val;
    }
    internal static unsafe std.aca** owh(std.aca** _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.zp** owi(std.zp** _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.acd** owj(std.acd** _Val)
    {
        return _Val;
    }
    internal static unsafe std.acd** owk(std.acd** _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.ajj* owl(std.ajj* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// The body is empty, so the pointer passed in is neither read nor written.
    /// </summary>
    internal static unsafe void owo(std.zt** _Obj)
    {
    }
    internal static unsafe std.ajk* owp(std.ajk* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.adz** owr(std.adz** _Val)
    {
        return _Val;
    }
    internal static unsafe std.adz** ows(std.adz** _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.adz** owt(std.adz** _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.aec** owu(std.aec** _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.aed** owv(std.aed** _Val)
    {
        return _Val;
    }
    internal static unsafe std.aed** oww(std.aed** _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.aed** owx(std.aed** _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.aeg** owy(std.aeg** _Val)
    {
        return _Val;
    }
    internal static unsafe std.aeg** owz(std.aeg** _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.aeg** oxa(std.aeg** _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.aej** oxb(std.aej** _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.aek** oxc(std.aek** _Val)
    {
        return _Val;
    }
    internal static unsafe std.aek** oxd(std.aek** _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.aek** oxe(std.aek** _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Swaps in a new value and hands back the old one: it reads the pointer at _Val, overwrites
    /// _Val with the pointer at _New_val, and returns the earlier value. Example: if _Val held A
    /// and _New_val held B, _Val now holds B and A is returned.
    /// </summary>
    internal static unsafe std.abx* oxf(std.abx** _Val, void** _New_val)
    {
        var result = *(long*)_Val;
        *(long*)_Val = *(long*)_New_val;
        return (std.abx*)result;
    }
    /// <summary>
    /// Computes a byte size without allocating: _Count × 64 after the same overflow guard.
    /// 288230376151711743 is 2^58 − 1, the largest count for which × 64 fits. A zero count returns
    /// 0.
    /// </summary>
    internal static ulong oxg(ulong _Count)
    {
        if (_Count > 288230376151711743ul)
        {
            izr();
        }
        return _Count*64ul;
    }
    /// <summary>
    /// Copies the pointer stored at c into _Obj.
    /// </summary>
    internal static unsafe void oxh(std.abx** _Obj, std.abx** c)
    {
        *(long*)_Obj = *(long*)c;
    }
    /// <summary>
    /// Dereferences the iterator slot and returns the std.tk pointer stored there.
    /// </summary>
    internal static unsafe std.tk* oxl(std.tk** _It)
    {
        return (std.tk*)(*(long*)_It);
    }
    /// <summary>
    /// Byte count for 40-byte elements, using ore's limit; nothing is allocated.
    /// </summary>
    internal static ulong oxo(ulong _Count)
    {
        if (_Count > 461168601842738790ul)
        {
            izr();
        }
        return _Count*40ul;
    }
    /// <summary>
    /// Byte count for 208-byte elements, using oru's limit.
    /// </summary>
    internal static ulong oxp(ulong _Count)
    {
        if (_Count > 88686269585142075ul)
        {
            izr();
        }
        return _Count*208ul;
    }
    /// <summary>
    /// Byte count for 80-byte elements, using ott's limit.
    /// </summary>
    internal static ulong oxq(ulong _Count)
    {
        if (_Count > 230584300921369395ul)
        {
            izr();
        }
        return _Count*80ul;
    }
    /// <summary>
    /// Empty body; calling it has no effect on c.
    /// </summary>
    internal static unsafe void oxs(std.alj* c)
    {
    }
    /// <summary>
    /// Returns the 64-byte-element limit that oxg checks.
    /// </summary>
    internal static unsafe ulong oxx(std.wq* c)
    {
        return 288230376151711743ul;
    }
    /// <summary>
    /// Reads the float at offset 0 of a std.vr.
    /// </summary>
    internal static unsafe float oya(std.vr* c)
    {
        return *(float*)c;
    }
    internal static unsafe std.afu* rbe(std.aft* c)
    {
        return (std.afu*)c;
    }
    internal static unsafe ulong oyc(std.afu* A_0)
    {
        return 2305843009213693951ul;
    }
    internal static unsafe std.adn* rcl(std.aie* c)
    {
        return (std.adn*)c;
    }
    internal static unsafe std.aga* rbh(std.afz* c)
    {
        return (std.aga*)c;
    }
    internal static unsafe ulong oye(std.aga* A_0)
    {
        return 2305843009213693951ul;
    }
    internal static unsafe std.adj* rcm(std.aig* c)
    {
        return (std.adj*)c;
    }
    internal static unsafe ulong oyh(std.aaq* c)
    {
        return 2305843009213693951ul;
    }
    /// <summary>
    /// Guard release as in oqs, passing a nonzero address written by oyk to mih.
    /// </summary>
    internal static unsafe void oyj(std.xj._Clear_guard* c)
    {
        var num = (ulong)(*(long*)c);
        if (num != 0)
        {
            mih(num);
        }
    }
    /// <summary>
    /// Stores _Target_ in the guard for oyj and returns the guard.
    /// </summary>
    internal static unsafe std.xj._Clear_guard* oyk(std.xj._Clear_guard* c, std.xj* _Target_)
    {
        *(long*)c = (long)_Target_;
        return c;
    }
    /// <summary>
    /// Allocates 8-byte slots typed as std.tj*, with the 2^61 − 1 limit and the same size routing
    /// as ote.
    /// </summary>
    internal static unsafe std.tj* oyl(std.aji* c, ulong _Count)
    {
        if (_Count > 2305843009213693951ul)
        {
            izr();
        }
        var num = (long)(_Count*8ul);
        void* result;
        if (num == 0)
        {
            result = (void*)null;
        }
        else if ((ulong)num >= 4096ul)
        {
            result = kpc((ulong)num);
        }
        else
        {
            result = @new((ulong)num);
        }
        return (std.tj*)result;
    }
    internal static unsafe ulong oyo(std.ahx* A_0)
    {
        return 329406144173384850ul;
    }
    /// <summary>
    /// Allocates 56-byte std.acd elements; the limit and routing match oso.
    /// </summary>
    internal static unsafe std.acd* oyp(std.ahx* c, ulong _Count)
    {
        if (_Count > 329406144173384850ul)
        {
            izr();
        }
        var num = (long)(_Count*56ul);
        void* result;
        if (num == 0)
        {
            result = (void*)null;
        }
        else if ((ulong)num >= 4096ul)
        {
            result = kpc((ulong)num);
        }
        else
        {
            result = @new((ulong)num);
        }
        return (std.acd*)result;
    }
    internal static unsafe std.ahx* rco(std.aas* c)
    {
        return (std.ahx*)c;
    }
    internal static unsafe float* rdd(std.xj* c)
    {
        return (float*)c;
    }
    internal static unsafe ulong oyt(std.agd* A_0)
    {
        return 2305843009213693951ul;
    }
    /// <summary>
    /// Allocates 8-byte std.tk slots with the same rules as ote.
    /// </summary>
    internal static unsafe std.tk* oyv(std.akz* c, ulong _Count)
    {
        if (_Count > 2305843009213693951ul)
        {
            izr();
        }
        var num = (long)(_Count*8ul);
        void* result;
        if (num == 0)
        {
            result = (void*)null;
        }
        else if ((ulong)num >= 4096ul)
        {
            result = kpc((ulong)num);
        }
        else
        {
            result = @new((ulong)num);
        }
        return (std.tk*)result;
    }
    internal static unsafe std.ako* oyw(std.alk* c)
    {
        return (std.ako*)c;
    }
    internal static unsafe ulong oyz(std.adx* A_0)
    {
        return 2305843009213693951ul;
    }
    internal static unsafe std.adx* rbn(std.xz* c)
    {
        return (std.adx*)c;
    }
    internal static unsafe el.@base.HitCounter** ozb(std.adx* c, ulong _Count)
    {
        if (_Count > 2305843009213693951ul)
        {
            izr();
        }
        var num = (long)(_Count*8ul);
        void* result;
        if (num == 0)
        {
            result = (void*)null;
        }
        else if ((ulong)num >= 4096ul)
        {
            result = kpc((ulong)num);
        }
        else
        {
            result = @new((ulong)num);
        }
        return (el.@base.HitCounter**)result;
    }
    internal static unsafe ulong ozc(std.ya* c)
    {
        return 2305843009213693951ul;
    }
    /// <summary>
    /// Guard release: a nonzero address written by oze is passed to pef.
    /// </summary>
    internal static unsafe void ozd(std.ug._Clear_guard* c)
    {
        var num = (ulong)(*(long*)c);
        if (num != 0)
        {
            pef(num);
        }
    }
    /// <summary>
    /// Stores _Target_ in the guard for ozd and returns the guard.
    /// </summary>
    internal static unsafe std.ug._Clear_guard* oze(std.ug._Clear_guard* c, std.ug* _Target_)
    {
        *(long*)c = (long)_Target_;
        return c;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ozf(std.ajl* c, std.ajl* _Right)
    {
        return (byte)((*(long*)c != *(long*)_Right) ? 1 : 0) != 0;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ozg(std.ajl* c, std.ajl* _Right)
    {
        return (byte)((*(long*)c == *(long*)_Right) ? 1 : 0) != 0;
    }
    /// <summary>
    /// Returns the address 16 bytes past the pointer held in c.
    /// </summary>
    internal static unsafe std.aax* ozj(std.ajl* c)
    {
        return (std.aax*)(*(long*)c + 16L);
    }
    internal static unsafe std.aax* ozl(std.tc* c)
    {
        return (std.aax*)(*(long*)c + 16L);
    }
    /// <summary>
    /// Returns the 32-byte-element limit, the same value as oql.
    /// </summary>
    internal static unsafe ulong ozn(std.aea* A_0)
    {
        return 576460752303423487ul;
    }
    internal static unsafe std.aea* rbp(std.yb* c)
    {
        return (std.aea*)c;
    }
    internal static unsafe float* rbq(std.ug* c)
    {
        return (float*)c;
    }
    internal static unsafe std.agk* rbr(std.agj* c)
    {
        return (std.agk*)c;
    }
    internal static unsafe ulong ozt(std.agk* A_0)
    {
        return 2305843009213693951ul;
    }
    internal static unsafe std.adf* rcs(std.aik* c)
    {
        return (std.adf*)c;
    }
    internal static unsafe ulong ozw(std.ye* c)
    {
        return 2305843009213693951ul;
    }
    /// <summary>
    /// Guard release: a nonzero address written by ozy is passed to pej.
    /// </summary>
    internal static unsafe void ozx(std.ue._Clear_guard* c)
    {
        var num = (ulong)(*(long*)c);
        if (num != 0)
        {
            pej(num);
        }
    }
    /// <summary>
    /// Stores _Target_ in the guard for ozx and returns the guard.
    /// </summary>
    internal static unsafe std.ue._Clear_guard* ozy(std.ue._Clear_guard* c, std.ue* _Target_)
    {
        *(long*)c = (long)_Target_;
        return c;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ozz(std.ajo* c, std.ajo* _Right)
    {
        return (byte)((*(long*)c != *(long*)_Right) ? 1 : 0) != 0;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool paa(std.ajo* c, std.ajo* _Right)
    {
        return (byte)((*(long*)c == *(long*)_Right) ? 1 : 0) != 0;
    }
    /// <summary>
    /// Returns the address 16 bytes past the pointer held in c.
    /// </summary>
    internal static unsafe std.abg* pad(std.ajo* c)
    {
        return (std.abg*)(*(long*)c + 16L);
    }
    internal static unsafe std.abg* paf(std.te* c)
    {
        return (std.abg*)(*(long*)c + 16L);
    }
    /// <summary>
    /// Returns the 32-byte-element limit checked by orm.
    /// </summary>
    internal static unsafe ulong pah(std.aee* A_0)
    {
        return 576460752303423487ul;
    }
    internal static unsafe std.aee* rbv(std.yf* c)
    {
        return (std.aee*)c;
    }
    internal static unsafe float* rbw(std.ue* c)
    {
        return (float*)c;
    }
    internal static unsafe ulong pan(std.yg* c)
    {
        return 2305843009213693951ul;
    }
    /// <summary>
    /// Guard release: a nonzero address written by pap is passed to pem.
    /// </summary>
    internal static unsafe void pao(std.ud._Clear_guard* c)
    {
        var num = (ulong)(*(long*)c);
        if (num != 0)
        {
            pem(num);
        }
    }
    /// <summary>
    /// Stores _Target_ in the guard for pao and returns the guard.
    /// </summary>
    internal static unsafe std.ud._Clear_guard* pap(std.ud._Clear_guard* c, std.ud* _Target_)
    {
        *(long*)c = (long)_Target_;
        return c;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool paq(std.ajq* c, std.ajq* _Right)
    {
        return (byte)((*(long*)c != *(long*)_Right) ? 1 : 0) != 0;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool par(std.ajq* c, std.ajq* _Right)
    {
        return (byte)((*(long*)c == *(long*)_Right) ? 1 : 0) != 0;
    }
    /// <summary>
    /// Returns the address 16 bytes past the pointer held in c.
    /// </summary>
    internal static unsafe std.abk* pau(std.ajq* c)
    {
        return (std.abk*)(*(long*)c + 16L);
    }
    internal static unsafe std.abk* paw(std.tf* c)
    {
        return (std.abk*)(*(long*)c + 16L);
    }
    /// <summary>
    /// Returns the 208-byte-element limit, the same value as orv.
    /// </summary>
    internal static unsafe ulong pay(std.aeh* A_0)
    {
        return 88686269585142075ul;
    }
    internal static unsafe std.aeh* rby(std.yh* c)
    {
        return (std.aeh*)c;
    }
    internal static unsafe float* rbz(std.ud* c)
    {
        return (float*)c;
    }
    internal static unsafe std.ags* rca(std.agr* c)
    {
        return (std.ags*)c;
    }
    internal static unsafe ulong pbe(std.ags* A_0)
    {
        return 2305843009213693951ul;
    }
    internal static unsafe std.adb* rcv(std.ain* c)
    {
        return (std.adb*)c;
    }
    internal static unsafe ulong pbh(std.yk* c)
    {
        return 2305843009213693951ul;
    }
    /// <summary>
    /// Guard release: a nonzero address written by pbj is passed to peq.
    /// </summary>
    internal static unsafe void pbi(std.ub._Clear_guard* c)
    {
        var num = (ulong)(*(long*)c);
        if (num != 0)
        {
            peq(num);
        }
    }
    /// <summary>
    /// Stores _Target_ in the guard for pbi and returns the guard.
    /// </summary>
    internal static unsafe std.ub._Clear_guard* pbj(std.ub._Clear_guard* c, std.ub* _Target_)
    {
        *(long*)c = (long)_Target_;
        return c;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool pbk(std.ajt* c, std.ajt* _Right)
    {
        return (byte)((*(long*)c != *(long*)_Right) ? 1 : 0) != 0;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool pbl(std.ajt* c, std.ajt* _Right)
    {
        return (byte)((*(long*)c == *(long*)_Right) ? 1 : 0) != 0;
    }
    /// <summary>
    /// Returns the address 16 bytes past the pointer held in c.
    /// </summary>
    internal static unsafe std.abs* pbo(std.ajt* c)
    {
        return (std.abs*)(*(long*)c + 16L);
    }
    internal static unsafe std.abs* pbq(std.th* c)
    {
        return (std.abs*)(*(long*)c + 16L);
    }
    /// <summary>
    /// Returns the 24-byte-element limit checked by osw.
    /// </summary>
    internal static unsafe ulong pbs(std.ael* A_0)
    {
        return 768614336404564650ul;
    }
    internal static unsafe std.ael* rce(std.yl* c)
    {
        return (std.ael*)c;
    }
    internal static unsafe float* rcf(std.ub* c)
    {
        return (float*)c;
    }
    internal static unsafe float* rcx(std.zr* c)
    {
        return (float*)c;
    }
    internal static unsafe std.aeo* rcy(std.zw* c)
    {
        return (std.aeo*)c;
    }
    internal static unsafe std.agx* rch(std.agw* c)
    {
        return (std.agx*)c;
    }
    internal static unsafe ulong pby(std.agx* A_0)
    {
        return 2305843009213693951ul;
    }
    internal static unsafe std.acx* rcz(std.aip* c)
    {
        return (std.acx*)c;
    }
    internal static unsafe float* rda(std.zo* c)
    {
        return (float*)c;
    }
    /// <summary>
    /// pcc through pcf return c unchanged and never read A_0.
    /// </summary>
    internal static unsafe std.aji* pcc(std.aji* c, std.ajj* A_0)
    {
        return c;
    }
    internal static unsafe std.akz* pcd(std.akz* c, std.ajk* A_0)
    {
        return c;
    }
    internal static unsafe std.ahx* pce(std.ahx* c, std.ajj* A_0)
    {
        return c;
    }
    internal static unsafe std.ako* pcf(std.ako* c, std.ajk* A_0)
    {
        return c;
    }
    internal static unsafe el.@base.LogFormat* pcg(el.@base.LogFormat* _Arg)
    {
        return _Arg;
    }
    internal static unsafe el.@base.SubsecondPrecision* pch(el.@base.SubsecondPrecision* _Arg)
    {
        return _Arg;
    }
    internal static unsafe el.Logger** pci(el.Logger** _Arg)
    {
        return _Arg;
    }
    internal static unsafe el.@base.HitCounter** pcj(el.@base.HitCounter** _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Copies the HitCounter pointer held at c into the slot at _Ptr; the first parameter is not
    /// used.
    /// </summary>
    internal static unsafe void pck(std.adx* __unnamed000, el.@base.HitCounter** _Ptr, el.@base.HitCounter** c)
    {
        *(long*)_Ptr = *(long*)c;
    }
    /// <summary>
    /// pcl through pcx each return their argument unchanged.
    /// </summary>
    internal static unsafe std.sv* pcl(std.sv* _Val)
    {
        return _Val;
    }
    internal static unsafe std.sw* pcm(std.sw* _Val)
    {
        return _Val;
    }
    internal static unsafe std.sx* pcn(std.sx* _Val)
    {
        return _Val;
    }
    internal static unsafe std.sy* pco(std.sy* _Val)
    {
        return _Val;
    }
    internal static unsafe std.sz* pcp(std.sz* _Val)
    {
        return _Val;
    }
    internal static unsafe std.tb* pcq(std.tb* _Val)
    {
        return _Val;
    }
    internal static unsafe std.tc* pcr(std.tc* _Val)
    {
        return _Val;
    }
    internal static unsafe std.td* pcs(std.td* _Val)
    {
        return _Val;
    }
    internal static unsafe std.te* pct(std.te* _Val)
    {
        return _Val;
    }
    internal static unsafe std.tf* pcu(std.tf* _Val)
    {
        return _Val;
    }
    internal static unsafe std.tg* pcv(std.tg* _Val)
    {
        return _Val;
    }
    internal static unsafe std.th* pcw(std.th* _Val)
    {
        return _Val;
    }
    internal static unsafe std.ti* pcx(std.ti* _Val)
    {
        return _Val;
    }
    /// <summary>
    /// Passes _Ptr to pes; the first parameter is not used.
    /// </summary>
    internal static unsafe void pcy(std.ako* __unnamed000, std.xu* _Ptr)
    {
        pes(_Ptr);
    }
    internal static unsafe std.abx** pcz(std.abx** _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Empty body; neither iterator is read.
    /// </summary>
    internal static unsafe void pdb(std.tk** _First, std.tk** _Last)
    {
    }
    /// <summary>
    /// Copies the pointer stored at c into _Obj.
    /// </summary>
    internal static unsafe void pdd(std.acd** _Obj, std.acd** c)
    {
        *(long*)_Obj = *(long*)c;
    }
    /// <summary>
    /// Copies the pointer stored at c into _Obj.
    /// </summary>
    internal static unsafe void pde(std.zt** _Obj, std.zt** c)
    {
        *(long*)_Obj = *(long*)c;
    }
    internal static unsafe void pdg(std.alu* c)
    {
    }
    internal static unsafe void pdj(std.alt* c)
    {
    }
    internal static unsafe ulong pdm(std.wo* c)
    {
        return 2305843009213693951ul;
    }
    /// <summary>
    /// Guard release: a nonzero address written by pdo is passed to pfb.
    /// </summary>
    internal static unsafe void pdn(std.vr._Clear_guard* c)
    {
        var num = (ulong)(*(long*)c);
        if (num != 0)
        {
            pfb(num);
        }
    }
    /// <summary>
    /// Stores _Target_ in the guard for pdn and returns the guard.
    /// </summary>
    internal static unsafe std.vr._Clear_guard* pdo(std.vr._Clear_guard* c, std.vr* _Target_)
    {
        *(long*)c = (long)_Target_;
        return c;
    }
    /// <summary>
    /// Returns the same 2^58 − 1 bound that oxg enforces for 64-byte elements.
    /// </summary>
    internal static unsafe ulong pdr(std.adu* A_0)
    {
        return 288230376151711743ul;
    }
    internal static unsafe std.adu* rbc(std.wq* c)
    {
        return (std.adu*)c;
    }
    internal static unsafe float* rbd(std.vr* c)
    {
        return (float*)c;
    }
    internal static unsafe std.aji* rcn(std.ajh* c)
    {
        return (std.aji*)c;
    }
    internal static unsafe ulong pdy(std.aji* A_0)
    {
        return 2305843009213693951ul;
    }
    internal static unsafe std.ahx* rdc(std.akw* c)
    {
        return (std.ahx*)c;
    }
    internal static unsafe std.zt* pec(std.ako* c, ulong _Count)
    {
        if (_Count > 329406144173384850ul)
        {
            izr();
        }
        var num = (long)(_Count*56ul);
        void* result;
        if (num == 0)
        {
            result = (void*)null;
        }
        else if ((ulong)num >= 4096ul)
        {
            result = kpc((ulong)num);
        }
        else
        {
            result = @new((ulong)num);
        }
        return (std.zt*)result;
    }
    internal static unsafe std.adx* rcq(std.aii* c)
    {
        return (std.adx*)c;
    }
    internal static unsafe std.agh* rbo(std.agg* c)
    {
        return (std.agh*)c;
    }
    /// <summary>
    /// Returns the 8-byte-element limit, 2^61 − 1; A_0 is ignored.
    /// </summary>
    internal static unsafe ulong ped(std.agh* A_0)
    {
        return 2305843009213693951ul;
    }
    internal static unsafe std.aea* rcr(std.aij* c)
    {
        return (std.aea*)c;
    }
    internal static unsafe std.agm* rbu(std.agl* c)
    {
        return (std.agm*)c;
    }
}
