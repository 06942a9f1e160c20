using ContinuityAppControlCenter.Models;

namespace ContinuityAppControlCenter.Services.UI.MainView.Interfaces
{
    /// <summary>
    /// Internal UI service adding login state and account information to Init and
    /// SolleRa.BrivaTroUICLRWrapper.
    /// </summary>
    internal interface IBrivaTroService: IBaseUIService, SolleRa.BrivaTroUICLRWrapper
    {
        //判断是否已经登录
        public bool IsLogin { get; }
        //账户信息
        public AccountModel AccoutInfo { get; }
    }
}
