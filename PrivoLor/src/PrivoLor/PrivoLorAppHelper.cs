/*
 * Runs the wrapper's native initialization at most once, guarded by a static flag, and forwards
 * teardown and cache clearing to the wrapper.
 */
using PeltaTor;

namespace PrivoLor;

public class PrivoLorAppHelper
{
    private static bool _hasInit = false;

    public static void InitPrivoLor()
    {
        if (!_hasInit)
        {
            _hasInit = true;
            PrivoLorAppWrapper.InitPrivoLor(GlobalHelper.CommandLineStr);
        }
    }

    public static void UnInitPrivoLor()
    {
        if (_hasInit)
        {
            PrivoLorAppWrapper.UnInitPrivoLor();
        }
    }
    
    public static void ClearMiCache()
    {
        PrivoLorAppWrapper.ClearMiCache();
    }
}
