/*
 * Checks the share UI's device list view model and its visibility converters. Each test builds a
 * fresh view model or converter, so no state carries over between tests. Devices come from one
 * helper that marks each one as either found by the service or broadcast-only. They are appended
 * to the view model and read back by ID. Converter tests pass a state value and a part name as the
 * converter parameter, then compare the returned Visibility, so each assertion pins one
 * state-to-part mapping.
 */
using ContinuityAppControlCenter.Converters.LanviRaConverter;
using ContinuityAppControlCenter.Converters.MiDropConverter;
using ContinuityAppControlCenter.Models;
using ContinuityAppControlCenter.Models.DeviceModels;
using ContinuityAppControlCenter.ViewModels.MiDropViewModel;
using Microsoft.UI.Xaml;
using SolleRa;
using static ContinuityAppControlCenter.Helper.EnumDefinition;

namespace Tests.ControlCenter;

/// <summary>
/// The rules the share UI rests on: the control-centre device list as MiDropUIService fills it, and the
/// converters through which the pages and the device tile show page and device states.
/// </summary>
public class ShareUiTests
{
    /// <summary>
    /// The found-by-service flag and the boolean after it are always opposite, so every test device
    /// is either service-found or broadcast-only, never both. Both transfer states start idle, and
    /// the name is "device" followed by the ID.
    /// </summary>
    private static DropDeviceModels Device(uint id, DropDeviceType type, bool foundByService)
    {
        return new DropDeviceModels(id, type, "device" + id, -60, foundByService, !foundByService, false,
            DeviceReceivingStateWrapper.kReceivingIdle, DeviceSendingStateWrapper.kSendingIdle);
    }

    /// <summary>
    /// Projects the list to its IDs in display order, so the whole order can be compared as one
    /// array.
    /// </summary>
    private static uint[] Ids(MiDropFromControlCenterViewModel vm) => vm.DropDevices.Select(d => d.ID).ToArray();

    [Fact]
    public void DeviceList_KeepsServiceFoundDevicesFirst_InArrivalOrder()
    {
        var vm = new MiDropFromControlCenterViewModel();

        vm.Append(Device(1, DropDeviceType.kPhone, foundByService: false));
        vm.Append(Device(2, DropDeviceType.kPC, foundByService: true));
        vm.Append(Device(3, DropDeviceType.kPad, foundByService: true));
        vm.Append(Device(4, DropDeviceType.kPC, foundByService: false));

        // Devices were appended as 1 (broadcast), 2 (service), 3 (service), 4 (broadcast).
        // Service-found 2 and 3 move ahead in arrival order, and 1 and 4 keep their own order
        // behind them, giving 2, 3, 1, 4.
        Assert.Equal(new uint[] { 2, 3, 1, 4 }, Ids(vm));
        // Only the PC type is counted, however a device was found: devices 2 and 4 are kPC, so the
        // count is two, and removing 2 drops it to one.
        Assert.Equal(2, vm.TransporttablePcQuantity);
        // Lookup returns the very instance held in the list, and an unknown ID such as 9 yields
        // null.
        Assert.Same(vm.DropDevices[1], vm.GetDropDeviceItemByID(3));
        Assert.Null(vm.GetDropDeviceItemByID(9));

        vm.RemoveDataByID(2);
        Assert.Equal(1, vm.TransporttablePcQuantity);
    }

    [Fact]
    public void DeviceList_RemovedDevice_Leaves_UnlessItsFilePickerIsOpen()
    {
        var vm = new MiDropFromControlCenterViewModel();
        vm.Append(Device(1, DropDeviceType.kPhone, foundByService: true));
        vm.Append(Device(2, DropDeviceType.kPad, foundByService: true));
        // An open file picker on device 2 is what keeps that device in the list below.
        vm.GetDropDeviceItemByID(2).IsOpenFilePopWindow = true;

        // Removing 1 succeeds once and then returns false because it is gone. Removing 2 returns
        // false because its picker is open, so it stays but is marked invalid.
        Assert.True(vm.RemoveDataByID(1));
        Assert.False(vm.RemoveDataByID(1));
        Assert.False(vm.RemoveDataByID(2));

        var kept = Assert.Single(vm.DropDevices);
        Assert.Equal(2u, kept.ID);
        Assert.False(kept.IsValidDevice);
    }

    [Fact]
    public void DeviceList_BroadcastOnlyDevices_ShowWhileRefreshing_AndHideOnReset()
    {
        var vm = new MiDropFromControlCenterViewModel();
        vm.Append(Device(1, DropDeviceType.kPhone, foundByService: true));
        vm.Append(Device(2, DropDeviceType.kPhone, foundByService: false));
        // A broadcast-only device is collapsed as soon as it arrives.
        Assert.Equal(Visibility.Collapsed, vm.GetDropDeviceItemByID(2).IsShowDeviceVisibility);

        // Refreshing makes every device visible, broadcast-only ones included.
        vm.UpdateDeviceShowVisibility();
        Assert.All(vm.DropDevices, d => Assert.Equal(Visibility.Visible, d.IsShowDeviceVisibility));

        // Reset collapses only the broadcast-only devices again, while service-found ones stay
        // visible.
        vm.ResetDeviceShowVisibility();
        Assert.Equal(Visibility.Visible, vm.GetDropDeviceItemByID(1).IsShowDeviceVisibility);
        Assert.Equal(Visibility.Collapsed, vm.GetDropDeviceItemByID(2).IsShowDeviceVisibility);
    }

    [Theory]
    [InlineData(MiDropToastPageStatus.DeviceSearching, "DeviceSearching")]
    [InlineData(MiDropToastPageStatus.DeviceList, "DeviceList")]
    [InlineData(MiDropToastPageStatus.WifiClosed, "WifiClosed")]
    public void PageStatus_ShowsTheOnePanelOfItsState_OnEachMiDropPage(MiDropToastPageStatus status, string panel)
    {
        var converter = new LanviRaPageControlVisibilityConverter();
        var panels = new[] { "DeviceSearching", "DeviceList", "WifiClosed" };
        // All three page-status enums are cast through int, so the test relies on each enum
        // holding the same state at the same numeric value, and the one converter must accept all
        // three types.
        object[] sameStateOnEachPage = { status, (MiDropFromControlCenterPageStatus)(int)status, (MiDropFromMenuPageStatus)(int)status };

        foreach (var value in sameStateOnEachPage)
        {
            foreach (var p in panels)
            {
                // A panel is Visible only for its own state, so exactly one of the three panels
                // shows on each page.
                Assert.Equal(p == panel ? Visibility.Visible : Visibility.Collapsed, converter.Convert(value, null!, p, ""));
            }
            // The control button shows in every state except WifiClosed.
            Assert.Equal(panel == "WifiClosed" ? Visibility.Collapsed : Visibility.Visible, converter.Convert(value, null!, "ControlButton", ""));
        }
        // The menu-only converter must agree with the shared converter on the matching panel.
        Assert.Equal(Visibility.Visible, new LanviRaFromMenuPageControlVisibilityConverter()
            .Convert((MiDropFromMenuPageStatus)(int)status, null!, panel, ""));
    }

    [Fact]
    public void DeviceTile_ShowsProgressWhileSending_AndTheOutcomeAfter()
    {
        var converter = new MiDropDeviceElementVisibilityByCurrStatusConverter();
        // Passes the status as the value and the part name as the parameter, then casts the boxed
        // result to Visibility.
        Visibility Part(DropDeviceStatus status, string part) => (Visibility)converter.Convert(status, null!, part, "");

        // Idle: the name only.
        Assert.Equal(Visibility.Visible, Part(DropDeviceStatus.Normal, "Normal"));
        Assert.Equal(Visibility.Collapsed, Part(DropDeviceStatus.Normal, "TextStatus"));
        Assert.Equal(Visibility.Collapsed, Part(DropDeviceStatus.Normal, "WaitingOrSending"));

        // Sending: the ring and cancel button, the name above the transferred size.
        Assert.Equal(Visibility.Visible, Part(DropDeviceStatus.Connected, "WaitingOrSending"));
        Assert.Equal(Visibility.Visible, Part(DropDeviceStatus.Connected, "Connected"));
        Assert.Equal(Visibility.Visible, Part(DropDeviceStatus.Connected, "TextStatus"));
        Assert.Equal(Visibility.Collapsed, Part(DropDeviceStatus.Connected, "Normal"));

        // Done: the outcome text, no ring and no size.
        Assert.Equal(Visibility.Visible, Part(DropDeviceStatus.SendSuccess, "TextStatus"));
        Assert.Equal(Visibility.Collapsed, Part(DropDeviceStatus.SendSuccess, "WaitingOrSending"));
        Assert.Equal(Visibility.Collapsed, Part(DropDeviceStatus.SendSuccess, "Connected"));
    }

    [Fact]
    public void DeviceItem_BlueStatesAndCancelButton_FollowTheStatus()
    {
        var converter = new LanviRaDeviceItemVisibilityConverter();

        // NFCReceived shows the blue part, NFCReceiveFailed hides the white part, and Connected
        // shows it. The cancel button shows while Waiting and gives way to the finish button on
        // SendSuccess.
        Assert.Equal(Visibility.Visible, converter.Convert(DropDeviceStatus.NFCReceived, null!, "Blue", ""));
        Assert.Equal(Visibility.Collapsed, converter.Convert(DropDeviceStatus.NFCReceiveFailed, null!, "White", ""));
        Assert.Equal(Visibility.Visible, converter.Convert(DropDeviceStatus.Connected, null!, "White", ""));
        Assert.Equal(Visibility.Visible, converter.Convert(DropDeviceStatus.Waiting, null!, "CancelBtn", ""));
        Assert.Equal(Visibility.Collapsed, converter.Convert(DropDeviceStatus.SendSuccess, null!, "CancelBtn", ""));
        Assert.Equal(Visibility.Visible, converter.Convert(DropDeviceStatus.SendSuccess, null!, "FinishBtn", ""));
    }

    [Fact]
    public void ReceiveProgressAndPopWindow_PickTheirParts()
    {
        var icons = new LanviRaDeviceElementVisibilityByCurrStatusConverter();
        // During the transfer the big icon shows and the small one is hidden. On completion the
        // small icon shows.
        Assert.Equal(Visibility.Visible, icons.Convert(LanviRaReceiveProgressStatus.TRANSFERING, null!, "BigIcon", ""));
        Assert.Equal(Visibility.Collapsed, icons.Convert(LanviRaReceiveProgressStatus.TRANSFERING, null!, "SmallIcon", ""));
        Assert.Equal(Visibility.Visible, icons.Convert(LanviRaReceiveProgressStatus.COMPLETE, null!, "SmallIcon", ""));

        var window = new LanviRaPopWndPageVisibilityConverter();
        // Only the part named after the pop window type is visible, so Medium hides Short.
        Assert.Equal(Visibility.Visible, window.Convert(MiDropPopWndType.Medium, null!, "Medium", ""));
        Assert.Equal(Visibility.Collapsed, window.Convert(MiDropPopWndType.Medium, null!, "Short", ""));
    }
}
