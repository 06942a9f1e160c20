namespace ContinuityApp.Services.Interfaces
{
    /// <summary>
    /// The tray icon's service: Init registers it for the native tray's clicks.
    /// </summary>
    public interface ITrayService
    {
        void Init();
    }
}
