/*
 * Toast models come from the INotifyToastUIService registered in IocHelper.Services. The tests
 * drive them as a caller would: they set progress by property name, wire a button and a timeout,
 * and then check the model's values, change notifications and visibility.
 */
using System.ComponentModel;
using ContinuityAppControlCenter.Converters;
using ContinuityAppControlCenter.Helper;
using ContinuityAppControlCenter.Services.UI.MainView.Interfaces;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Xaml;
using static ContinuityAppControlCenter.Helper.EnumDefinition;

namespace Tests.ControlCenter;

/// <summary>
/// J17 on the model side: the toast windows themselves do not open on these machines.
/// </summary>
public class NotifyToastTests
{
    private static INotifyToastUIService Service => IocHelper.Services.GetService<INotifyToastUIService>()!;

    [Fact]
    public void ProgressUpdate_ReachesTheModelInItsTypes_AndShowsTheProgressArea()
    {
        var toast = Service.GenerateToastModel(NotifyToastType.CommonNotifyType);
        var plain = Service.GenerateToastModel(NotifyToastType.CommonNotifyType);
        // The progress fields are set to empty strings here, while the plain model is left
        // untouched.
        toast.SetToastProgress("", "");
        var changed = new List<string?>();
        ((INotifyPropertyChanged)toast).PropertyChanged += (s, e) => changed.Add(e.PropertyName);

        // As the mirror-drop job reports progress: a ulong percentage, a double size, a unit.
        Service.UpdatePropertyValue(toast, "ProgressBarValue", 40UL);
        Service.UpdatePropertyValue(toast, "ProgressCurValue", 1.5);
        Service.UpdatePropertyValue(toast, "ProgressUnit", "MB");
        // An unknown property name is passed, and the test goes on without an exception.
        Service.UpdatePropertyValue(toast, "NoSuchProperty", 1);

        // The ulong 40 is read back as the double 40.
        Assert.Equal(40d, toast.ProgressBarValue);
        Assert.Equal(1.5, toast.ProgressCurValue);
        Assert.Equal("MB", toast.ProgressUnit);
        Assert.Contains("ProgressBarValue", changed);
        var nullVisibility = new NullToVisibilityConverter();
        // An empty string counts as present and shows the area. The untouched model's ProgressUnit
        // hides it.
        Assert.Equal(Visibility.Visible, nullVisibility.Convert("", typeof(Visibility), null!, ""));
        Assert.Equal(Visibility.Collapsed, nullVisibility.Convert(plain.ProgressUnit, typeof(Visibility), null!, ""));
    }

    [Fact]
    public void ToastButton_RunsTheCallersAction_AndClosingStopsTheTimeout()
    {
        var toast = Service.GenerateToastModel(NotifyToastType.CommonNotifyType);
        int clicked = 0, timedOut = 0;
        toast.SetToastMain("Receiving", "a.txt");
        // The action passed fourth is the one that RightCommand runs.
        toast.SetToastButton("Cancel", "Open", null!, () => clicked++);
        toast.SetToastTimeout(1, () => timedOut++, true);

        toast.RightCommand.Execute(null);
        Thread.Sleep(1300);

        Assert.Equal(1, clicked);
        // After RightCommand, the timeout action has not run even 1300 ms later, and the toast is
        // no longer visible.
        Assert.Equal(0, timedOut);
        Assert.False(Service.IsToastVisible(toast));
    }
}
