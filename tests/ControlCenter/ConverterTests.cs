/*
 * Checks which task statuses, under which converter parameter, make the LanviRa task list's
 * progress area Visible or Collapsed.
 */
using ContinuityAppControlCenter.Converters.LanviRaConverter;
using ContinuityAppControlCenter.Helper;
using Microsoft.UI.Xaml;

namespace Tests.ControlCenter;

public class ConverterTests
{
    [Fact]
    public void TaskListProcessArea_ShowsWhileTransferring_AndTaskFailCoversBusyDevice()
    {
        var converter = new LanviRaTaskListProcessVisibilityConverter();

        Assert.Equal(Visibility.Visible, converter.Convert(EnumDefinition.TaskStatus.FileSending, null, null, ""));
        Assert.Equal(Visibility.Collapsed, converter.Convert(EnumDefinition.TaskStatus.Done, null, null, ""));
        // Under TaskFail a busy device is shown. Under Done a failed task is still shown, but a
        // null status is collapsed.
        Assert.Equal(Visibility.Visible, converter.Convert(EnumDefinition.TaskStatus.ConnectDeviceBusy, null, "TaskFail", ""));
        Assert.Equal(Visibility.Visible, converter.Convert(EnumDefinition.TaskStatus.Failed, null, "Done", ""));
        Assert.Equal(Visibility.Collapsed, converter.Convert(null, null, "Done", ""));
    }
}
