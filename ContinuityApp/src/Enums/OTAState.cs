namespace ContinuityApp.Enums
{
    /// <summary>
    /// What the OTA dialog shows: an update the user may skip, an update that must be installed, or the prompt that
    /// this is already the latest version.
    /// </summary>
    public enum OTAState
    {
        kUpdate,
        kEnforceUpdate,
        kPrompt,
    }
}
