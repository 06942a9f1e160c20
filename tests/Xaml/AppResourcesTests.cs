using System.Xml.Linq;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;

namespace Tests.Xaml;

public class AppResourcesTests
{
    private static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

    /// <summary>
    /// Creates the converter that 005's App.xaml keeps under the key, as the XAML parser would:
    /// the element's "using:" namespace and name give the class.
    /// </summary>
    private static IValueConverter AppConverter(string key)
    {
        var app = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "../../../../ContinuityApp/src/App.xaml"));
        var element = app.Descendants().Single(e => (string?)e.Attribute(X + "Key") == key);
        var typeName = element.Name.NamespaceName.Replace("using:", "") + "." + element.Name.LocalName;
        var type = typeof(ContinuityAppControlCenter.Converters.BoolToVisibilityConverter).Assembly.GetType(typeName, throwOnError: true)!;
        return (IValueConverter)Activator.CreateInstance(type, nonPublic: true)!;
    }

    [Fact]
    public void TaskListDragHints_FromAppConverters_ShowOnlyTheOneForTheDragState()
    {
        // MiDropTaskListPage.xaml: DrapFileTip (drop files here) and DraggingFileTip (release to
        // send) both follow IsDraging, through these two keys.
        var idleTip = AppConverter("DropListDragAreaVisibilityConverter");
        var draggingTip = AppConverter("Bool2VisibleConverter");

        Assert.Equal(Visibility.Collapsed, idleTip.Convert(true, typeof(Visibility), null!, ""));
        Assert.Equal(Visibility.Visible, draggingTip.Convert(true, typeof(Visibility), null!, ""));
        Assert.Equal(Visibility.Visible, idleTip.Convert(false, typeof(Visibility), null!, ""));
        Assert.Equal(Visibility.Collapsed, draggingTip.Convert(false, typeof(Visibility), null!, ""));
    }
}
