/*
 * Registers with the hardware radio wrapper through AddUI and receives its radio callbacks; the
 * only one that acts is a failed repair, which logs the radio type.
 */
using ContinuityAppControlCenter.EventMessage;
using ContinuityAppControlCenter.Helper;
using ContinuityAppControlCenter.Services.UI.MainView.Interfaces;
using CommunityToolkit.Mvvm.Messaging;
using SolleRa.CommonSpace;
using System.Reflection;

namespace ContinuityAppControlCenter.Services.UI.MainView.Instances;

public class HwRadioUIService : IHwRadioUIService
{
    public void Init()
    {
        // AddUI hands this instance to the wrapper's singleton, which is how the callbacks below
        // reach it.
        HwRadioWrapper.GetInstance().AddUI(this);
    }

    public void OnHWRadioStateChange(HWRadioTypeWrapper type, bool state)
    {
    }

    public void OnRepairHWRadioFailed(HWRadioTypeWrapper type)
    {
        ContinuityAppSharedLib.LogHelper.Debug(GetType().Name, $"-->{MethodBase.GetCurrentMethod().Name}, type: {type}");
    }
}
