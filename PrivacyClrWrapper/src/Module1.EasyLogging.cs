/*
 * Small unsafe helpers that work on native memory. They test and merge FormatFlags and LoggingFlag
 * bits, read, write, copy or advance an address held in the first pointer-sized word of a block,
 * and compare two such held addresses. The rest are thin forwarders that pass their pointers to
 * another Module1 method and return one of their own arguments. Steps over elements use fixed
 * strides of 1, 8 or 72 bytes, and many accessors return the address 16 bytes past a held pointer.
 * No helper guards against a null argument pointer, so every caller must pass valid, writable
 * memory.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using el;
using el.@base;
using std;

internal partial class Module1
{
    /// <summary>
    /// Tests whether any bit of flag is also set in e. For e = 0x5 and flag = 0x4 the AND is 0x4,
    /// so the result is true; flag = 0x2 gives 0 and false. The bool is marshalled as a single
    /// byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool lnr(FormatFlags e, uint flag)
    {
        return ((uint)e & flag) != 0U;
    }

    /// <summary>
    /// ORs the bits of e into the word at flag in place, so bits that are already set stay set. The
    /// flag pointer must refer to writable memory.
    /// </summary>
    internal static unsafe void lnt(FormatFlags e, uint* flag)
    {
        *flag |= (uint)e;
    }

    /// <summary>
    /// Same bit test as lnr, applied to LoggingFlag values.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool lny(LoggingFlag e, uint flag)
    {
        return ((uint)e & flag) != 0U;
    }

    /// <summary>
    /// Same in-place OR as lnt, for LoggingFlag; repeated calls with the same e leave the word
    /// unchanged after the first.
    /// </summary>
    internal static unsafe void lnz(LoggingFlag e, uint* flag)
    {
        *flag |= (uint)e;
    }

    /// <summary>
    /// Returns its argument unchanged, without reading through it.
    /// </summary>
    internal static unsafe DispatchAction* lob(DispatchAction* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Reads the first pointer-sized word of c and reinterprets it as a Storage address; nothing
    /// past that word is read.
    /// </summary>
    internal static unsafe Storage* loc(vx* c)
    {
        return *(Storage**)c;
    }

    /// <summary>
    /// True when the address held at the start of _Left is null. The second argument is never read,
    /// so any value, including null, may be passed.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lod(vx* _Left, void* __unnamed001)
    {
        return *(void**)_Left == null;
    }

    /// <summary>
    /// Negates kvj, so for the same pointers loi returns the opposite of koo, each making one kvj
    /// call.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool loi(fu* _Left, sbyte* _Right)
    {
        return !kvj(_Left, _Right);
    }

    /// <summary>
    /// Hands c, reinterpreted as uj*, to mbe together with e and _Val, then returns the same e it
    /// was given so the call can sit inside an expression.
    /// </summary>
    internal static unsafe vz* lon(ui* c, vz* e, vy* _Val)
    {
        mbe((uj*)c, e, _Val);
        return e;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool koo(fu* _Left, sbyte* _Right)
    {
        return kvj(_Left, _Right);
    }

    /// <summary>
    /// Copies the first word of _It into c and returns c; lou below does the identical copy.
    /// </summary>
    internal static unsafe wa* lot(wa* c, sf* _It)
    {
        *(void**)c = *(void**)_It;
        return c;
    }

    internal static unsafe wa* lou(wa* c, sf* _It)
    {
        *(void**)c = *(void**)_It;
        return c;
    }

    /// <summary>
    /// Same shape as lon, forwarding to mbq with c cast to tr*.
    /// </summary>
    internal static unsafe wb* loy(tq* c, wb* e, vb* _Val)
    {
        mbq((tr*)c, e, _Val);
        return e;
    }

    /// <summary>
    /// Reads the fu address held at _It; lpb performs the same single read.
    /// </summary>
    internal static unsafe fu* lpa(ho* _It)
    {
        return *(fu**)_It;
    }

    internal static unsafe fu* lpb(ho* _It)
    {
        return *(fu**)_It;
    }

    internal static unsafe Level* lpc(Level* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same forwarding shape as lon, through mcm with c cast to uc*.
    /// </summary>
    internal static unsafe wd* lpq(tw* c, wd* e, vg* _Val)
    {
        mcm((uc*)c, e, _Val);
        return e;
    }

    /// <summary>
    /// Same forwarding shape, through mcr with c cast to uf*.
    /// </summary>
    internal static unsafe we* lpt(tz* c, we* e, vh* _Val)
    {
        mcr((uf*)c, e, _Val);
        return e;
    }

    /// <summary>
    /// Same forwarding shape, through mcu with c cast to un*.
    /// </summary>
    internal static unsafe wf* lpv(uk* c, wf* e, vi* _Val)
    {
        mcu((un*)c, e, _Val);
        return e;
    }

    /// <summary>
    /// Returns the held address typed as ux* without reading through it.
    /// </summary>
    internal static unsafe ux* lqb(wc* c)
    {
        return *(ux**)c;
    }

    /// <summary>
    /// Same forwarding shape, through mcz with c cast to vl*.
    /// </summary>
    internal static unsafe wh* lqd(vk* c, wh* e, vo* _Val)
    {
        mcz((vl*)c, e, _Val);
        return e;
    }

    /// <summary>
    /// Reads the CustomFormatSpecifier address held at _It; lqk is identical.
    /// </summary>
    internal static unsafe CustomFormatSpecifier* lqj(sk* _It)
    {
        return *(CustomFormatSpecifier**)_It;
    }

    internal static unsafe CustomFormatSpecifier* lqk(sk* _It)
    {
        return *(CustomFormatSpecifier**)_It;
    }

    /// <summary>
    /// Calls pna on _Ostr and returns the same pointer, letting the call be chained.
    /// </summary>
    internal static unsafe jf* lql(jf* _Ostr)
    {
        pna(_Ostr);
        return _Ostr;
    }

    /// <summary>
    /// Reads the held address typed as LogDispatchCallback*.
    /// </summary>
    internal static unsafe LogDispatchCallback* lqv(wj* c)
    {
        return *(LogDispatchCallback**)c;
    }

    internal static unsafe LoggerRegistrationCallback* lqw(wk* c)
    {
        return *(LoggerRegistrationCallback**)c;
    }

    /// <summary>
    /// Forwards c to mfl; the forwarders below with a single argument follow this pattern, each to
    /// its own target.
    /// </summary>
    internal static unsafe void lqx(wl* c)
    {
        mfl(c);
    }

    /// <summary>
    /// Compares the addresses held at the start of c and _Right, not the objects behind them. Two
    /// blocks holding the same address yield false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lqz(sl* c, sl* _Right)
    {
        return *(void**)c != *(void**)_Right;
    }

    /// <summary>
    /// Advances the held address by 72 bytes, one element at that stride, and returns c. A held
    /// 0x1000 becomes 0x1048. The caller must keep the result inside its range.
    /// </summary>
    internal static unsafe sl* lra(sl* c)
    {
        *(byte**)c += 72;
        return c;
    }

    /// <summary>
    /// Returns the held address typed as CustomFormatSpecifier*; lrc reads a sk block the same way.
    /// </summary>
    internal static unsafe CustomFormatSpecifier* lrb(sl* c)
    {
        return *(CustomFormatSpecifier**)c;
    }

    internal static unsafe CustomFormatSpecifier* lrc(sk* c)
    {
        return *(CustomFormatSpecifier**)c;
    }

    internal static unsafe void lrd(wm* c)
    {
        mfs(c);
    }

    internal static unsafe void lre(wn* c)
    {
        mft(c);
    }

    internal static unsafe void lrg(wo* c)
    {
        mfw(c);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lrh(wp* c, wp* _Right)
    {
        return *(void**)c != *(void**)_Right;
    }

    /// <summary>
    /// Returns the address 16 bytes past the pointer held in c, not past c itself. A held 0x2000
    /// yields 0x2010 typed as wi*.
    /// </summary>
    internal static unsafe wi* lrj(sw* c)
    {
        return (wi*)(*(byte**)c + 16);
    }

    internal static unsafe void lrk(wq* c)
    {
        mga(c);
    }

    internal static unsafe void lro(wr* c)
    {
        mgg(c);
    }

    /// <summary>
    /// The two lrr overloads differ only in the type of e. Each copies the first word of c into e
    /// and returns e.
    /// </summary>
    internal static unsafe sl* lrr(up* c, sl* e)
    {
        *(void**)e = *(void**)c;
        return e;
    }

    internal static unsafe sk* lrr(up* c, sk* e)
    {
        *(void**)e = *(void**)c;
        return e;
    }

    /// <summary>
    /// Forwards c and _Val unchanged to mdk.
    /// </summary>
    internal static unsafe void lrt(up* c, CustomFormatSpecifier* _Val)
    {
        mdk(c, _Val);
    }

    internal static unsafe void lru(up* c)
    {
        mgm(c);
    }

    internal static unsafe void lrw(ws* c)
    {
        mgp(c);
    }

    /// <summary>
    /// Inequality on held addresses, as in lqz.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lrx(wt* c, wt* _Right)
    {
        return *(void**)c != *(void**)_Right;
    }

    /// <summary>
    /// Offset-16 accessor, as in lrj, typed as wv*.
    /// </summary>
    internal static unsafe wv* lrz(wu* c)
    {
        return (wv*)(*(byte**)c + 16);
    }

    internal static unsafe void lsa(ww* c)
    {
        mgt(c);
    }

    internal static unsafe ux* lsg(wx* c)
    {
        return *(ux**)c;
    }

    internal static unsafe void lsh(wy* c)
    {
        mhe(c);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lsi(wz* c, wz* _Right)
    {
        return *(void**)c != *(void**)_Right;
    }

    /// <summary>
    /// Offset-16 accessor typed as wg*.
    /// </summary>
    internal static unsafe wg* lsk(sy* c)
    {
        return (wg*)(*(byte**)c + 16);
    }

    internal static unsafe void lsl(xa* c)
    {
        mhi(c);
    }

    internal static unsafe void lsp(xb* c)
    {
        mhn(c);
    }

    /// <summary>
    /// lsq and lsr are complements on the same held addresses: one tests inequality, the other
    /// equality.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lsq(xc* c, xc* _Right)
    {
        return *(void**)c != *(void**)_Right;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lsr(xc* c, xc* _Right)
    {
        return *(void**)c == *(void**)_Right;
    }

    /// <summary>
    /// Offset-16 accessor typed as xe*.
    /// </summary>
    internal static unsafe xe* lst(xd* c)
    {
        return (xe*)(*(byte**)c + 16);
    }

    internal static unsafe void lsu(xf* c)
    {
        mhq(c);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lsy(xg* c, xg* _Right)
    {
        return *(void**)c != *(void**)_Right;
    }

    /// <summary>
    /// Offset-16 accessor typed as xi*.
    /// </summary>
    internal static unsafe xi* lta(xh* c)
    {
        return (xi*)(*(byte**)c + 16);
    }

    /// <summary>
    /// Reads the held address typed as LogBuilder*.
    /// </summary>
    internal static unsafe LogBuilder* lts(uv* c)
    {
        return *(LogBuilder**)c;
    }

    internal static unsafe void ltt(xn* c)
    {
        mir(c);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ltu(xo* c, xo* _Right)
    {
        return *(void**)c != *(void**)_Right;
    }

    /// <summary>
    /// Offset-16 accessor typed as xq*.
    /// </summary>
    internal static unsafe xq* ltv(xp* c)
    {
        return (xq*)(*(byte**)c + 16);
    }

    internal static unsafe void ltw(xr* c)
    {
        miu(c);
    }

    /// <summary>
    /// Passes both operands as uj* to miz and returns c, the left operand.
    /// </summary>
    internal static unsafe ui* lua(ui* c, ui* _Right)
    {
        miz((uj*)c, (uj*)_Right);
        return c;
    }

    /// <summary>
    /// Offset-16 accessor typed as xu*.
    /// </summary>
    internal static unsafe xu* luf(xt* c)
    {
        return (xu*)(*(byte**)c + 16);
    }

    /// <summary>
    /// Reads the held address typed as a NoMutex pointer.
    /// </summary>
    internal static unsafe el.@base.threading.@internal.NoMutex* luh(xw* c)
    {
        return *(el.@base.threading.@internal.NoMutex**)c;
    }

    internal static unsafe void lux(ya* c)
    {
        mjy(c);
    }

    internal static unsafe void luy(yb* c)
    {
        mkd(c);
    }

    internal static unsafe void lva(yc* c)
    {
        mkk(c);
    }

    internal static unsafe void lvb(yd* c)
    {
        mkn(c);
    }

    internal static unsafe void lvf(ye* c)
    {
        mkt(c);
    }

    internal static unsafe void lvg(yf* c)
    {
        mkx(c);
    }

    internal static unsafe void lvi(yg* c)
    {
        mle(c);
    }

    internal static unsafe void lvj(yh* c)
    {
        mli(c);
    }

    internal static unsafe void lvl(yi* c)
    {
        mlp(c);
    }

    internal static unsafe void lvm(yj* c)
    {
        mls(c);
    }

    internal static unsafe void lvp(yk* c)
    {
        mlz(c);
    }

    internal static unsafe void lvq(yl* c)
    {
        mmd(c);
    }

    /// <summary>
    /// Inequality on held addresses, for su blocks.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lvv(su* c, su* _Right)
    {
        return *(void**)c != *(void**)_Right;
    }

    /// <summary>
    /// Moves the held address forward 8 bytes, one pointer-sized slot in a 64-bit process. lvx then
    /// returns the held address as Configuration** without reading through it.
    /// </summary>
    internal static unsafe su* lvw(su* c)
    {
        *(byte**)c += 8;
        return c;
    }

    internal static unsafe Configuration** lvx(su* c)
    {
        return *(Configuration***)c;
    }

    /// <summary>
    /// Same 8-byte step as lvw, for sp blocks; lvz reads the result.
    /// </summary>
    internal static unsafe sp* lvy(sp* c)
    {
        *(byte**)c += 8;
        return c;
    }

    internal static unsafe Configuration** lvz(sp* c)
    {
        return *(Configuration***)c;
    }

    /// <summary>
    /// Returns the held address as Configuration**.
    /// </summary>
    internal static unsafe Configuration** lwk(yn* c)
    {
        return *(Configuration***)c;
    }

    /// <summary>
    /// Copies the first word of c into e and returns e.
    /// </summary>
    internal static unsafe sp* lwm(yn* c, sp* e)
    {
        *(void**)e = *(void**)c;
        return e;
    }

    /// <summary>
    /// Forwards c and _Val to mee.
    /// </summary>
    internal static unsafe void lwn(yn* c, Configuration** _Val)
    {
        mee(c, _Val);
    }

    internal static unsafe void lwo(yn* c)
    {
        mmq(c);
    }

    internal static unsafe void lwx(yo* c)
    {
        mmz(c);
    }

    internal static unsafe void lxe(yp* c)
    {
        mnf(c);
    }

    /// <summary>
    /// lxf and lxg are complements: inequality and equality of held addresses.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lxf(yq* c, yq* _Right)
    {
        return *(void**)c != *(void**)_Right;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool lxg(yq* c, yq* _Right)
    {
        return *(void**)c == *(void**)_Right;
    }

    /// <summary>
    /// Offset-16 accessor typed as yr*.
    /// </summary>
    internal static unsafe yr* lxh(yq* c)
    {
        return (yr*)(*(byte**)c + 16);
    }

    internal static unsafe void lxi(ys* c)
    {
        mnh(c);
    }

    /// <summary>
    /// Returns whatever mxq computes for _Keyval.
    /// </summary>
    internal static unsafe ulong lxr(uint* _Keyval)
    {
        return mxq(_Keyval);
    }

    /// <summary>
    /// Steps the held sbyte address forward by one byte and returns c; lxx reads the current
    /// address.
    /// </summary>
    internal static unsafe dy* lxw(dy* c)
    {
        *(sbyte**)c += 1;
        return c;
    }

    internal static unsafe sbyte* lxx(dy* c)
    {
        return *(sbyte**)c;
    }

    /// <summary>
    /// Converts _Str to an sbyte pointer through jqs, then calls the lyd overload that takes
    /// sbyte*. Pointer types have no implicit conversion, so that call is a different overload and
    /// not recursion.
    /// </summary>
    internal static unsafe void lyd(ux* c, fu* _Str, int _Mode, int _Prot)
    {
        sbyte* local = jqs((jo*)_Str);
        lyd(c, local, _Mode, _Prot);
    }

    /// <summary>
    /// Stores A_0 in the first word of c and returns c; A_1 is never read.
    /// </summary>
    internal static unsafe sk* lzk(sk* c, CustomFormatSpecifier* A_0, _Container_base0* A_1)
    {
        *(CustomFormatSpecifier**)c = A_0;
        return c;
    }

    /// <summary>
    /// Same as lzk for Configuration**; A_1 is never read.
    /// </summary>
    internal static unsafe sp* lzs(sp* c, Configuration** A_0, _Container_base0* A_1)
    {
        *(Configuration***)c = A_0;
        return c;
    }

    /// <summary>
    /// Reinterprets c as its _Sentry_base and forwards it to mnz.
    /// </summary>
    internal static unsafe void mab(jg.sentry* c)
    {
        mnz((jg._Sentry_base*)c);
    }

    /// <summary>
    /// Returns the raw AND rather than a bool. For e = 0x6 and flag = 0x3 the result is 0x2.
    /// </summary>
    internal static uint mae(FormatFlags e, uint flag)
    {
        return (uint)e & flag;
    }

    /// <summary>
    /// Returns the raw OR without storing it. For 0x6 and 0x3 the result is 0x7.
    /// </summary>
    internal static uint mag(FormatFlags e, uint flag)
    {
        return (uint)e | flag;
    }

    /// <summary>
    /// Reads the held Configuration** from _It; maj is identical.
    /// </summary>
    internal static unsafe Configuration** mai(sp* _It)
    {
        return *(Configuration***)_It;
    }

    internal static unsafe Configuration** maj(sp* _It)
    {
        return *(Configuration***)_It;
    }

    /// <summary>
    /// Reads the held HitCounter** from _It; mam is identical.
    /// </summary>
    internal static unsafe HitCounter** mal(sq* _It)
    {
        return *(HitCounter***)_It;
    }

    internal static unsafe HitCounter** mam(sq* _It)
    {
        return *(HitCounter***)_It;
    }

    /// <summary>
    /// LoggingFlag counterpart of mae.
    /// </summary>
    internal static uint man(LoggingFlag e, uint flag)
    {
        return (uint)e & flag;
    }

    /// <summary>
    /// LoggingFlag counterpart of mag.
    /// </summary>
    internal static uint mao(LoggingFlag e, uint flag)
    {
        return (uint)e | flag;
    }

    internal static unsafe el.y.__l2.ur* mar(el.y.__l2.ur* _Arg)
    {
        return _Arg;
    }

    internal static unsafe jg* mat(jg* _Arg)
    {
        return _Arg;
    }

    internal static unsafe el.ab.__l2.ut* mau(el.ab.__l2.ut* _Arg)
    {
        return _Arg;
    }

    internal static unsafe el.ac.__l2.uu* maw(el.ac.__l2.uu* _Arg)
    {
        return _Arg;
    }

    internal static unsafe el.w.__l2.uw* may(el.w.__l2.uw* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Level* mba(Level* _Arg)
    {
        return _Arg;
    }

    internal static unsafe int* mbb(int* _Arg)
    {
        return _Arg;
    }

    internal static unsafe vy* mbd(vy* _Arg)
    {
        return _Arg;
    }

    internal static unsafe el.z.__l2.uy* mbf(el.z.__l2.uy* _Arg)
    {
        return _Arg;
    }

    internal static unsafe el.aa.__l2.uz* mbh(el.aa.__l2.uz* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void mbj(sf* _First, sf* _Last)
    {
    }

    /// <summary>
    /// Copies the word at c into e and returns e.
    /// </summary>
    internal static unsafe wa* mbk(sf* c, wa* e)
    {
        *(void**)e = *(void**)c;
        return e;
    }

    /// <summary>
    /// True when the two blocks hold different addresses.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool mbl(wa* _Left, wa* _Right)
    {
        return *(void**)_Left != *(void**)_Right;
    }

    /// <summary>
    /// Writes the address held in _UIt back into _It. It forms the reverse of mbk over the same
    /// word layout.
    /// </summary>
    internal static unsafe void mbm(sf* _It, wa* _UIt)
    {
        *(void**)_It = *(void**)_UIt;
    }

    internal static unsafe fu* mbn(fu* _Arg)
    {
        return _Arg;
    }

    internal static unsafe vb* mbp(vb* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void mbr(ho* _First, ho* _Last)
    {
    }

    /// <summary>
    /// Stores the fu address that _UIt points to into _It.
    /// </summary>
    internal static unsafe void mbt(ho* _It, fu** _UIt)
    {
        *(fu**)_It = *_UIt;
    }

    /// <summary>
    /// Forwarding shape as lon, through mrn with c cast to ub*.
    /// </summary>
    internal static unsafe ze* mby(tu* c, ze* e, zd* _Val)
    {
        mrn((ub*)c, e, _Val);
        return e;
    }

    /// <summary>
    /// Forwarding through mrs with c cast to ud*.
    /// </summary>
    internal static unsafe zf* mcb(tx* c, zf* e, za* _Val)
    {
        mrs((ud*)c, e, _Val);
        return e;
    }

    /// <summary>
    /// Forwarding through mrx with c cast to ue*.
    /// </summary>
    internal static unsafe zh* mce(ty* c, zh* e, zg* _Val)
    {
        mrx((ue*)c, e, _Val);
        return e;
    }

    /// <summary>
    /// Forwarding through msc with c cast to ug*.
    /// </summary>
    internal static unsafe zj* mch(ua* c, zj* e, zi* _Val)
    {
        msc((ug*)c, e, _Val);
        return e;
    }

    internal static unsafe Level* mcj(Level* _Arg)
    {
        return _Arg;
    }

    internal static unsafe vg* mcl(vg* _Arg)
    {
        return _Arg;
    }

    internal static unsafe wc* mco(wc* _Arg)
    {
        return _Arg;
    }

    internal static unsafe vh* mcq(vh* _Arg)
    {
        return _Arg;
    }

    internal static unsafe vi* mct(vi* _Arg)
    {
        return _Arg;
    }

    internal static unsafe ushort* mcw(ushort* _Arg)
    {
        return _Arg;
    }

    internal static unsafe vo* mcy(vo* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void mdb(sk* _First, sk* _Last)
    {
    }

    /// <summary>
    /// Stores the CustomFormatSpecifier address read from _UIt into _It.
    /// </summary>
    internal static unsafe void mdd(sk* _It, CustomFormatSpecifier** _UIt)
    {
        *(CustomFormatSpecifier**)_It = *_UIt;
    }

    internal static unsafe ulong* mde(ulong* _Arg)
    {
        return _Arg;
    }

    internal static unsafe zk* mdf(zk* _Val)
    {
        return _Val;
    }

    internal static unsafe zk* mdg(zk* _Val)
    {
        return _Val;
    }

    internal static unsafe CustomFormatSpecifier* mdi(CustomFormatSpecifier* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Ignores c and returns ods applied to _Keyval.
    /// </summary>
    internal static unsafe ulong mdm(zo* c, fu* _Keyval)
    {
        return ods(_Keyval);
    }

    /// <summary>
    /// Dereferences once, returning the sx address stored at _It.
    /// </summary>
    internal static unsafe sx* mdo(sx** _It)
    {
        return *_It;
    }

    /// <summary>
    /// Forwarding through mtj with c cast to xj*.
    /// </summary>
    internal static unsafe zq* mds(xl* c, zq* e, zb* _Val)
    {
        mtj((xj*)c, e, _Val);
        return e;
    }

    internal static unsafe tb* mdw(tb** _It)
    {
        return *_It;
    }

    internal static unsafe Configuration** mec(Configuration** _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe zv* med(zv* _Val)
    {
        return _Val;
    }

    internal static unsafe LogMessage** meh(LogMessage** _Arg)
    {
        return _Arg;
    }

    internal static unsafe ti* mel(ti** _It)
    {
        return *_It;
    }

    internal static unsafe sbyte* meq(sbyte* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe yy* mer(yy* _Val)
    {
        return _Val;
    }

    internal static unsafe yz* met(yz* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Returns whichever slot holds the higher address, comparing as unsigned 64-bit values; a tie
    /// returns _Left. With held 0x10 and 0x20 the result is _Right. The slot itself is returned,
    /// not the address inside it.
    /// </summary>
    internal static unsafe sbyte** meu(sbyte** _Left, sbyte** _Right)
    {
        return (ulong)(*_Left) >= (ulong)(*_Right) ? _Left : _Right;
    }

    internal static unsafe yr* mev(yr* _Val)
    {
        return _Val;
    }

    internal static unsafe xu* mew(xu* _Val)
    {
        return _Val;
    }

    internal static unsafe xq* mex(xq* _Val)
    {
        return _Val;
    }

    internal static unsafe xi* mey(xi* _Val)
    {
        return _Val;
    }

    internal static unsafe xe* mez(xe* _Val)
    {
        return _Val;
    }

    internal static unsafe wv* mfa(wv* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Stores _Ptr_ into the first word of c and returns c.
    /// </summary>
    internal static unsafe aah* mff(aah* c, ux* _Ptr_)
    {
        *(ux**)c = _Ptr_;
        return c;
    }

    /// <summary>
    /// Moves the held byte address back by one. mfh reads the address just before the held one
    /// without moving it, so a held 0x100 gives 0x0FF.
    /// </summary>
    internal static unsafe wa* mfg(wa* c)
    {
        *(sbyte**)c -= 1;
        return c;
    }

    internal static unsafe sbyte* mfh(wa* c)
    {
        return *(sbyte**)c - 1;
    }

    /// <summary>
    /// Reads the held address typed as Storage*.
    /// </summary>
    internal static unsafe Storage* mfo(zc* c)
    {
        return *(Storage**)c;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool mfp(sl* c, sl* _Right)
    {
        return *(void**)c == *(void**)_Right;
    }

    /// <summary>
    /// Stores _Parg in the first word of c and returns c; _Pvector is never read.
    /// </summary>
    internal static unsafe sl* mfq(sl* c, CustomFormatSpecifier* _Parg, _Container_base0* _Pvector)
    {
        *(CustomFormatSpecifier**)c = _Parg;
        return c;
    }

    internal static unsafe CustomFormatSpecifier* mfr(sk* c)
    {
        return *(CustomFormatSpecifier**)c;
    }

    internal static unsafe aaj* mfv(aaj* c)
    {
        return c;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool mfx(wp* c, wp* _Right)
    {
        return *(void**)c == *(void**)_Right;
    }

    /// <summary>
    /// Offset-16 accessor on a wp block.
    /// </summary>
    internal static unsafe wi* mfz(wp* c)
    {
        return (wi*)(*(byte**)c + 16);
    }

    /// <summary>
    /// Copies the first word of c into e.
    /// </summary>
    internal static unsafe sw* mgb(wq* c, sw* e)
    {
        *(void**)e = *(void**)c;
        return e;
    }

    internal static unsafe aak* mge(aak* c)
    {
        return c;
    }

    /// <summary>
    /// Reinterprets c as zm* without reading it.
    /// </summary>
    internal static unsafe zm* mgj(up* c)
    {
        return (zm*)c;
    }

    internal static unsafe void mgk(up* c, CustomFormatSpecifier* A_0, CustomFormatSpecifier* A_1)
    {
    }

    /// <summary>
    /// Returns a fixed constant and never reads c.
    /// </summary>
    internal static unsafe ulong mgo(up* c)
    {
        return 256204778801521550UL;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool mgq(wt* c, wt* _Right)
    {
        return *(void**)c == *(void**)_Right;
    }

    internal static unsafe wv* mgs(wu* c)
    {
        return (wv*)(*(byte**)c + 16);
    }

    /// <summary>
    /// Copies the first word of c into e.
    /// </summary>
    internal static unsafe wu* mgw(ww* c, wu* e)
    {
        *(void**)e = *(void**)c;
        return e;
    }

    internal static unsafe aan* mhc(aan* c)
    {
        return c;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool mhf(wz* c, wz* _Right)
    {
        return *(void**)c == *(void**)_Right;
    }

    internal static unsafe wg* mhh(wz* c)
    {
        return (wg*)(*(byte**)c + 16);
    }

    internal static unsafe sy* mhj(xa* c, sy* e)
    {
        *(void**)e = *(void**)c;
        return e;
    }

    internal static unsafe aao* mhm(aao* c)
    {
        return c;
    }

    internal static unsafe xe* mhp(xd* c)
    {
        return (xe*)(*(byte**)c + 16);
    }

    /// <summary>
    /// Stores _Where into e and returns e; c is never read.
    /// </summary>
    internal static unsafe xd* mhr(xf* c, xd* e, zp* _Where)
    {
        *(zp**)e = _Where;
        return e;
    }

    /// <summary>
    /// Copies the held address of c into e.
    /// </summary>
    internal static unsafe xd* mhs(xf* c, xd* e)
    {
        *(void**)e = *(void**)c;
        return e;
    }

    internal static unsafe void mhv(aaq* c)
    {
        ndt(c);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool mhw(aar* c, aar* _Right)
    {
        return *(void**)c != *(void**)_Right;
    }

    internal static unsafe xi* mhy(tj* c)
    {
        return (xi*)(*(byte**)c + 16);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool mhz(xg* c, xg* _Right)
    {
        return *(void**)c == *(void**)_Right;
    }

    internal static unsafe xi* mib(xg* c)
    {
        return (xi*)(*(byte**)c + 16);
    }

    internal static unsafe xi* mic(xh* c)
    {
        return (xi*)(*(byte**)c + 16);
    }

    /// <summary>
    /// Copies the held address of c into e.
    /// </summary>
    internal static unsafe xh* mid(aas* c, xh* e)
    {
        *(void**)e = *(void**)c;
        return e;
    }

    internal static unsafe void mif(aas* c)
    {
        ndz(c);
    }

    /// <summary>
    /// Forwards both arguments to mqh and returns its result.
    /// </summary>
    internal static unsafe ulong mii(xj* c, fu* _Keyval)
    {
        return mqh(c, _Keyval);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool mis(xo* c, xo* _Right)
    {
        return *(void**)c == *(void**)_Right;
    }

    internal static unsafe xq* mit(xp* c)
    {
        return (xq*)(*(byte**)c + 16);
    }

    /// <summary>
    /// Passes the block and its held address to mvd, then releases that address with a size of 24
    /// bytes. mvd must run first because it still receives the address. Afterwards c keeps the old
    /// address, so it must not be read through again.
    /// </summary>
    internal static unsafe void miu(xr* c)
    {
        mvd((acr*)c, *(zs**)c);
        delete(*(void**)c, 24);
    }

    /// <summary>
    /// Stores _Where into e; c is never read.
    /// </summary>
    internal static unsafe xp* miw(xr* c, xp* e, zs* _Where)
    {
        *(zs**)e = _Where;
        return e;
    }

    internal static unsafe xp* mix(xr* c, xp* e)
    {
        *(void**)e = *(void**)c;
        return e;
    }

    internal static unsafe aat* mjb(aat* c)
    {
        return c;
    }

    internal static unsafe sbyte* mjc(sbyte* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Forwards both blocks, reinterpreted as uv*, to nej.
    /// </summary>
    internal static unsafe void mjd(ul* c, ul* _Other)
    {
        nej((uv*)c, (uv*)_Other);
    }

    internal static unsafe xu* mje(xt* c)
    {
        return (xu*)(*(byte**)c + 16);
    }

    /// <summary>
    /// Stores _Where into e; c is never read.
    /// </summary>
    internal static unsafe xt* mjf(aav* c, xt* e, zt* _Where)
    {
        *(zt**)e = _Where;
        return e;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool mjg(st* c, st* _Right)
    {
        return *(void**)c != *(void**)_Right;
    }

    /// <summary>
    /// Steps the held address by 8 bytes, one HitCounter* slot; mji returns it as HitCounter**.
    /// </summary>
    internal static unsafe st* mjh(st* c)
    {
        *(byte**)c += 8;
        return c;
    }

    internal static unsafe HitCounter** mji(st* c)
    {
        return *(HitCounter***)c;
    }

    /// <summary>
    /// Same 8-byte step for sq blocks; mjk returns the result.
    /// </summary>
    internal static unsafe sq* mjj(sq* c)
    {
        *(byte**)c += 8;
        return c;
    }

    internal static unsafe HitCounter** mjk(sq* c)
    {
        return *(HitCounter***)c;
    }

    internal static unsafe HitCounter** mjp(xz* c)
    {
        return *(HitCounter***)c;
    }

    /// <summary>
    /// Copies the held address of c into e.
    /// </summary>
    internal static unsafe st* mjr(xz* c, st* e)
    {
        *(void**)e = *(void**)c;
        return e;
    }

    /// <summary>
    /// The two mjt overloads differ only in the type of e; each copies the first word of c.
    /// </summary>
    internal static unsafe st* mjt(xz* c, st* e)
    {
        *(void**)e = *(void**)c;
        return e;
    }

    internal static unsafe sq* mjt(xz* c, sq* e)
    {
        *(void**)e = *(void**)c;
        return e;
    }

    /// <summary>
    /// Forwards c and _Val to mvs.
    /// </summary>
    internal static unsafe void mjw(xz* c, HitCounter** _Val)
    {
        mvs(c, _Val);
    }

    internal static unsafe void mjx(xz* c)
    {
        nfs(c);
    }

    /// <summary>
    /// mjz and mka are complements on held addresses.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool mjz(aaw* c, aaw* _Right)
    {
        return *(void**)c != *(void**)_Right;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool mka(aaw* c, aaw* _Right)
    {
        return *(void**)c == *(void**)_Right;
    }

    internal static unsafe aax* mkb(aaw* c)
    {
        return (aax*)(*(byte**)c + 16);
    }

    internal static unsafe aax* mkc(aay* c)
    {
        return (aax*)(*(byte**)c + 16);
    }

    /// <summary>
    /// Like miu: passes the held address to mvu, then releases it with a size of 32 bytes.
    /// </summary>
    internal static unsafe void mkd(yb* c)
    {
        mvu((aea*)c, *(void**)c);
        delete(*(void**)c, 32);
    }

    internal static unsafe aaz* mkj(aaz* c)
    {
        return c;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool mkl(aba* c, aba* _Right)
    {
        return *(void**)c == *(void**)_Right;
    }

    /// <summary>
    /// Offset-16 accessor typed as abc*.
    /// </summary>
    internal static unsafe abc* mkm(abb* c)
    {
        return (abc*)(*(byte**)c + 16);
    }

    internal static unsafe abd* mks(abd* c)
    {
        return c;
    }

    /// <summary>
    /// mku and mkv are complements on held addresses.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool mku(abe* c, abe* _Right)
    {
        return *(void**)c != *(void**)_Right;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool mkv(abe* c, abe* _Right)
    {
        return *(void**)c == *(void**)_Right;
    }

    internal static unsafe abg* mkw(abf* c)
    {
        return (abg*)(*(byte**)c + 16);
    }

    /// <summary>
    /// Like mkd, calling mwf before releasing the held address with a size of 32 bytes.
    /// </summary>
    internal static unsafe void mkx(yf* c)
    {
        mwf((aee*)c, *(void**)c);
        delete(*(void**)c, 32);
    }

    internal static unsafe abh* mld(abh* c)
    {
        return c;
    }

    /// <summary>
    /// True when the two blocks hold different addresses.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool mlf(abi* c, abi* _Right)
    {
        return *(void**)c != *(void**)_Right;
    }
}
