/*
 * Contract for a service whose only member shows the main page.
 */
namespace ContinuityAppControlCenter.Services.UI.MainView.Interfaces
{
    public interface IMainControlService
    {
        //显示主界面
        public void ShowMainPage();
    }
}
