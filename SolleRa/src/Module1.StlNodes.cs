/*
 * Forwards native UI callbacks to managed wrapper objects and provides low-level memory, pointer
 * and lock helpers for native containers. Most Notify methods ignore their native self pointer,
 * fetch a UI list from a business wrapper's singleton, and call each entry in list order, casting
 * native enums to wrapper enums by numeric value. The pointer helpers read or write the first
 * pointer-sized field of a native structure, and node memory is handed out and returned in fixed
 * strides of 48, 72 or 96 bytes. A counted lock object is created on first use, and the two
 * _initatexit functions take a count on it before allocating their 256-byte handler tables.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using SolleRa;
using SolleRa.CommonSpace;

internal partial class Module1
{
    /// <summary>
    /// The list is fetched again on every callback, so wrappers added or removed between callbacks
    /// are seen on the next call; self is not read.
    /// </summary>
    internal static unsafe void NotifyCloudSpaceSize(PrivoLorSettingsUI* self, ulong total, ulong free, int result_code)
    {
        List<PrivoLorSettingsUICLRWrapper> uiList = PrivoLorSettingsCLRWrapper.GetInstance().GetPrivoLorSettingsUICLRWrapperPtr();
        // Iterates by index in list order, so the first registered wrapper hears the event first;
        // an empty list makes the call a no-op.
        for (int i = 0; i < uiList.Count; i++)
        {
            uiList[i].OnGetCloudSpaceSize(total, free, result_code);
        }
    }

    internal static unsafe void NotifyOpenBrowser(PrivoLorSettingsUI* self, int result_code)
    {
        List<PrivoLorSettingsUICLRWrapper> uiList = PrivoLorSettingsCLRWrapper.GetInstance().GetPrivoLorSettingsUICLRWrapperPtr();
        for (int i = 0; i < uiList.Count; i++)
        {
            uiList[i].OnOpenBrower(result_code);
        }
    }

    /// <summary>
    /// Intentionally empty body, leaving nothing to release for this native UI object.
    /// </summary>
    internal static unsafe void EmptyCloudSettingsHandler(PrivoLorSettingsUI* self)
    {
    }

    internal static unsafe void EmptyPrivoLorSettingsInterfaceHandler(privolor.IPrivoLorSettingsUI* self)
    {
    }

    /// <summary>
    /// Placement form: returns the caller's buffer unchanged and allocates nothing, so size is
    /// ignored and the object is built in the memory at where.
    /// </summary>
    internal static unsafe void* PlacementAllocate(ulong size, void* where, g.__clr_placement_new_t tag)
    {
        return where;
    }

    /// <summary>
    /// Copies exactly count UTF-16 characters from source into a new managed string; a terminating
    /// zero is not searched for, so embedded zeros are kept.
    /// </summary>
    internal static unsafe string CreateStringFromPointer(char* source, ulong count)
    {
        // The string constructor takes an int length, so any count above 2147483647 is rejected
        // before the narrowing cast could wrap it to a negative or wrong length.
        if (count > int.MaxValue)
        {
            throw new ArgumentOutOfRangeException("Size of string exceeds INT_MAX.");
        }
        // Example: count 5 copies source[0] through source[4]; count 0 yields an empty string
        // without reading source.
        return new string(source, 0, (int)count);
    }

    /// <summary>
    /// All LanviRa callbacks below share one pattern: resolve the UI wrapper list from the
    /// LanviRaBusinessCLRWrapper singleton and broadcast the event to each entry.
    /// </summary>
    internal static unsafe void NotifyDeviceRemoved(LanviRaUI* self, uint device_id)
    {
        List<LanviRaUICLRWrapper> uiList = LanviRaBusinessCLRWrapper.GetInstance().GetLanviRaUICLRWrapperPtr();
        for (int i = 0; i < uiList.Count; i++)
        {
            uiList[i].OnDeviceRemoved(device_id);
        }
    }

    internal static unsafe void NotifyDeviceRssiChanged(LanviRaUI* self, ushort device_id, int rssi)
    {
        List<LanviRaUICLRWrapper> uiList = LanviRaBusinessCLRWrapper.GetInstance().GetLanviRaUICLRWrapperPtr();
        for (int i = 0; i < uiList.Count; i++)
        {
            uiList[i].OnDeviceRssiChanged(device_id, rssi);
        }
    }

    internal static unsafe void NotifyRefreshDeviceDiscoveryPage(LanviRaUI* self)
    {
        List<LanviRaUICLRWrapper> uiList = LanviRaBusinessCLRWrapper.GetInstance().GetLanviRaUICLRWrapperPtr();
        for (int i = 0; i < uiList.Count; i++)
        {
            uiList[i].OnRefreshDeviceDiscoveryPage();
        }
    }

    internal static unsafe void NotifyHwRadioStateChanged(LanviRaUI* self, [MarshalAs(UnmanagedType.U1)] bool on)
    {
        List<LanviRaUICLRWrapper> uiList = LanviRaBusinessCLRWrapper.GetInstance().GetLanviRaUICLRWrapperPtr();
        for (int i = 0; i < uiList.Count; i++)
        {
            uiList[i].OnHWRadioStateChanged(on);
        }
    }

    internal static unsafe void NotifyTaskStateChanged(LanviRaUI* self, lanvira.TaskState state, lanvira.TaskType type, ushort task_id, uint device_id)
    {
        List<LanviRaUICLRWrapper> uiList = LanviRaBusinessCLRWrapper.GetInstance().GetLanviRaUICLRWrapperPtr();
        for (int i = 0; i < uiList.Count; i++)
        {
            // Native TaskState and TaskType values are cast straight to the wrapper enums, so both
            // enum sets must keep the same numeric values for the meaning to survive.
            uiList[i].OnTaskStateChanged((TaskStateWrapper)state, (TaskTypeWrapper)type, task_id, device_id);
        }
    }

    internal static unsafe void NotifyChangeTaskReceivingStatus(LanviRaUI* self, [MarshalAs(UnmanagedType.U1)] bool recv)
    {
        List<LanviRaUICLRWrapper> uiList = LanviRaBusinessCLRWrapper.GetInstance().GetLanviRaUICLRWrapperPtr();
        for (int i = 0; i < uiList.Count; i++)
        {
            uiList[i].OnChangeTaskReceivingStatus(recv);
        }
    }

    internal static unsafe void NotifyTaskFailed(LanviRaUI* self, uint device_id, ushort task_id, [MarshalAs(UnmanagedType.U1)] bool receive, lanvira.LanviRaError error)
    {
        List<LanviRaUICLRWrapper> uiList = LanviRaBusinessCLRWrapper.GetInstance().GetLanviRaUICLRWrapperPtr();
        for (int i = 0; i < uiList.Count; i++)
        {
            // The native error code is reinterpreted as LanviRaErrorWrapper by value; an unmatched
            // number still passes through as an unnamed enum value.
            uiList[i].OnTaskFailed(device_id, task_id, receive, (LanviRaErrorWrapper)error);
        }
    }

    internal static unsafe void NotifyUpdateProgress(LanviRaUI* self, uint device_id, ushort task_id, ulong current_progress, ulong total_progress, uint remained_seconds)
    {
        List<LanviRaUICLRWrapper> uiList = LanviRaBusinessCLRWrapper.GetInstance().GetLanviRaUICLRWrapperPtr();
        for (int i = 0; i < uiList.Count; i++)
        {
            // Progress values are forwarded untouched, so any percentage is left to the wrapper,
            // e.g. 512 of 2048 reaches it as those two raw numbers.
            uiList[i].OnUpdateProgress(device_id, task_id, current_progress, total_progress, remained_seconds);
        }
    }

    internal static unsafe void NotifyShowPopDialog(LanviRaUI* self, lanvira.DialogType type, uint device_id)
    {
        List<LanviRaUICLRWrapper> uiList = LanviRaBusinessCLRWrapper.GetInstance().GetLanviRaUICLRWrapperPtr();
        for (int i = 0; i < uiList.Count; i++)
        {
            uiList[i].OnShowPopDialog((DialogTypeWrapper)type, device_id);
        }
    }

    internal static unsafe void NotifyHideAllTips(LanviRaUI* self)
    {
        List<LanviRaUICLRWrapper> uiList = LanviRaBusinessCLRWrapper.GetInstance().GetLanviRaUICLRWrapperPtr();
        for (int i = 0; i < uiList.Count; i++)
        {
            uiList[i].OnHideAllTips();
        }
    }

    internal static unsafe void EmptyLanviRaUIHandler(LanviRaUI* self)
    {
    }

    internal static unsafe void EmptyLanviRaUIInterfaceHandler(lanvira.ILanviRaUI* self)
    {
    }

    /// <summary>
    /// Reads the pointer stored in the first field of self and returns it as a device-info pointer.
    /// </summary>
    internal static unsafe ble._BleDevieInfo* GetDeviceInfoPointer(std.ace* self)
    {
        return *(ble._BleDevieInfo**)self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualPointer(std.xn* self, std.xn* right)
    {
        // Compares the first 8 bytes of both operands as integers, so two values are unequal
        // exactly when their stored pointers differ; IsSamePointer is its exact negation.
        return *(long*)self != *(long*)right;
    }

    internal static unsafe std.es* GetEndPointer(std.xn* self)
    {
        // Takes the pointer held at the start of self and returns the address 16 bytes past it;
        // e.g. a stored 0x1000 yields 0x1010.
        return (std.es*)(*(byte**)self + 16);
    }

    internal static unsafe void AssignNode(std.xo* self, std.es* value)
    {
        // Passes self and the pointer read from its first field along with value to hmo.
        hmo(self, *(std.ze**)self, value);
    }

    /// <summary>
    /// Copies the single pointer field of self into result and returns result, so the caller can
    /// chain on the copy.
    /// </summary>
    internal static unsafe std.xn* CopyIterator(std.xo* self, std.xn* result)
    {
        *(std.ze**)result = *(std.ze**)self;
        return result;
    }

    internal static unsafe void ResetIterator(std.xo* self)
    {
        hne(self);
    }

    internal static unsafe lanvira.FileInfo* GetFileInfoPointer(std.acf* self)
    {
        return *(lanvira.FileInfo**)self;
    }

    internal static unsafe std.ach* ForwardAllocator(std.ach* arg)
    {
        return arg;
    }

    internal static unsafe lanvira.FileInfo* ForwardFileInfoPointer(lanvira.FileInfo* pointer)
    {
        return pointer;
    }

    internal static unsafe std.ace* ForwardDeviceInfoPointer(std.ace* arg)
    {
        return arg;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSamePointer(std.xn* self, std.xn* right)
    {
        return *(long*)self == *(long*)right;
    }

    /// <summary>
    /// Stores node into the first field of self; the list argument is accepted but not read.
    /// </summary>
    internal static unsafe std.xn* SetNodePointer(std.xn* self, std.ze* node, std.zf* list)
    {
        *(std.ze**)self = node;
        return self;
    }

    /// <summary>
    /// Returns self without reading allocator, so this assignment changes no state.
    /// </summary>
    internal static unsafe std.ach* ForwardAllocatorOperand(std.ach* self, std.ach* allocator)
    {
        return self;
    }

    internal static unsafe ble._BleDevieInfo* GetDeviceInfoFromAcg(std.acg* self)
    {
        return *(ble._BleDevieInfo**)self;
    }

    internal static unsafe std.ach* CastToAllocator(std.xo* self)
    {
        return (std.ach*)self;
    }

    internal static unsafe std.ach* CastToAllocatorFromXo(std.xo* self)
    {
        return (std.ach*)self;
    }

    /// <summary>
    /// Returns self unchanged; other is not read.
    /// </summary>
    internal static unsafe std.ach* AssignAllocator(std.ach* self, std.ach* other)
    {
        return self;
    }

    internal static unsafe std.ach* ForwardAllocatorArg(std.ach* arg)
    {
        return arg;
    }

    internal static unsafe std.xn* ForwardIteratorArg(std.xn* arg)
    {
        return arg;
    }

    internal static unsafe void CopyNodePointer(std.ze** target, std.ze** source)
    {
        *target = *source;
    }

    /// <summary>
    /// Frees the block with a size of 48 bytes, matching the 48-byte stride AllocateNodes uses; the
    /// allocator argument is not read.
    /// </summary>
    internal static unsafe void DeallocateNodes(std.ach* allocator, std.ze* node)
    {
        delete((void*)node, 48ul);
    }

    /// <summary>
    /// Three-step exchange through temp so neither pointer is lost while both slots are rewritten.
    /// </summary>
    internal static unsafe void SwapNodePointers(std.ze** left, std.ze** right)
    {
        std.ze* temp = *left;
        *left = *right;
        *right = temp;
    }

    internal static unsafe std.ach* CastToAllocatorFromAci(std.aci* self)
    {
        return (std.ach*)self;
    }

    internal static unsafe std.ach* CastToAllocatorFromAciAlt(std.aci* self)
    {
        return (std.ach*)self;
    }

    /// <summary>
    /// Allocates room for count nodes of 48 bytes each and returns the raw, unconstructed memory.
    /// </summary>
    internal static unsafe std.ze* AllocateNodes(std.ach* self, ulong count)
    {
        // Guards the multiplication below: ulong.MaxValue / 48 is 384307168202282325, and any
        // larger count would wrap count * 48 around, so eqy is called instead.
        if (count > ulong.MaxValue / 48)
        {
            eqy();
        }
        ulong size = count * 48ul;
        void* memory;
        // Zero nodes returns null without allocating, which DeallocateNodes' caller must tolerate.
        if (size == 0ul)
        {
            memory = null;
        }
        else if (size >= 4096ul)
        {
            memory = ggn(size);
        }
        else
        {
            memory = @new(size);
        }
        return (std.ze*)memory;
    }

    internal static unsafe std.ach* AssignAllocator(std.ach* self)
    {
        return self;
    }

    /// <summary>
    /// Reports the same limit AllocateNodes checks, so a size passing this bound cannot overflow
    /// the 48-byte multiplication.
    /// </summary>
    internal static unsafe ulong GetMaxSize(std.xo* self)
    {
        return ulong.MaxValue / 48;
    }

    internal static unsafe void ConstructAt(std.ach* allocator, std.es* pointer, std.es* value)
    {
        // Passes pointer and value to fbe; the allocator argument is not read.
        fbe(pointer, value);
    }

    /// <summary>
    /// Writes the new pointer into value and returns what it replaced; e.g. with *value A and
    /// *newValue B, *value becomes B and A is returned.
    /// </summary>
    internal static unsafe std.ze* ExchangeNodePointer(std.ze** value, std.ze** newValue)
    {
        std.ze* old = *value;
        *value = *newValue;
        return old;
    }

    /// <summary>
    /// Same replace-and-return pattern for a ulong: with *value 7 and *newValue 0, *value becomes 0
    /// and 7 is returned.
    /// </summary>
    internal static unsafe ulong ExchangeUlong(ulong* value, ulong* newValue)
    {
        ulong old = *value;
        *value = *newValue;
        return old;
    }

    internal static unsafe void AssignNodePointer(std.ze** target, std.ze** source)
    {
        *target = *source;
    }

    internal static unsafe std.ze** ForwardNodePointerVal(std.ze** value)
    {
        return value;
    }

    internal static unsafe std.ze** ForwardNodePointerArg(std.ze** arg)
    {
        return arg;
    }

    internal static unsafe void EmptyNodeHandler(std.ze** target)
    {
    }

    internal static unsafe std.ze** ForwardNodePointerRef(std.ze** arg)
    {
        return arg;
    }

    internal static unsafe void CopyNodePointerValue(std.ze** target, std.ze** source)
    {
        *target = *source;
    }

    internal static unsafe std.ze* ExchangeNodePointerValue(std.ze** value, std.ze** newValue)
    {
        std.ze* old = *value;
        *value = *newValue;
        return old;
    }

    internal static unsafe ulong GetMaxNodeCount(std.ach* allocator)
    {
        return ulong.MaxValue / 48;
    }

    internal static unsafe std.ze** ForwardNodePointerOut(std.ze** arg)
    {
        return arg;
    }

    internal static unsafe std.ze** ForwardNodePointerCopy(std.ze** arg)
    {
        return arg;
    }

    /// <summary>
    /// Like ExchangeNodePointer, but the incoming pointer is read through a void** and cast to a
    /// node pointer before being stored.
    /// </summary>
    internal static unsafe std.ze* ExchangeNodePointerWithVoid(std.ze** value, void** newValue)
    {
        std.ze* old = *value;
        *value = (std.ze*)*newValue;
        return old;
    }

    /// <summary>
    /// Matching release for the placement form: the memory belongs to the caller, so nothing is
    /// freed here.
    /// </summary>
    internal static unsafe void delete(void* pointer, void* where, ad.__clr_placement_new_t tag)
    {
    }

    internal static unsafe void* PlacementAllocate(ulong size, void* where, ad.__clr_placement_new_t tag)
    {
        return where;
    }

    /// <summary>
    /// Events whose type is OTHER are dropped before the UI list is even fetched; every other radio
    /// type is broadcast with its state.
    /// </summary>
    internal static unsafe void NotifyHwRadioStateChange(HwRadioUI* self, smart_share.HWRadioType type, [MarshalAs(UnmanagedType.U1)] bool state)
    {
        if (type != smart_share.HWRadioType.OTHER)
        {
            List<IHwRadioWrapperUI> uiList = HwRadioWrapper.GetInstance().GetUI();
            for (int i = 0; i < uiList.Count; i++)
            {
                uiList[i].OnHWRadioStateChange((HWRadioTypeWrapper)type, state);
            }
        }
    }

    internal static unsafe void NotifyRepairHwRadioFailed(HwRadioUI* self, smart_share.HWRadioType type)
    {
        if (type != smart_share.HWRadioType.OTHER)
        {
            List<IHwRadioWrapperUI> uiList = HwRadioWrapper.GetInstance().GetUI();
            for (int i = 0; i < uiList.Count; i++)
            {
                uiList[i].OnRepairHWRadioFailed((HWRadioTypeWrapper)type);
            }
        }
    }

    /// <summary>
    /// The native device id is turned into a managed string inside the loop, so each wrapper
    /// receives its own string built from the same native value.
    /// </summary>
    internal static unsafe void NotifyMirrorProgress(MirrorFileDropUI* self, std.gn* device_id, ulong task_id, ulong current_progress, ulong total_progress, uint remained_seconds)
    {
        List<IMirrorFileDropUICLRWrapper> uiList = MirrorFileDropBusinessCLRWrapper.GetInstance().GetUI();
        for (int i = 0; i < uiList.Count; i++)
        {
            IMirrorFileDropUICLRWrapper ui = uiList[i];
            string deviceId = new string(fic((std.km*)device_id));
            ui.OnUpdateProgress(deviceId, task_id, current_progress, total_progress, remained_seconds);
        }
    }

    internal static unsafe void NotifyMirrorTaskStateChanged(MirrorFileDropUI* self, lyra_cast.TaskState state, ulong task_id, std.gn* device_id, lyra_cast.MirrorFileFail fail)
    {
        List<IMirrorFileDropUICLRWrapper> uiList = MirrorFileDropBusinessCLRWrapper.GetInstance().GetUI();
        for (int i = 0; i < uiList.Count; i++)
        {
            IMirrorFileDropUICLRWrapper ui = uiList[i];
            string deviceId = new string(fic((std.km*)device_id));
            ui.OnMirrorTaskStateChanged((MirrorTaskStateWrapper)state, task_id, deviceId, (MirrorFileFailWrapper)fail);
        }
    }

    internal static unsafe void EmptyMirrorFileDropHandler(MirrorFileDropUI* self)
    {
    }

    internal static unsafe void EmptyMirrorFileDropInterfaceHandler(lyra_cast.IMirrorFileDropUI* self)
    {
    }

    /// <summary>
    /// Returns the slot at position in a contiguous array of 32-byte elements whose base pointer
    /// sits in the first field of self; e.g. position 3 gives base plus 96 bytes. No bound check is
    /// made here.
    /// </summary>
    internal static unsafe std.gn* GetSlotAt(std.hb* self, ulong position)
    {
        return (std.gn*)(*(byte**)self + position * 32ul);
    }

    internal static unsafe void* PlacementAllocate(ulong size, void* where, an.__clr_placement_new_t tag)
    {
        return where;
    }

    /// <summary>
    /// Each of the four S-level destroyers forwards to one T-level destroyer, which calls its hq*
    /// routine with the same address under two pointer types.
    /// </summary>
    internal static unsafe void DestroyStNode(std.st* self)
    {
        DestroyTqNode((std.tq*)self);
    }

    internal static unsafe void DestroySrNode(std.sr* self)
    {
        DestroyTjNode((std.tj*)self);
    }

    internal static unsafe void DestroySqNode(std.sq* self)
    {
        DestroyTeNode((std.te*)self);
    }

    internal static unsafe void DestroySpNode(std.sp* self)
    {
        DestroySyNode((std.sy*)self);
    }

    internal static unsafe void DestroySyNode(std.sy* self)
    {
        hqq((std.tz*)self, (std.td*)self);
    }

    internal static unsafe void DestroyTeNode(std.te* self)
    {
        hqr((std.ua*)self, (std.ti*)self);
    }

    internal static unsafe void DestroyTjNode(std.tj* self)
    {
        hqs((std.ub*)self, (std.tp*)self);
    }

    internal static unsafe void DestroyTqNode(std.tq* self)
    {
        hqt((std.uc*)self, (std.tu*)self);
    }

    /// <summary>
    /// The node sizes freed here, 72 bytes for the td, ti and tp allocators and 96 for tu, must
    /// match the sizes those nodes were allocated with.
    /// </summary>
    internal static unsafe void DeallocateTdNode(std.td* allocator, std.ta* node)
    {
        delete((void*)node, 72ul);
    }

    internal static unsafe void DeallocateTiNode(std.ti* allocator, std.tg* node)
    {
        delete((void*)node, 72ul);
    }

    internal static unsafe void DeallocateTpNode(std.tp* allocator, std.tl* node)
    {
        delete((void*)node, 72ul);
    }

    internal static unsafe void DeallocateTuNode(std.tu* allocator, std.ts* node)
    {
        delete((void*)node, 96ul);
    }

    /// <summary>
    /// Overwrites the first field of self with the result of hsc, replacing whatever pointer was
    /// stored there without releasing it.
    /// </summary>
    internal static unsafe void ResetSyNode(std.sy* self)
    {
        *(std.ta**)self = hsc((std.td*)self);
    }

    internal static unsafe void ResetTeNode(std.te* self)
    {
        *(std.tg**)self = hsd((std.ti*)self);
    }

    internal static unsafe void ResetTjNode(std.tj* self)
    {
        *(std.tl**)self = hse((std.tp*)self);
    }

    internal static unsafe void ResetTqNode(std.tq* self)
    {
        *(std.ts**)self = hsf((std.tu*)self);
    }

    /// <summary>
    /// Four replace-and-return helpers, one per node pointer type, each with the same semantics as
    /// ExchangeNodePointer.
    /// </summary>
    internal static unsafe std.ta* ExchangeTaPointer(std.ta** value, std.ta** newValue)
    {
        std.ta* old = *value;
        *value = *newValue;
        return old;
    }

    internal static unsafe std.tg* ExchangeTgPointer(std.tg** value, std.tg** newValue)
    {
        std.tg* old = *value;
        *value = *newValue;
        return old;
    }

    internal static unsafe std.tl* ExchangeTlPointer(std.tl** value, std.tl** newValue)
    {
        std.tl* old = *value;
        *value = *newValue;
        return old;
    }

    internal static unsafe std.ts* ExchangeTsPointer(std.ts** value, std.ts** newValue)
    {
        std.ts* old = *value;
        *value = *newValue;
        return old;
    }

    internal static unsafe std.uv* ForwardUvArg(std.uv* arg)
    {
        return arg;
    }

    internal static unsafe std._Zero_then_variadic_args_t* ForwardZeroArgs(std._Zero_then_variadic_args_t* arg)
    {
        return arg;
    }

    internal static unsafe void CopyTaPointer(std.ta** target, std.ta** source)
    {
        *target = *source;
    }

    internal static unsafe void CopyTgPointer(std.tg** target, std.tg** source)
    {
        *target = *source;
    }

    internal static unsafe void CopyTlPointer(std.tl** target, std.tl** source)
    {
        *target = *source;
    }

    internal static unsafe void CopyTsPointer(std.ts** target, std.ts** source)
    {
        *target = *source;
    }

    internal static unsafe std.td* ForwardTdPointer(std.td* self)
    {
        return self;
    }

    internal static unsafe std.ti* ForwardTiPointer(std.ti* self)
    {
        return self;
    }

    internal static unsafe std.tp* ForwardTpPointer(std.tp* self)
    {
        return self;
    }

    internal static unsafe std.tu* ForwardTuPointer(std.tu* self)
    {
        return self;
    }

    internal static unsafe void* PlacementAllocate(ulong size, void* where, ah.__clr_placement_new_t tag)
    {
        return where;
    }

    internal static unsafe void* PlacementAllocate(ulong size, void* where, ac.__clr_placement_new_t tag)
    {
        return where;
    }

    internal static unsafe void* PlacementAllocate(ulong size, void* where, aj.__clr_placement_new_t tag)
    {
        return where;
    }

    /// <summary>
    /// Reads the pointer in the first field of self and returns it as an AppData pointer.
    /// </summary>
    internal static unsafe smart_share.AppData* GetAppDataPointer(std.ada* self)
    {
        return *(smart_share.AppData**)self;
    }

    internal static unsafe smart_share.AppData* ForwardAppDataPointer(smart_share.AppData* pointer)
    {
        return pointer;
    }

    /// <summary>
    /// Turns the handle value stored in the first field of self back into the wrapper object; it
    /// depends on AllocGcHandle having stored a live handle there.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe QrCodeConnectUIClrWrapper GetQrCodeConnectUIFromHandle(adl* self)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(void**)self));
        return (QrCodeConnectUIClrWrapper)handle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeGcHandle(adl* self)
    {
        // The handle is freed first and the slot cleared after, so a second free or lookup sees a
        // null slot rather than the released handle.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(void**)self));
        handle.Free();
        *(void**)self = null;
    }

    /// <summary>
    /// Allocates a normal GC handle that keeps ui alive and stores its integer form in the first
    /// field of self; FreeGcHandle must later release it or ui stays rooted.
    /// </summary>
    internal static unsafe adl* AllocGcHandle(adl* self, QrCodeConnectUIClrWrapper ui)
    {
        IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(ui));
        *(void**)self = handle.ToPointer();
        return self;
    }

    internal static unsafe void* PlacementAllocate(ulong size, void* where, af.__clr_placement_new_t tag)
    {
        return where;
    }

    internal static unsafe void NotifyTalvaVoStateChange(ServiceCheckerUI* self, [MarshalAs(UnmanagedType.U1)] bool service_status)
    {
        // The service checker callbacks broadcast to the UI list from the ServiceCheckerCLrWrapper
        // singleton, in list order.
        List<IServiceCheckerWrapperUI> uiList = ServiceCheckerCLrWrapper.GetInstance().GetUI();
        for (int i = 0; i < uiList.Count; i++)
        {
            uiList[i].OnTalvaVoStateChange(service_status);
        }
    }

    internal static unsafe void NotifyShowTalvaVoError(ServiceCheckerUI* self)
    {
        List<IServiceCheckerWrapperUI> uiList = ServiceCheckerCLrWrapper.GetInstance().GetUI();
        for (int i = 0; i < uiList.Count; i++)
        {
            uiList[i].OnShowTalvaVoError();
        }
    }

    internal static unsafe void NotifyShowSvrError(ServiceCheckerUI* self, smart_share.ServiceType service_name)
    {
        List<IServiceCheckerWrapperUI> uiList = ServiceCheckerCLrWrapper.GetInstance().GetUI();
        for (int i = 0; i < uiList.Count; i++)
        {
            uiList[i].OnShowSvrError((ServiceTypeWrapper)service_name);
        }
    }

    internal static unsafe void NotifyRepairServiceSuccess(ServiceCheckerUI* self, smart_share.ServiceType service_name)
    {
        List<IServiceCheckerWrapperUI> uiList = ServiceCheckerCLrWrapper.GetInstance().GetUI();
        for (int i = 0; i < uiList.Count; i++)
        {
            uiList[i].OnRepairServiceSuccess((ServiceTypeWrapper)service_name);
        }
    }

    /// <summary>
    /// Unlike the broadcast callbacks, the tray callbacks call a single UI object directly, with no
    /// null check on it.
    /// </summary>
    internal static unsafe void NotifyOpenTrayBox(TrayControlUI* self, int x, int y)
    {
        TrayControlWrapper.GetInstance().GetUI().OnOpenTrayBox(x, y);
    }

    internal static unsafe void NotifyOpenControlCenter(TrayControlUI* self)
    {
        TrayControlWrapper.GetInstance().GetUI().OnOpenControlCenter();
    }

    internal static unsafe void NotifyTrayDoubleClick(TrayControlUI* self)
    {
        TrayControlWrapper.GetInstance().GetUI().OnTrayDoubleClick();
    }

    internal static unsafe void NotifyManualCheckTimeout(UpdateShareUI* self)
    {
        // A single update UI is looked up, and when none is registered the timeout is silently
        // dropped.
        UpdateUICLRWrapper ui = UpdateBusinessCLRWrapper.GetInstance().GetUpdateUICLRWrapperPtr();
        if (ui != null)
        {
            ui.OnManualCheckTimeout();
        }
    }

    /// <summary>
    /// A request for zero bytes is raised to 1 so malloc returns a distinct block; e.g. size 0
    /// allocates 1 byte, while size 40 allocates 40.
    /// </summary>
    internal static unsafe void* AllocateMemory(ulong size)
    {
        ulong allocSize = size == 0ul ? 1ul : size;
        void* memory = malloc(allocSize);
        // A null result from malloc is turned into RaiseStdException instead of being returned to
        // the caller.
        if (memory == null)
        {
            RaiseStdException();
        }
        return memory;
    }

    internal static unsafe void FreeMemory(void* pointer)
    {
        free(pointer);
    }

    /// <summary>
    /// Pops nodes off the list headed by elw until it is empty; the next pointer is read from the
    /// node's first field before the node is cleaned by hup and freed. self is not read.
    /// </summary>
    internal static unsafe void TidyFacetRegistry(std._Fac_tidy_reg_t* self)
    {
        while (elw != null)
        {
            std._Fac_node* node = elw;
            elw = *(std._Fac_node**)elw;
            hup(node);
            free((void*)node);
        }
    }

    /// <summary>
    /// Always runs hup; memory is released only when bit 1 of flags is set. With bit 4 also set it
    /// uses a sized 16-byte delete instead of free: flags 1 frees, flags 5 deletes, and flags 0 or
    /// 4 keep the memory. The node pointer is returned in every case.
    /// </summary>
    internal static unsafe void* FreeFacetNode(std._Fac_node* node, uint flags)
    {
        hup(node);
        if ((flags & 1u) != 0u)
        {
            if ((flags & 4u) == 0u)
            {
                free((void*)node);
            }
            else
            {
                delete((void*)node, 16ul);
            }
        }
        return (void*)node;
    }

    internal static unsafe void RegisterExitHandler()
    {
        // Registers huv, by address, as an exit callback through _atexit_m.
        _atexit_m((delegate*<void>)(&huv));
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe ValueType GetStoredValue()
    {
        // A stored pointer is turned back into a GCHandle and returned boxed; when nothing is
        // stored, null is returned.
        if (cachedPointer != null)
        {
            return GCHandle.FromIntPtr(new IntPtr((void*)cachedPointer));
        }
        return null;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void SetStoredValue(object value)
    {
        // Clears cachedPointer before handing value to huz.
        cachedPointer = null;
        huz(value);
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsLockInitialized()
    {
        return hva() != null;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void IncrementLockCount()
    {
        // On first use, or after the lock object was released, a fresh object is stored and the
        // counter restarts at 0, so the first caller leaves the count at 1.
        if (!IsLockInitialized())
        {
            SetStoredValue(new object());
            flagCounter = 0;
        }
        flagCounter++;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void DecrementLockCount()
    {
        // Each decrement undoes one IncrementLockCount; when the count reaches zero, hvb is
        // called.
        flagCounter--;
        if (flagCounter == 0)
        {
            hvb();
        }
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void EnterMonitor()
    {
        // Enter and Exit both lock on the object returned by hva, so they must be called in pairs
        // on the same thread, as Monitor requires.
        Monitor.Enter(hva());
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void ExitMonitor()
    {
        Monitor.Exit(hva());
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryEnterMonitor()
    {
        // Enters only when the lock object exists and reports whether it did, so a caller can exit
        // only after a successful enter.
        bool entered = false;
        if (IsLockInitialized())
        {
            EnterMonitor();
            entered = true;
        }
        return entered;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryExitMonitor()
    {
        bool exited = false;
        if (IsLockInitialized())
        {
            ExitMonitor();
            exited = true;
        }
        return exited;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnsureLockInitialized()
    {
        // Raises the lock count, creating the lock object if needed, then reports whether the
        // object now exists; each call needs a matching ReleaseLock to bring the count back down.
        IncrementLockCount();
        return IsLockInitialized();
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void ReleaseLock()
    {
        DecrementLockCount();
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe int _initatexit_m()
    {
        int result = 0;
        if (EnsureLockInitialized())
        {
            // Allocates a 256-byte table and stores its encoded address as both begin and end,
            // which marks the table empty; the recorded capacity of 32 is 256 bytes at 8 bytes per
            // entry.
            IntPtr buffer = Marshal.AllocHGlobal(256);
            emh = (delegate*<void>*)EncodePointer(buffer.ToPointer());
            eml = emh;
            emi = 32ul;
            // Reports 1 only when the lock object exists; otherwise nothing is allocated and 0 is
            // returned.
            result = 1;
        }
        return result;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe int _initatexit_app_domain()
    {
        // Builds the per-domain table the same way as _initatexit_m, but returns 1 whether or not
        // the lock object exists.
        if (EnsureLockInitialized())
        {
            IntPtr buffer = Marshal.AllocHGlobal(256);
            __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(buffer.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32ul;
        }
        return 1;
    }
}
