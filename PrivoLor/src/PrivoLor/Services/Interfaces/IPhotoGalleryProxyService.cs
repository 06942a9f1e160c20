using System.Threading.Tasks;

namespace PrivoLor.Services.Interfaces;

/// <summary>
/// All methods return results as strings, including the image data.
/// </summary>
internal interface IPhotoGalleryProxyService
{
    /// <summary>
    /// 获取所有文件列表的序列化字符串
    /// </summary>
    Task<string> GetAllFileListAsync();

    /// <summary>
    /// 获取回收站文件列表的序列化字符串
    /// </summary>
    Task<string> GetRecycleFileListAsync();

    /// <summary>
    /// 获取传输列表的序列化字符串
    /// </summary>
    Task<string> GetTransferListAsync();

    /// <summary>
    /// 获取图片的字节数组
    /// </summary>
    /// <param name="fileId">图片文件ID</param>
    /// <param name="large">是否获取大图</param>
    Task<string> GetThumbnailDataAsync(string fileId, bool large);

    /// <summary>
    /// 获取相册封面的字节数组
    /// </summary>
    /// <param name="groupId">相册ID</param>
    Task<string> GetGalleryCoverDataAsync(string groupId);

    /// <summary>
    /// 解密记录密钥
    /// </summary>
    /// <param name="requestId">请求ID</param>
    /// <param name="param">解密参数</param>
    Task<string> DecryptRecordKeyAsync(long requestId, string param);
}
