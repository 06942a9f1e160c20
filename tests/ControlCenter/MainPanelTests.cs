/*
 * Runs the main view model's settings command and captures each CommonBusinessMessage sent on the
 * default WeakReferenceMessenger under the MessageToke token.
 */
using CommunityToolkit.Mvvm.Messaging;
using ContinuityAppControlCenter.EventMessage;
using ContinuityAppControlCenter.ViewModels;

namespace Tests.ControlCenter;

/// <summary>
/// J18: the main panel's view model (its window does not open on these machines).
/// </summary>
public class MainPanelTests
{
    [Fact]
    public void SettingsButton_AsksTheHostForItsSettingsPage()
    {
        var received = new List<CommonBusinessMessage>();
        var recipient = new object();
        // A throwaway object is the recipient. It is unregistered in finally so that the handler
        // does not stay on the shared default messenger for later tests.
        WeakReferenceMessenger.Default.Register<object, CommonBusinessMessage, string>(recipient, CommonBusinessMessage.MessageToke, (r, m) => received.Add(m));
        try
        {
            new MainViewModel().SettingCommand.Execute(null);
        }
        finally
        {
            WeakReferenceMessenger.Default.UnregisterAll(recipient);
        }

        Assert.Contains(received, m => m.CurBusinessType == CommonBusinessMessage.BusinessType.OpenClientSettingPage);
    }
}
