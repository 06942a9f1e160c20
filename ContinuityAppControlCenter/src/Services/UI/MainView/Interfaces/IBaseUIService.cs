/*
 * Base contract for UI services: a single parameterless Init method.
 */
namespace ContinuityAppControlCenter.Services.UI.MainView.Interfaces
{
    public interface IBaseUIService
    {
        public void Init(); //初始化
    }
}
