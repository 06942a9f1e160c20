namespace ContinuityApp.Services.UtilService
{
    /// <summary>
    /// The kinds of WM_COPYDATA message the running continuity runtime's window ("ZalneRen") takes from a second
    /// launch: the files chosen in Explorer's send menu, or a pinned app to run.
    /// </summary>
    public static class TcpReceiveMessageTyps
    {
        public const int kMessageTypes_DropFiles = 1;
        public const int kMessageTypes_PinApp = 2;
    }
}
