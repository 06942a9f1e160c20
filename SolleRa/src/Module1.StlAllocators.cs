/*
 * Connects native-style memory and handle operations to managed UI callbacks. Most helpers either
 * reinterpret a pointer as another struct type or treat the first 8 bytes of a struct as a stored
 * pointer, then read, write, swap or clear that slot. The Allocate*Array methods share one
 * pattern. They pass a count above a per-type limit to eqy, multiply by the element size, return
 * null for zero bytes, use ggn for 4096 bytes or more and @new below that. The Notify* methods
 * carry events to the managed side: each fetches a listener list from a wrapper singleton and
 * calls the matching handler on every entry in list order.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security;
using msclr.interop;
using std;
using SolleRa;
using SolleRa.CommonSpace;
using SolleRa.FeedbackSpace;

internal unsafe partial class Module1
{
    /// <summary>
    /// Yields true only when gyw returns a negative value; zero or a positive value means not less.
    /// self is not consulted, so the result matches IsLessThan for the same pair.
    /// </summary>
    static internal bool IsLessThanWithContext(std.uv* self, std.es* _Left, std.es* _Right)
    {
        return ((gyw(_Left, _Right) < 0) ? true : false);
    }

    static internal bool IsLessThan(std.es* _Left, std.es* _Right)
    {
        return ((gyw(_Left, _Right) < 0) ? true : false);
    }

    /// <summary>
    /// Stores _This_arg in the first 8 bytes of self and returns self; GetPointerFromTuple reads
    /// the same slot back.
    /// </summary>
    static internal std.tb* InitTupleFromPointer(std.tb* self, _Exact_args_t exactArgs, std.es* _This_arg)
    {
        *(long*)self = (long)_This_arg;
        return self;
    }

    /// <summary>
    /// Returns its argument unchanged; the other Identity* helpers in this file follow the same
    /// form for their own pointer types.
    /// </summary>
    static internal std.ta** IdentityTaPointerRefVal(std.ta** _Val)
    {
        return _Val;
    }

    static internal std.ta** IdentityTaPointerRefArg(std.ta** _Arg)
    {
        return _Arg;
    }

    static internal std.tg** IdentityTgPointerRefVal(std.tg** _Val)
    {
        return _Val;
    }

    static internal std.tg** IdentityTgPointerRefArg(std.tg** _Arg)
    {
        return _Arg;
    }

    static internal std.tl** IdentityTlPointerRefVal(std.tl** _Val)
    {
        return _Val;
    }

    static internal std.tl** IdentityTlPointerRefArg(std.tl** _Arg)
    {
        return _Arg;
    }

    static internal std.ts** IdentityTsPointerRefVal(std.ts** _Val)
    {
        return _Val;
    }

    static internal std.ts** IdentityTsPointerRefArg(std.ts** _Arg)
    {
        return _Arg;
    }

    static internal std.tz* IdentityTzPointer(std.tz* _Val)
    {
        return _Val;
    }

    static internal std.ua* IdentityUaPointer(std.ua* _Val)
    {
        return _Val;
    }

    static internal std.ub* IdentityUbPointer(std.ub* _Val)
    {
        return _Val;
    }

    static internal std.uc* IdentityUcPointer(std.uc* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Reinterprets the pointer without moving it or checking what it points to; the CastTo*
    /// helpers in this file all work this way.
    /// </summary>
    static internal std.uv* CastToUvFromUz(std.uz* self)
    {
        return (std.uv*)self;
    }

    /// <summary>
    /// Returns a fixed element-count limit that does not depend on the allocator passed in;
    /// AllocateTaArray, AllocateTgArray, AllocateTlArray and GetTaByteSize check the same constant,
    /// so changing one alone lets them disagree.
    /// </summary>
    static internal ulong GetTdMaxSize(std.td* allocator)
    {
        return 256204778801521550UL;
    }

    static internal std.td* CastToTdFromSy(std.sy* self)
    {
        return (std.td*)self;
    }

    static internal std.uv* CastToUvFromVa(std.va* self)
    {
        return (std.uv*)self;
    }

    static internal ulong GetTiMaxSize(std.ti* allocator)
    {
        return 256204778801521550UL;
    }

    static internal std.ti* CastToTiFromTe(std.te* self)
    {
        return (std.ti*)self;
    }

    static internal std.uv* CastToUvFromVb(std.vb* self)
    {
        return (std.uv*)self;
    }

    static internal ulong GetTpMaxSize(std.tp* allocator)
    {
        return 256204778801521550UL;
    }

    static internal std.tp* CastToTpFromTj(std.tj* self)
    {
        return (std.tp*)self;
    }

    static internal std.uv* CastToUvFromVd(std.vd* self)
    {
        return (std.uv*)self;
    }

    /// <summary>
    /// Pairs with the 96-byte element size in AllocateTsArray and GetTsByteSize, which check the
    /// same limit; 192153584101141162 × 96 = 18446744073709551552, which still fits in a ulong.
    /// </summary>
    static internal ulong GetTuMaxSize(std.tu* allocator)
    {
        return 192153584101141162UL;
    }

    static internal std.tu* CastToTuFromTq(std.tq* self)
    {
        return (std.tu*)self;
    }

    static internal std.gm* IdentityGmPointer(std.gm* self, _Exact_args_t exactArgs)
    {
        return self;
    }

    /// <summary>
    /// Writes _Arg into the first 8 bytes of self; the rest of the struct is left as it was.
    /// </summary>
    static internal std.ve* InitVeFromPointer(std.ve* self, std.es* _Arg)
    {
        *(long*)self = (long)_Arg;
        return self;
    }

    /// <summary>
    /// Reads back the pointer that InitTupleFromPointer stored in the tuple's first 8 bytes.
    /// </summary>
    static internal std.es* GetPointerFromTuple(std.tb* _Tuple)
    {
        return (std.es*)*(long*)_Tuple;
    }

    static internal std.td* CastToTdFromUu(std.uu* self)
    {
        return (std.td*)self;
    }

    static internal std.ta* AllocateTaArray(std.td* self, ulong _Count)
    {
        // Counts above the limit go to eqy before any multiply; at the limit itself,
        // 256204778801521550 × 72 = 18446744073709551600, just inside ulong range.
        if (_Count > 256204778801521550UL)
        {
            eqy();
        }
        // Each element takes 72 bytes: a count of 3 asks for 216 bytes, a count of 100 asks for
        // 7200.
        ulong bytes = (ulong)(_Count * 72UL);
        unsafe
        {
            std.ta* block;
            // A zero count returns null without calling either allocator, so callers receive null
            // for an empty request.
            if (bytes == 0UL)
            {
                block = null;
            }
            else if (bytes >= 4096UL)
            {
                // The split uses the byte total, not _Count: 100 elements = 7200 bytes go to ggn,
                // while 3 elements = 216 bytes go to @new.
                block = (std.ta*)ggn(bytes);
            }
            else
            {
                block = (std.ta*)(void*)@new((ulong)bytes);
            }

            return block;
        }
    }

    static internal std.ti* CastToTiFromUw(std.uw* self)
    {
        return (std.ti*)self;
    }

    /// <summary>
    /// Uses the same limit, 72-byte stride and 4096-byte split as AllocateTaArray, typed for
    /// std.tg.
    /// </summary>
    static internal std.tg* AllocateTgArray(std.ti* self, ulong _Count)
    {
        if (_Count > 256204778801521550UL)
        {
            eqy();
        }
        ulong bytes = (ulong)(_Count * 72UL);
        unsafe
        {
            std.tg* block;
            if (bytes == 0UL)
            {
                block = null;
            }
            else if (bytes >= 4096UL)
            {
                block = (std.tg*)ggn(bytes);
            }
            else
            {
                block = (std.tg*)(void*)@new((ulong)bytes);
            }

            return block;
        }
    }

    static internal std.tp* CastToTpFromUx(std.ux* self)
    {
        return (std.tp*)self;
    }

    /// <summary>
    /// Uses the same limit, 72-byte stride and 4096-byte split as AllocateTaArray, typed for
    /// std.tl.
    /// </summary>
    static internal std.tl* AllocateTlArray(std.tp* self, ulong _Count)
    {
        if (_Count > 256204778801521550UL)
        {
            eqy();
        }
        ulong bytes = (ulong)(_Count * 72UL);
        unsafe
        {
            std.tl* block;
            if (bytes == 0UL)
            {
                block = null;
            }
            else if (bytes >= 4096UL)
            {
                block = (std.tl*)ggn(bytes);
            }
            else
            {
                block = (std.tl*)(void*)@new((ulong)bytes);
            }

            return block;
        }
    }

    static internal std.tu* CastToTuFromUy(std.uy* self)
    {
        return (std.tu*)self;
    }

    static internal std.ts* AllocateTsArray(std.tu* self, ulong _Count)
    {
        if (_Count > 192153584101141162UL)
        {
            eqy();
        }
        ulong bytes = (ulong)(_Count * 96UL);
        unsafe
        {
            std.ts* block;
            if (bytes == 0UL)
            {
                block = null;
            }
            else if (bytes >= 4096UL)
            {
                block = (std.ts*)ggn(bytes);
            }
            else
            {
                block = (std.ts*)(void*)@new((ulong)bytes);
            }

            return block;
        }
    }

    static internal std.tb* IdentityTbPointer(std.tb* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Applies the same limit check and 72-byte stride as AllocateTaArray, so a given count maps to
    /// the same byte total on both sides.
    /// </summary>
    static internal ulong GetTaByteSize(ulong _Count)
    {
        if (_Count > 256204778801521550UL)
        {
            eqy();
        }
        return _Count * 72UL;
    }

    /// <summary>
    /// Applies the same limit check and 96-byte stride as AllocateTsArray; for example, 10 elements
    /// give 960 bytes.
    /// </summary>
    static internal ulong GetTsByteSize(ulong _Count)
    {
        if (_Count > 192153584101141162UL)
        {
            eqy();
        }
        return _Count * 96UL;
    }

    /// <summary>
    /// Sends a show-settings request to every UI wrapper registered with the AppSettingWrapper
    /// singleton, in list order.
    /// </summary>
    static internal void NotifyShowSettingWindow(AppSettingUI* ui)
    {
        int i;
        unsafe
        {
            // The list is fetched fresh on each call rather than cached here.
            List<IAppSettingWrapperUI> uis =
            AppSettingWrapper.GetInstance().GetUI();
            // uis.Count is re-read on each pass, so a handler that changes this same list during
            // the loop changes which entries are visited.
            for (i = 0; i < uis.Count; ++i)
            {
                uis[i].ShowSettingWindow();
            }
        }
    }

    /// <summary>
    /// Takes ownership of the stored pointer by reading the first 8 bytes, zeroing them and
    /// returning the old value. A later FreePointerValue on this cell then passes 0 to DeleteBlock
    /// rather than the released pointer.
    /// </summary>
    static internal unsafe sbyte* ReleasePointerValue(msclr.interop.details.HandleCell* self)
    {
        sbyte* value = (sbyte*)(*(long*)self);
        *(long*)self = 0L;
        return value;
    }

    /// <summary>
    /// Reads the stored pointer without clearing it, so the slot keeps its value.
    /// </summary>
    static internal unsafe sbyte* GetPointerValue(msclr.interop.details.HandleCell* self)
    {
        return (sbyte*)(*(long*)self);
    }

    /// <summary>
    /// Passes the stored pointer to DeleteBlock but leaves the slot itself unchanged.
    /// </summary>
    static internal unsafe void FreePointerValue(msclr.interop.details.HandleCell* self)
    {
        DeleteBlock((void*)*(long*)self);
    }

    /// <summary>
    /// Stores the block from AllocateMemory2(_size) in the cell's first 8 bytes, the slot that
    /// GetPointerValue, ReleasePointerValue and FreePointerValue read.
    /// </summary>
    static internal unsafe msclr.interop.details.HandleCell* AllocatePointerBuffer(msclr.interop.details.HandleCell* self, ulong _size)
    {
        *(long*)self = (long)AllocateMemory2(_size);
        return self;
    }

    /// <summary>
    /// Forwards a transfer progress report to each clipboard listener. The signed lengths are cast
    /// to ulong, so -1 would arrive as 18446744073709551615.
    /// </summary>
    static internal unsafe void NotifyClipboardTransferProgress(ClipboardSyncUI *ui, int sequence_id, long total_len, long transferred_len, bool text_show)
    {
        int i;
        unsafe
        {
            List<ClrClipboardSyncWrapperUI> uis =
            ClrClipboardSyncWrapper.GetInstance().GetUI();
            for (i = 0; i < uis.Count; ++i)
            {
                uis[i].OnTransferProgress(sequence_id, (ulong)total_len, (ulong)transferred_len, text_show);
            }
        }
    }

    static internal unsafe void NotifyClipboardPopUpDialog(ClipboardSyncUI *ui, int sequence_id, smart_share.clipboard_sync.PopUpDialogType type,
    std.es* device_name, smart_share.clipboard_sync.ClipboardSyncDataSource source, bool text_show)
    {
        int i;
        // device_name is converted through fhv once, before the loop, and the same managed string
        // goes to every listener.
        string utf8string = new String(fhv((kq*)device_name));
        unsafe
        {
            List<ClrClipboardSyncWrapperUI> uis =ClrClipboardSyncWrapper.GetInstance().GetUI();
            for (i = 0; i < uis.Count; ++i)
            {
                // The native enums are cast to the wrapper enums by numeric value, so each pair of
                // enum types has to keep matching numbers.
                uis[i].OnPopUpClipboardSyncDialog(sequence_id,
                (PopUpDialogTypeWrapper)type,
                utf8string,
                (ClipboardSyncDataSourceWrapper)source,
                text_show);
            }
        }
    }

    /// <summary>
    /// Tells each clipboard listener to close the dialog for sequence_id, casting type numerically
    /// as the pop-up path does.
    /// </summary>
    static internal unsafe void NotifyClipboardCloseDialog(ClipboardSyncUI* ui, int sequence_id, smart_share.clipboard_sync.PopUpDialogType type)
    {
        int i;
        unsafe
        {
            List<ClrClipboardSyncWrapperUI> uis =ClrClipboardSyncWrapper.GetInstance().GetUI();
            for (i = 0; i < uis.Count; ++i)
            {
                uis[i].OnCloseClipboardSyncDialog(sequence_id, (PopUpDialogTypeWrapper)type);
            }
        }
    }

    /// <summary>
    /// Placement form: returns _Where unchanged and allocates nothing; size and tag do not change
    /// the result.
    /// </summary>
    static internal unsafe void* PlacementAllocate(ulong size, void* _Where, d.__clr_placement_new_t tag)
    {
        return _Where;
    }

    /// <summary>
    /// Power resume and the power, network and conflict notices after it all go through the
    /// CommonWrapper singleton's GetUI list.
    /// </summary>
    static internal unsafe void NotifyPowerResume(CommonUI* ui)
    {
        int i;
        unsafe
        {
            List<ICommonWrapperUI> uis =
            CommonWrapper.GetInstance().GetUI();
            for (i = 0; i < uis.Count; ++i)
            {
                uis[i].OnPowerResume();
            }
        }
    }

    static internal unsafe void NotifyPowerSuspend(CommonUI* ui)
    {
        int i;
        unsafe
        {
            List<ICommonWrapperUI> uis =
            CommonWrapper.GetInstance().GetUI();
            for (i = 0; i < uis.Count; ++i)
            {
                uis[i].OnPowerSuspend();
            }
        }
    }

    static internal unsafe void NotifyNetworkChanged(CommonUI *ui, bool is_connect)
    {
        int i;
        unsafe
        {
            List<ICommonWrapperUI> uis =
            CommonWrapper.GetInstance().GetUI();
            for (i = 0; i < uis.Count; ++i)
            {
                // is_connect passes unchanged to OnNetWorkChanage on each listener.
                uis[i].OnNetWorkChanage(is_connect);
            }
        }
    }

    static internal unsafe void NotifyShowConflictBox(CommonUI *ui)
    {
        int i;
        unsafe
        {
            List<ICommonWrapperUI> uis =
            CommonWrapper.GetInstance().GetUI();
            for (i = 0; i < uis.Count; ++i)
            {
                uis[i].OnShowConflictBox();
            }
        }
    }

    /// <summary>
    /// Reads the DeviceInfo pointer held in the holder's first 8 bytes.
    /// </summary>
    static internal unsafe smart_share.DeviceInfo* GetDeviceInfoPointer(std.vp* self)
    {
        return (smart_share.DeviceInfo*)(*(long*)self);
    }

    /// <summary>
    /// Hands the whole holder to ham; this helper neither reads nor clears the stored pointer
    /// itself.
    /// </summary>
    static internal unsafe void ReleaseDeviceInfoHolder(std.vp* self)
    {
        ham(self);
    }

    static internal unsafe smart_share.DeviceInfo* IdentityDeviceInfoPointer(smart_share.DeviceInfo* _Ptr)
    {
        return _Ptr;
    }

    static internal unsafe std.vq* CastToVqFromVp(std.vp* self)
    {
        return (std.vq*)self;
    }

    static internal unsafe smart_share.DeviceInfo* IdentityDeviceInfoPointerAlt(smart_share.DeviceInfo* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Runs hau on _Ptr and frees no memory here, unlike DeleteDeviceInfo with bit 0 set.
    /// </summary>
    static internal unsafe void DestroyDeviceInfo(std.vq* allocator, smart_share.DeviceInfo* _Ptr)
    {
        hau(_Ptr);
    }

    static internal unsafe std.vq* CastToVqFromVs(std.vs* self)
    {
        return (std.vq*)self;
    }

    /// <summary>
    /// Runs hau on the object, then frees its 216 bytes only when bit 0 of flags is set: flags 1 or
    /// 3 free the memory, flags 0 or 2 do not.
    /// </summary>
    static internal unsafe void* DeleteDeviceInfo(smart_share.DeviceInfo* self, uint flags)
    {
        hau(self);
        if ((flags & 1) != 0)
        {
            delete((void*)self, 216UL);
        }
        // Returns the same address whether or not the memory was released, so the result alone
        // does not show which path ran.
        return (void*)self;
    }

    static internal unsafe void* PlacementAllocate(ulong size, void* _Where, ak.__clr_placement_new_t tag)
    {
        return _Where;
    }

    /// <summary>
    /// Reads the first 4 bytes of the error_code as its int value.
    /// </summary>
    static internal unsafe int GetErrorCodeValue(std.error_code* self)
    {
        return *(int*)self;
    }

    static internal unsafe void DisposeCancellationToken(Concurrency.cancellation_token* self)
    {
        hbj(self);
    }

    /// <summary>
    /// Reinterprets the handle as std.yc* and calls hft, the same call that ReleaseYcHandle makes.
    /// </summary>
    static internal unsafe void ReleaseTaskHandle(std.wj* self)
    {
        hft((std.yc*)self);
    }

    static internal unsafe void DestroyContextCallback(Concurrency.details._ContextCallback* self)
    {
        ReleaseContextCallback(self);
    }

    /// <summary>
    /// Copy-assigns by passing the pointer held in _Src's first 8 bytes to InvokeContextCallback on
    /// self, then returns self.
    /// </summary>
    static internal unsafe Concurrency.details._ContextCallback* AssignContextCallback(Concurrency.details._ContextCallback* self, Concurrency.details._ContextCallback* _Src)
    {
        InvokeContextCallback(self, (void*)*(long*)_Src);
        return self;
    }

    /// <summary>
    /// Treats the continuation context as a _ContextCallback and releases it through the same call
    /// as DestroyContextCallback.
    /// </summary>
    static internal unsafe void DestroyTaskContinuationContext(Concurrency.task_continuation_context* self)
    {
        ReleaseContextCallback((Concurrency.details._ContextCallback*)self);
    }

    /// <summary>
    /// Delegates the assignment to heb on the wy views of both handles, then returns self.
    /// </summary>
    static internal unsafe Concurrency.wx* AssignTaskHandle(Concurrency.wx* self, Concurrency.wx* _Other)
    {
        heb((Concurrency.wy*)self, (Concurrency.wy*)_Other);
        return self;
    }

    /// <summary>
    /// Has the same shape as AssignTaskHandle, using hcn and the wz views.
    /// </summary>
    static internal unsafe Concurrency.ww* AssignTaskHandleAlt(Concurrency.ww* self, Concurrency.ww* other)
    {
        hcn((Concurrency.wz*)self, (Concurrency.wz*)other);
        return self;
    }

    static internal unsafe void NotifyScreenShareOpened(ScreenShareDesktopUI* ui,
    smart_share.ScreenShareStates state, std.gn* device_id)
    {
        int i;
        // device_id is converted through fic once. For each listener, state is cast numerically to
        // ScreenShareStatesWrapper.
        string utf8string = new String(fic((km*)device_id));
        unsafe
        {
            List<CLRDesktopManagerUIInterfaceUI> uis = CLRDesktopManagerWrapper.GetInstance().GetUI();
            for (i = 0; i < uis.Count; ++i)
            {
                 uis[i].OnDeviceScreenShareOpened((ScreenShareStatesWrapper) state,
                 utf8string);
            }
        }
    }

    /// <summary>
    /// This notice and the screen-share notices after it each fetch the CLRDesktopManagerWrapper
    /// singleton's GetUI list and call one handler per entry.
    /// </summary>
    static internal unsafe void NotifyRemoteSwitchOffWindow(ScreenShareDesktopUI *ui)
    {
        int i;
        unsafe
        {
            List<CLRDesktopManagerUIInterfaceUI> uis = CLRDesktopManagerWrapper.GetInstance().GetUI();
            for (i = 0; i < uis.Count; ++i)
            {
                uis[i].OnShowRemoteSwitchOffWindow();
            }
        }
    }

    static internal unsafe void NotifyPhoneAppUninstalled(ScreenShareDesktopUI *ui)
    {
        int i;
        unsafe
        {
            List<CLRDesktopManagerUIInterfaceUI> uis = CLRDesktopManagerWrapper.GetInstance().GetUI();
            for (i = 0; i < uis.Count; ++i)
            {
                uis[i].OnPhoneAppUninstalled();
            }
        }
    }

    static internal unsafe void NotifyMaxScreenWarning(ScreenShareDesktopUI* ui)
    {
        int i;
        unsafe
        {
            List<CLRDesktopManagerUIInterfaceUI> uis = CLRDesktopManagerWrapper.GetInstance().GetUI();
            for (i = 0; i < uis.Count; ++i)
            {
                uis[i].OnMaxScreenWarning();
            }
        }
    }

    static internal unsafe void NotifyUnsupportedScreenShare(ScreenShareDesktopUI* ui)
    {
        int i;
        unsafe
        {
            List<CLRDesktopManagerUIInterfaceUI> uis = CLRDesktopManagerWrapper.GetInstance().GetUI();
            for (i = 0; i < uis.Count; ++i)
            {
                uis[i].OnUnSupportScreenShare();
            }
        }
    }

    static internal unsafe void NotifyScreenShareConflict(ScreenShareDesktopUI* ui)
    {
        int i;
        unsafe
        {
            List<CLRDesktopManagerUIInterfaceUI> uis = CLRDesktopManagerWrapper.GetInstance().GetUI();
            for (i = 0; i < uis.Count; ++i)
            {
                uis[i].OnScreenShareConflict();
            }
        }
    }

    static internal unsafe void NotifyAPUsedWindow(ScreenShareDesktopUI* ui)
    {
        int i;
        unsafe
        {
            List<CLRDesktopManagerUIInterfaceUI> uis = CLRDesktopManagerWrapper.GetInstance().GetUI();
            for (i = 0; i < uis.Count; ++i)
            {
                uis[i].OnShowAPUsedWindow();
            }
        }
    }

    static internal unsafe void NotifyRunPinAppTips(ScreenShareDesktopUI *ui, smart_share.RunPinAppTipsType type)
    {
        int i;
        unsafe
        {
            List<CLRDesktopManagerUIInterfaceUI> uis =CLRDesktopManagerWrapper.GetInstance().GetUI();
            for (i = 0; i < uis.Count; ++i)
            {
                // type is cast by numeric value to RunPinAppTipsTypeWrapper, so both enums have to
                // share their numbering.
                uis[i].OnShowRunPinAppTips((RunPinAppTipsTypeWrapper)type);
            }
        }
    }

    static internal unsafe std.wf* IdentityWfPointer(std.wf* _Arg)
    {
        return _Arg;
    }

   /// <summary>
   /// Reinterprets the handle as std.yn* and hands it to hfq.
   /// </summary>
   static internal unsafe void ReleaseWmHandle(std.wm* self)
    {
        hfq((std.yn*)self);
    }

    static internal unsafe void ReleaseYcHandle(std.yc* self)
    {
        hft(self);
    }

    static internal unsafe void ReleaseYdHandle(std.yd* self)
    {
        hga(self);
    }

    static internal unsafe std.wl* IdentityWlPointer(std.wl* _Arg)
    {
        return _Arg;
    }

    static internal unsafe std.wj* IdentityWjPointer(std.wj* _Arg)
    {
        return _Arg;
    }

    static internal unsafe std.yz* IdentityYzPointer(std.yz* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Swaps in _New_val and returns the earlier pointer: a slot holding p, given q, returns p and
    /// afterwards holds q.
    /// </summary>
    static internal unsafe void** ExchangePointerValue(void*** _Val, void** _New_val)
    {
        void** old = (void**)(*(long*)_Val);
        *(long*)_Val = (long)_New_val;
        return old;
    }

    /// <summary>
    /// Returns self without reading _Al; AssignYzAllocator behaves the same way.
    /// </summary>
    static internal unsafe std.yz* IdentityYzPointerWithAlloc(std.yz* self, std.yz* _Al)
    {
        return self;
    }

    static internal unsafe std.yz* CastToYzFromYd(std.yd* self)
    {
        return (std.yz*)self;
    }

    static internal unsafe std.yz* CastToYzFromYdAlt(std.yd* self)
    {
        return (std.yz*)self;
    }

    static internal unsafe std.yz* AssignYzAllocator(std.yz* self, std.yz* other)
    {
        return self;
    }

    /// <summary>
    /// The body is empty, so no slot in the range from _First to _Last is read or changed.
    /// </summary>
    static internal unsafe void DeallocateRange(void** _First, void** _Last, std.yz* _Al)
    {
    }

    static internal unsafe void*** IdentityVoidPtrPtrRef(void*** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Reads the void** value stored in the iterator's first 8 bytes.
    /// </summary>
    static internal unsafe void** ReadPointerAt(void*** _It)
    {
        return (void**)(*(long*)_It);
    }

    static internal unsafe void** ReadPointerValue(void*** _Val)
    {
        return (void**)(*(long*)_Val);
    }

    static internal unsafe std.yz* IdentityYzArg(std.yz* _Arg)
    {
        return _Arg;
    }

    static internal unsafe void*** IdentityVoidPtrPtrArg(void*** _Arg)
    {
        return _Arg;
    }

    static internal unsafe void*** IdentityVoidPtrPtrArgAlt(void*** _Arg)
    {
        return _Arg;
    }

    static internal unsafe std.wm* IdentityWmArg(std.wm* _Arg)
    {
        return _Arg;
    }

    static internal unsafe std.yz* CastToYzFromZa(std.za* self)
    {
        return (std.yz*)self;
    }

    static internal unsafe std.yz* CastToYzFromZaAlt(std.za* self)
    {
        return (std.yz*)self;
    }

    static internal unsafe void ReleaseAamBuffer(std.aam* self)
    {
        // Passes the stored value to hga only when it is non-zero; a zero slot makes no call.
        ulong value = (ulong)(*(long*)self);
        if (value != 0UL)
        {
            hga(value);
        }
    }

    static internal unsafe void ReserveYdCapacity(std.yd* self, ulong _Newcapacity)
    {
        // Capacities above GetYdMaxSize go to hhl first; hhm then receives the requested capacity.
        if (_Newcapacity > GetYdMaxSize(self))
        {
            hhl();
        }
        hhm(self, _Newcapacity);
    }

    static internal unsafe std.yz* IdentityYzAllocator(std.yz* self)
    {
        return self;
    }

    static internal unsafe void** AllocateCountedArray(std.yz* _Al, ulong* _Count)
    {
        // Reads the count through a long pointer and reinterprets it as ulong before
        // AllocatePointerArray checks it against the limit.
        return AllocatePointerArray(_Al, (ulong)(*(long*)_Count));
    }

    static internal unsafe void** IdentityVoidPtrArg(void** _Ptr)
    {
        return _Ptr;
    }

    static internal unsafe void NoOpAao(std.aao* self)
    {
    }

    static internal unsafe ulong GetYdMaxSize(std.yd* self)
    {
        // Uses the same limit as GetYzMaxSize and AllocatePointerArray; 2305843009213693951 × 8 =
        // 18446744073709551608, which fits in a ulong.
        return 2305843009213693951UL;
    }

    /// <summary>
    /// Copies the single 8-byte slot from other into self and returns self.
    /// </summary>
    static internal unsafe Concurrency.details.be.__l5.wo* AssignWoState(Concurrency.details.be.__l5.wo* self, Concurrency.details.be.__l5.wo* other)
    {
        *(long*)self = *(long*)other;
        return self;
    }

    static internal unsafe void** IdentityVoidPtrPtrParam(void** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies the 8 bytes at value into _Ptr; the allocator takes no part.
    /// </summary>
    static internal unsafe void CopyPointerSlot(std.yz* allocator, void** _Ptr, void** value)
    {
        *(long*)_Ptr = *(long*)value;
    }

    static internal unsafe ulong GetYzMaxSize(std.yz* allocator)
    {
        return 2305843009213693951UL;
    }

    static internal unsafe void** AllocatePointerArray(std.yz* self, ulong _Count)
    {
        if (_Count > 2305843009213693951UL)
        {
            eqy();
        }
        ulong bytes = (ulong)(_Count * 8UL);
        void** block;
        if (bytes == 0UL)
        {
            block = null;
        }
        else if (bytes >= 4096UL)
        {
            block = (void**)ggn(bytes);
        }
        else
        {
            block = (void**)(void*)@new((ulong)bytes);
        }

        return block;
    }

    static internal unsafe Concurrency.details.aw.__l34.xy* AssignXyState(Concurrency.details.aw.__l34.xy* self, Concurrency.details.aw.__l34.xy* other)
    {
        *(long*)self = *(long*)other;
        return self;
    }

    static internal ulong GetPointerArrayByteSize(ulong _Count)
    {
        // Applies the same limit as AllocatePointerArray, so 5 slots give 40 bytes on both sides.
        if (_Count > 2305843009213693951UL)
        {
            eqy();
        }
        return _Count * 8UL;
    }

    /// <summary>
    /// Placement delete has nothing to free, matching the placement PlacementAllocate that hands
    /// back _Where.
    /// </summary>
    static internal unsafe void delete(void* block, void* where, n.__clr_placement_new_t tag)
    {
    }

    static internal unsafe void* PlacementAllocate(ulong size, void* _Where, n.__clr_placement_new_t tag)
    {
        return _Where;
    }

    /// <summary>
    /// Copies a managed string into os through a temporary unmanaged UTF-16 buffer.
    /// </summary>
    static internal unsafe void CopyStringToNative(string text, std.es* os)
    {
        // StringToHGlobalUni allocates a null-terminated UTF-16 copy of text in unmanaged memory.
        IntPtr strPtr = Marshal.StringToHGlobalUni(text);
        char* chars = (char*)strPtr.ToPointer();
        // Whatever fjk returns for the buffer becomes the size passed to fin.
        ulong size = fjk(chars);
        fin(os, chars, (ulong)size);
        var ptr = new IntPtr(chars);
        // The buffer is freed only after fin has read it; freeing it earlier would hand fin
        // released memory.
        Marshal.FreeHGlobal(ptr);
    }

    /// <summary>
    /// Calls OnPopVerifyWnd on each entry of FeedbackBusinessCLRWrapper's wrapper list.
    /// </summary>
    static internal unsafe void NotifyPopVerifyWindow(FeedbackUI* ui)
    {
        int i;
        unsafe
        {
            List<FeedbackUICLRWrapper> uis =FeedbackBusinessCLRWrapper.GetInstance().GetFeedbackUICLRWrapperPtr();
            for (i = 0; i < uis.Count; ++i)
            {
                uis[i].OnPopVerifyWnd();
            }
        }
    }

    /// <summary>
    /// Compares iterators by the pointer in their first 8 bytes and returns the negation of
    /// IsEqualFeedbackIterator.
    /// </summary>
    static internal unsafe bool IsNotEqualFeedbackIterator(abw* self, abw* _Right)
    {
        return ((*(long*)self == *(long*)_Right ? 1 : 0) != 0 ? false : true);
    }

    /// <summary>
    /// Moves the stored pointer forward by a fixed 96 bytes: p becomes p+96, and two advances give
    /// p+192.
    /// </summary>
    static internal unsafe abw* AdvanceFeedbackIterator(abw* self)
    {
        *(long*)self = (long)(*(long*)self + 96L);
        return self;
    }

    static internal unsafe smart_share.mivevio.FeedbackType* GetFeedbackTypePointer(abw* self)
    {
        return (smart_share.mivevio.FeedbackType*)(*(long*)self);
    }

    /// <summary>
    /// Copies the stored pointer from self into result and returns result.
    /// </summary>
    static internal unsafe abx* CopyIteratorToIterator(abv* self, abx* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }

    static internal unsafe void DestroyFeedbackVector(abv* self)
    {
        hjf(self);
    }

    /// <summary>
    /// Stores pointer in self; container is not recorded anywhere in the iterator.
    /// </summary>
    static internal unsafe abx* InitFeedbackIterator(abx* self, smart_share.mivevio.FeedbackType* pointer, std._Container_base0* container)
    {
        *(long*)self = (long)pointer;
        return self;
    }

    static internal unsafe aby* IdentityAbyPointer(aby* _Val)
    {
        return _Val;
    }

    static internal unsafe bool IsEqualFeedbackIterator(abw* self, abw* _Right)
    {
        return (*(long*)self == *(long*)_Right ? 1 : 0) != 0;
    }

    /// <summary>
    /// Stores _Parg in the same slot that GetFeedbackTypePointer and AdvanceFeedbackIterator read;
    /// _Pvector is not kept.
    /// </summary>
    static internal unsafe abw* InitFeedbackIteratorFromPointer(abw* self, smart_share.mivevio.FeedbackType* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    static internal unsafe void NoOpFeedbackIterator(abw* self, abw* _Right)
    {
    }

    static internal unsafe abz* CastToAbzFromAbv(abv* self)
    {
        return (abz*)self;
    }

    static internal unsafe smart_share.mivevio.FeedbackType* IdentityFeedbackTypePointer(smart_share.mivevio.FeedbackType* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Calls hjn with 0U as its second argument; the allocator is not consulted.
    /// </summary>
    static internal unsafe void DeallocateFeedbackType(abz* allocator, smart_share.mivevio.FeedbackType* _Ptr)
    {
        hjn(_Ptr, 0U);
    }

    static internal unsafe abz* CastToAbzFromAcb(acb* self)
    {
        return (abz*)self;
    }

    static internal unsafe void* PlacementAllocate(ulong size, void* _Where, i.__clr_placement_new_t tag)
    {
        return _Where;
    }

    /// <summary>
    /// Passes show unchanged to OnPromptRepair on each IFirewallWrapperUI.
    /// </summary>
    static internal unsafe void NotifyFirewallPromptRepair(FirewallUI *ui, bool show)
    {
        int i;
        unsafe
        {
            List<IFirewallWrapperUI> uis =FirewallWrapper.GetInstance().GetUI();
            for (i = 0; i < uis.Count; ++i)
            {
                uis[i].OnPromptRepair(show);
            }
        }
    }

    static internal unsafe void NotifyLowPowerNotificationArrived(LowPowerNotificationUI* ui, std.es* device_name, int level, int time)
    {
        int i;
        unsafe
        {
            List<LowPowerNotificationUICLRWrapper> uis = LowPowerNotificationBusinessCLRWrapper.GetInstance().GetLowPowerNotificationUICLRWrapperPtr();
            for (i = 0; i < uis.Count; ++i)
            {
                LowPowerNotificationUICLRWrapper lowPowerNotificationUICLRWrapper = uis[i];
                // A new managed string is built from device_name inside the loop, once per
                // listener, unlike the clipboard pop-up path, which converts once.
                string utf8string = new String(fhv((kq*)device_name));
                // level and time pass through to the listener unchanged.
                lowPowerNotificationUICLRWrapper.OnLowPowerNotificationArrived(utf8string, level, time);
            }
        }
    }

    static internal unsafe void NotifyPowerSavingModeActivated(LowPowerNotificationUI* ui, std.es* device_name)
    {
        int i;
        unsafe
        {
            List<LowPowerNotificationUICLRWrapper> uis = LowPowerNotificationBusinessCLRWrapper.GetInstance().GetLowPowerNotificationUICLRWrapperPtr();
            for (i = 0; i < uis.Count; ++i)
            {
                LowPowerNotificationUICLRWrapper lowPowerNotificationUICLRWrapper = uis[i];
                // As in NotifyLowPowerNotificationArrived, the name string is rebuilt through fhv
                // on every pass.
                string utf8string = new String(fhv((kq*)device_name));
                lowPowerNotificationUICLRWrapper.OnPowerSavingModeActivated(utf8string);
            }
        }
    }

    static internal unsafe void NotifyLyraChannelDisconnected(LowPowerNotificationUI* ui)
    {
        int i;
        unsafe
        {
            List<LowPowerNotificationUICLRWrapper> uis =LowPowerNotificationBusinessCLRWrapper.GetInstance().GetLowPowerNotificationUICLRWrapperPtr();
            for (i = 0; i < uis.Count; ++i)
            {
                // Carries no payload; each listener simply receives OnLyraChannelDisconnected.
                uis[i].OnLyraChannelDisconnected();
            }
        }
    }

    /// <summary>
    /// The BrivaTro notices here all take their listeners from
    /// BrivaTroBusinessCLRWrapper.GetInstance().GetBrivaTroUICLRWrapperPtr() and call one handler
    /// per entry.
    /// </summary>
    static internal unsafe void NotifyBrivaTroLoginExpose(BrivaTroUI* ui)
    {
        int i;
        unsafe
        {
            List<BrivaTroUICLRWrapper> uis = BrivaTroBusinessCLRWrapper.GetInstance().GetBrivaTroUICLRWrapperPtr();
            for (i = 0; i < uis.Count; ++i)
            {
                uis[i].OnLoginExpose();
            }
        }
    }

    static internal unsafe void NotifyBrivaTroDisconnectWarning(BrivaTroUI* ui)
    {
        int i;
        unsafe
        {
            List<BrivaTroUICLRWrapper> uis =
            BrivaTroBusinessCLRWrapper.GetInstance().GetBrivaTroUICLRWrapperPtr();
            for (i = 0; i < uis.Count; ++i)
            {
                uis[i].OnShowDisconnectWarning();
            }
        }
    }

    static internal unsafe void NotifyBrivaTroLogout(BrivaTroUI* ui)
    {
        int i;
        unsafe
        {
            List<BrivaTroUICLRWrapper> uis =
            BrivaTroBusinessCLRWrapper.GetInstance().GetBrivaTroUICLRWrapperPtr();
            for (i = 0; i < uis.Count; ++i)
            {
                uis[i].OnLogout();
            }
        }
    }

    static internal unsafe void NotifyBrivaTroLoginFailed(BrivaTroUI* ui)
    {
        int i;
        unsafe
        {
            List<BrivaTroUICLRWrapper> uis = BrivaTroBusinessCLRWrapper.GetInstance().GetBrivaTroUICLRWrapperPtr();
            for (i = 0; i < uis.Count; ++i)
            {
                uis[i].OnLoginFailed();
            }
        }
    }

    static internal unsafe void NotifyPrivoLorOpenApp(PrivoLorSettingsUI* ui, int result_code)
    {
        int i;
        unsafe
        {
            List<PrivoLorSettingsUICLRWrapper> uis = PrivoLorSettingsCLRWrapper.GetInstance().GetPrivoLorSettingsUICLRWrapperPtr();
            for (i = 0; i < uis.Count; ++i)
            {
                // Passes result_code unchanged to OnOpenPrivoLorApp on each listener from
                // PrivoLorSettingsCLRWrapper.
                uis[i].OnOpenPrivoLorApp(result_code);
            }
        }
    }
}
