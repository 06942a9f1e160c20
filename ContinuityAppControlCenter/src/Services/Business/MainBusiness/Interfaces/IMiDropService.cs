/*
 * Declares the service that switches the MiDrop feature on or off, updates its status and opens
 * its share window.
 */
using static ContinuityAppControlCenter.Helper.EnumDefinition;
using System.Windows.Input;

namespace ContinuityAppControlCenter.Services.Business.MainBusiness.Interfaces
{
    /// <summary>
    /// lastmidropstatus defaults to 0, and the window command has no setter.
    /// </summary>
    public interface IMiDropService
    {
        //设置MiDrop开关
        public void OpenMiDrop(bool open, Source source, int lastmidropstatus = 0);
        //更新MiDrop开关状态
        public void UpdateMiDropStatus(bool open);
        // 打开指定分享窗口命令
        ICommand OpenMiDropWindowCommand { get; }
        // 设置分享窗口的所有者
        public void SetStartWindowHWndIntPtr(Microsoft.UI.Xaml.Window window);
    }
}
