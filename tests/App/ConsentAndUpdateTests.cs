using ContinuityApp.Converters;
using ContinuityApp.Enums;
using ContinuityApp.Services.Instances;
using ContinuityApp.ViewModels;
using Microsoft.UI.Xaml;
using PrivacyClrWrapper;
using Tests.SolleRaWrappers;

namespace Tests.App;

/// <summary>
/// The rules the privacy consent and the update rest on: the consent kept by 006 for the statement's version and its
/// withdrawal, and an update offered as forced or optional, as the OTA dialog shows it.
/// </summary>
[Collection("SolleRa native")]
public class ConsentAndUpdateTests
{
    // GlobalHelper.ContinuityAppId and PrivacyVersion, which PrivacyService passes (GlobalHelper itself needs WinRT).
    private const int AppId = 37;
    private const string Version = "v20250819";

    [Fact]
    public void Consent_IsStoredForTheStatementVersion_AndWithdrawalResetsIt()
    {
        using var world = new NativeWorld(consent: false);
        var privacy = PrivacyController.GetInstance();
        Assert.False(privacy.IsAuthorized(AppId, Version));

        Assert.True(privacy.SetAuthorization(AppId, Version, true));
        Assert.True(privacy.IsAuthorized(AppId, Version));
        Assert.False(privacy.IsAuthorized(AppId, "v20990101"));

        Assert.True(privacy.SetAuthorization(AppId, Version, false));
        Assert.False(privacy.IsAuthorized(AppId, Version));
    }

    [Fact]
    public void AnOfferedUpdate_IsForcedOnlyWhenItMayNotBeSkipped_AndOnlyThenHasNoCancel()
    {
        using var world = new NativeWorld();
        string feed = Path.Combine(world.Home, "update-feed.json");
        var ota = OTAService.GetInstance();

        File.WriteAllText(feed, """{"version":"999.0","change_logs":"fixes","can_skip":true}""");
        ota.CheckUpdate();
        Assert.True(ota.IsHasUpdata);
        Assert.False(ota.IsEnforceUpdate);

        // The settings page's own check, as the page asks for it.
        File.WriteAllText(feed, """{"version":"999.1","change_logs":"fixes","can_skip":false}""");
        StartAndBridgeTests.Send(new WebViewService(), """{"mode":0,"data":{"id":71,"persistent":false,"request":{"method":"check_update_state","params":{}}}}""");
        Assert.True(ota.IsEnforceUpdate);

        var o2v = new OTAStateToVisibilityConverter();
        Assert.Equal(Visibility.Visible, o2v.Convert(OTAState.kUpdate, typeof(Visibility), "OTACancelUpdateButton", ""));
        Assert.Equal(Visibility.Collapsed, o2v.Convert(OTAState.kEnforceUpdate, typeof(Visibility), "OTACancelUpdateButton", ""));
        Assert.Equal(Visibility.Visible, o2v.Convert(OTAState.kEnforceUpdate, typeof(Visibility), "OTAUpdateButton", ""));
        Assert.Equal(Visibility.Collapsed, o2v.Convert(OTAState.kPrompt, typeof(Visibility), "UpdateContentGrid", ""));
        Assert.Equal(Visibility.Visible, o2v.Convert(OTAState.kPrompt, typeof(Visibility), "OTAPromptConfirmButton", ""));
    }

    [Fact]
    public void AFailedForcedUpdate_StaysOffered()
    {
        using var world = new NativeWorld();
        File.WriteAllText(Path.Combine(world.Home, "update-feed.json"), """{"version":"999.2","can_skip":false,"package":"missing.msi"}""");
        var ota = OTAService.GetInstance();
        ota.ManualCheckUpdate();
        Assert.True(ota.IsHasUpdata && ota.IsEnforceUpdate);

        // The dialog's update button after the settings page's check; the dialog it hides at the end needs WinRT.
        OTAViewModel.GetInstance()._isManualUpdate = true;
        Assert.Throws<TypeInitializationException>(() => OTAViewModel.GetInstance().OTAUpdateButtonCommand.Execute(null));

        NativeWorld.WaitUntil(() => ota.IsHasUpdata);
    }
}
