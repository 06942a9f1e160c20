/*
 * Parse runs a command line through the MainHelper singleton and reads back its Args, so a result
 * reflects whatever the last parse left there. Send deserializes the page's JSON into a JsQuery
 * with case-insensitive names and hands it to HandleJsQuery. HandleJsResponse returns true only
 * when a waiting query takes the response for that method.
 */
using System.Text.Json;
using ContinuityApp.Helper;
using ContinuityApp.Services.Instances;
using ContinuityAppSharedLib.WebView;

namespace Tests.App;

/// <summary>The command line the start hands to MainHelper, and the JS bridge's request/response/callback rules.</summary>
public class StartAndBridgeTests
{
    private static CommandArgs Parse(params string[] args)
    {
        // A program path goes first, as it does in the argument array the start receives.
        MainHelper.GetInstance().ProcessCommandLine(args.Prepend(@"C:\Program Files\ContinuityApp\ContinuityApp.exe").ToArray());
        return MainHelper.GetInstance().Args;
    }

    /// <summary>What the page posts, read as WebViewService reads a web message.</summary>
    internal static void Send(WebViewService service, string json) =>
        service.HandleJsQuery(JsonSerializer.Deserialize<JsQuery>(json, new JsonSerializerOptions { PropertyNameCaseInsensitive = true }));

    [Fact]
    public void EachOption_SetsWhatItsHandlerReads()
    {
        // --contextmenu_dropfile and --AutoRun each take a value, here 1. --pin_app_info takes the
        // next word, and -i 5 becomes PageIntent 5.
        var args = Parse("--contextmenu_dropfile", "1", "--AutoRun", "1", "--scan_driver", "--open_controlcenter", "--reserve_ChargingProtectOff",
            "--reset_function_key", "--resume_default_function_key", "--pin_app_info", "notes|1", "-i", "5");

        Assert.True(args.IsFromDropMenu && args.IsAutoRun && args.IsScanDriver && args.IsOpenControlCenter);
        Assert.True(args.IsReserveChargingProtectOff && args.IsResetFunctionKey && args.IsResumeDefaultFunctionKey);
        Assert.Equal(("notes|1", 5), (args.PinAppInfo, args.PageIntent));
    }

    [Fact]
    public void AnUnknownOption_VoidsTheLine_AutoRunWithoutAValueIsNoAutoRun_AndALineWithoutLongOptionsIsIgnored()
    {
        // The earlier valid options are lost too: one unknown option yields a default CommandArgs.
        Assert.Equal(new CommandArgs(), Parse("--AutoRun", "1", "--scan_driver", "--no_such_option"));

        var bare = Parse("--AutoRun");
        // --AutoRun with no value leaves IsAutoRun false and PageIntent 0.
        Assert.False(bare.IsAutoRun);
        Assert.Equal(0, bare.PageIntent);

        Parse("--scan_driver");
        // A line with only -i 3 is ignored, so the Args from the previous --scan_driver line
        // remain.
        Assert.True(Parse("-i", "3").IsScanDriver);
    }

    [Fact]
    public void AQueryNoHandlerOwns_WaitsForItsMethodsResponse_OnceUnlessPersistent_UntilCancelled()
    {
        var service = new WebViewService();
        Send(service, """{"mode":0,"data":{"id":7,"persistent":false,"request":{"method":"set_charging_protect","params":{"mode":0}}}}""");
        Send(service, """{"mode":0,"data":{"id":8,"persistent":true,"request":{"method":"register_intent","params":{}}}}""");

        // Query 7 is not persistent, so it takes the first response and then stops waiting; the
        // second response is refused.
        Assert.True(service.HandleJsResponse("set_charging_protect", """{"code":0}""", -1, 0));
        Assert.False(service.HandleJsResponse("set_charging_protect", """{"code":0}""", -1, 0));
        // Persistent query 8 takes every response until a mode 1 message with its id cancels it.
        Assert.True(service.HandleJsResponse("register_intent", """{"code":0}""", -1, 0));
        Assert.True(service.HandleJsResponse("register_intent", """{"code":0}""", -1, 0));

        Send(service, """{"mode":1,"data":{"id":8}}""");
        Assert.False(service.HandleJsResponse("register_intent", """{"code":0}""", -1, 0));
    }

    [Fact]
    public void AQueryTheWindowOrAHandlerOwns_IsNotLeftWaiting_AndOneWithoutPersistentIsDropped()
    {
        var service = new WebViewService();
        Send(service, """{"mode":0,"data":{"id":3,"persistent":true,"request":{"method":"register_window_active_change","params":{}}}}""");
        Send(service, """{"mode":0,"data":{"id":4,"persistent":true,"request":{"method":"register_network_change","params":{}}}}""");
        Send(service, """{"mode":0,"data":{"id":5,"request":{"method":"set_charging_protect","params":{}}}}""");

        // These methods are answered by the window or by a handler, so no query waits for them.
        // Query 5 has no persistent field and is dropped, so its method's response is refused as
        // well.
        Assert.False(service.HandleJsResponse("register_window_active_change", "{}", -1, 0));
        Assert.False(service.HandleJsResponse("register_network_change", "{}", -1, 0));
        Assert.False(service.HandleJsResponse("set_charging_protect", "{}", -1, 0));
    }
}
