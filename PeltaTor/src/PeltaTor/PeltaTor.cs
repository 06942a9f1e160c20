/*
 * Declares interfaces, with no implementation, through which callers set web view cookies, switch
 * pages, post messages to JavaScript and receive gallery notifications; MarshalAs U1 marshals
 * their bool values as one byte.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace PeltaTor
{
    /// <summary>
    /// Tells OnDataListReady which list its string describes; the values are implicit integers from
    /// zero in declaration order.
    /// </summary>
    public enum DataListTypeWrapper
    {
        WE_GF_ALL_LIST,
        WE_GF_RECYCLE_LIST,
        WE_GF_TRANSFER_LIST,
    };

    public interface PrivoLorWebUIWrapper
    {
        /// <summary>
        /// 设置IPrivoLorWebUI中的WebView2的Cookie
        /// </summary>
        /// <param name="domain">要设置Cookie的域名</param>
        /// <param name="cookies">Cookie列表</param>
        [return: MarshalAs(UnmanagedType.U1)]
        bool SetWebViewCookies(string domain, Dictionary<string, string> cookies);

        /// <summary>
        /// 切换到页面验证
        /// </summary>
        void SwitchToValidatePage();

        /// <summary>
        /// 切换到主页面
        /// </summary>
        void SwitchToMainPage();
    };

    public interface NativeToJsWrapper
    {
        void PostMessageToJS(string method, string response);
    }

    /// <summary>
    /// Each callback hands back results as strings, keyed by file_id or request_id so receivers can
    /// match them to what was asked.
    /// </summary>
    public interface PhotoGalleryUIWrapper
    {
        /// <summary>
        /// 缩略图路径准备完成
        /// </summary>
        void OnThumbnailDataReady(string file_id, [MarshalAs(UnmanagedType.U1)] bool large, string buffer);

        /// <summary>
        /// 数据列表更新完成
        /// </summary>
        void OnDataListReady(DataListTypeWrapper type, string json);

        /// <summary>
        /// 解密完成
        /// </summary>
        void OnDecryptRecordKeyReady(long request_id, string json);
    };
}
