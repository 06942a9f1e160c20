// Stands in for the native continuity library: the opaque native interface types that the 004 wrappers keep
// pointers to. The pointers are never dereferenced on the managed side; the engines beside this file do the work.
namespace smart_share
{
    public struct IHWRadioBusiness { }
    public struct IHWRadioUI { }
    public struct IServiceCheckerBusiness { }
    public struct IServiceCheckerUI { }
    public struct ITrayControlBusiness { }
    public struct ITrayControlUI { }
    public struct IRecentAppsBusiness { }
    public struct IRecentAppsUI { }
    public struct IUpdateBusiness { }
    public struct IUpdateUI { }
}

namespace lanvira
{
    public struct ILanviRaBusiness { }
    public struct ILanviRaUI { }
}

namespace lyra_cast
{
    public struct IMirrorFileDropBusiness { }
    public struct IMirrorFileDropUI { }
}

namespace event_track
{
    public struct IOneTrackBussiness { }
}
