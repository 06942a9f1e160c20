using PrivoLor.Helper;
using PrivoLor.Services.Interfaces;
using PeltaTor;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PrivoLor.Services.Instances
{
    /// <summary>
    /// Key for a pending thumbnail or gallery-cover request, so a small and a large thumbnail of
    /// the same file can wait at the same time without overwriting each other.
    /// </summary>
    public class FileThumbnailKey : IEquatable<FileThumbnailKey>
    {
        private readonly string file_id;
        private readonly bool large;

        public FileThumbnailKey(string file_id,bool large)
        { 
            this.file_id = file_id;
            this.large=large;
        }

        public bool Equals(FileThumbnailKey other)
        {
            // 检查是否为同一个引用
            if (ReferenceEquals(this, other)) return true;
            if (other is null) return false;

            // 比较所有字段
            return file_id == other.file_id &&
                   large == other.large;
        }

        // 重写 Equals(object)
        public override bool Equals(object obj)
        {
            return Equals(obj as FileThumbnailKey);
        }

        // 重写 GetHashCode
        public override int GetHashCode()
        {
           // Overflow is expected here; unchecked lets the multiply-add wrap instead of throwing
           // in a checked build.
           unchecked
            {
                    int hash = 17;
                    // A null id hashes as 0, matching Equals, where two null ids compare equal.
                    hash = hash * 23 + (file_id?.GetHashCode() ?? 0);
                    hash = hash * 23 + large.GetHashCode();
                    return hash;
            }
        }

          // 相等运算符
        public static bool operator ==(FileThumbnailKey left, FileThumbnailKey right)
        {
            // Null on the left is handled here because left.Equals would throw on a null
            // reference.
            if (ReferenceEquals(left, null)) return ReferenceEquals(right, null);
            return left.Equals(right);
        }

        // 不等运算符
        public static bool operator !=(FileThumbnailKey left, FileThumbnailKey right)
        {
            return !(left == right);
        }
    }

    /// <summary>
    /// Registers itself with the native wrapper as the UI callback target, so every On...Ready call
    /// arrives here on whatever thread the native side uses.
    /// </summary>
    public class PhotoGalleryProxyService : IPhotoGalleryProxyService,PhotoGalleryUIWrapper
    { 
        public PhotoGalleryProxyService()
        {
            PhotoGalleryProxyWrapper.GetInstance().AddPhotoGalleryUI(this);
        }

        public void OnThumbnailDataReady(string file_id, bool large,string buffer)
        {
            FileThumbnailKey key=new(file_id,large);
            // An answer with no pending request is dropped silently.
            if (fileThumbnailTcs_.TryGetValue(key, out var tcs))
            {
                try
                {
                    // TrySetResult returns false when the task already completed, so a second
                    // answer for the same key is only logged.
                    if (tcs.TrySetResult(buffer) == false)
                    { 
                        LogHelper.Debug("App", $"OnThumbnailDataReady maybe has set result.fileid={file_id} large={large}",nameof(OnThumbnailDataReady));
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.Error("App","OnThumbnailDataReady catch error:"+ ex.Message+" " + ex.StackTrace, nameof(OnThumbnailDataReady));
                }
            }
        }
        public void OnDataListReady(DataListTypeWrapper type,string json)
        {
            if (type == DataListTypeWrapper.WE_GF_ALL_LIST)
            {
                // SetResult throws if this list's task was already completed, for example by a
                // repeated callback before the awaiting method removed its entry.
                if (dataListTcs_.TryGetValue(DataListTypeWrapper.WE_GF_ALL_LIST, out var all_list_tcs))
                    all_list_tcs.SetResult(json);
            }
            else if (type == DataListTypeWrapper.WE_GF_RECYCLE_LIST)
            {
                if (dataListTcs_.TryGetValue(DataListTypeWrapper.WE_GF_RECYCLE_LIST, out var recycle_list_tcs))
                    recycle_list_tcs.SetResult(json);
            }
            else if (type == DataListTypeWrapper.WE_GF_TRANSFER_LIST)
            {
                if (dataListTcs_.TryGetValue(DataListTypeWrapper.WE_GF_TRANSFER_LIST, out var transfer_list_tcs))
                    transfer_list_tcs.SetResult(json);
            }
        }
        public void OnDecryptRecordKeyReady(long request_id,string json)
        { 
            if(recordKeyListTcs_.TryGetValue(request_id, out var record_key_list_tcs))
            {
                record_key_list_tcs.SetResult(json);
            }
        }
        public async Task<string> GetAllFileListAsync()
        {
            var ListType = DataListTypeWrapper.WE_GF_ALL_LIST;
            var tcs = new TaskCompletionSource<string>();
            // Only one request per list type is tracked; a second call before the first answer
            // replaces the first completion source, and the first caller's task then never
            // completes.
            dataListTcs_.AddOrUpdate(ListType, tcs);
            // The entry is stored before asking the native side, so an answer that arrives at once
            // still finds its waiter.
            PhotoGalleryProxyWrapper.GetInstance().GetAllFileList();
            
            var json = await tcs.Task;
            // Removal runs only after an answer; a request that never gets one stays in the map.
            dataListTcs_.Remove(ListType);
            return json;
        }

        public async Task<string> GetRecycleFileListAsync()
        {
            var ListType = DataListTypeWrapper.WE_GF_RECYCLE_LIST;
            var tcs = new TaskCompletionSource<string>();
            dataListTcs_.AddOrUpdate(ListType, tcs);
            PhotoGalleryProxyWrapper.GetInstance().GetRecycleFileList();
            
            var json = await tcs.Task;
            dataListTcs_.Remove(ListType);
            return json;
        }

        public async Task<string> GetTransferListAsync()
        {
            var ListType = DataListTypeWrapper.WE_GF_TRANSFER_LIST;
            var tcs = new TaskCompletionSource<string>();
            dataListTcs_.AddOrUpdate(ListType, tcs);
            PhotoGalleryProxyWrapper.GetInstance().GetTransferList();
            var json = await tcs.Task;
            dataListTcs_.Remove(ListType);
            return json;
        }
        public async Task<string> GetThumbnailDataAsync(string fileId,bool large)
        {
            var tcs = new TaskCompletionSource<string>();
            FileThumbnailKey fileKey=new(fileId,large);
            // Same file id and size share a key, so concurrent requests for one thumbnail leave
            // only the latest caller able to complete.
            fileThumbnailTcs_.AddOrUpdate(fileKey, tcs);
            PhotoGalleryProxyWrapper.GetInstance().GetThumbnailData(fileId,large);
            var thumbnail = await tcs.Task;
            fileThumbnailTcs_.Remove(fileKey);
            return thumbnail;
        }

        public async Task<string> GetGalleryCoverDataAsync(string groupId)
        {
            var tcs = new TaskCompletionSource<string>();
            // Covers share the thumbnail map keyed as a small thumbnail of the group id, so a
            // group id equal to a file id collides with that file's small thumbnail.
            FileThumbnailKey fileKey = new(groupId, false);
            fileThumbnailTcs_.AddOrUpdate(fileKey, tcs);
            PhotoGalleryProxyWrapper.GetInstance().GetGalleryCoverData(groupId);
            var thumbnail = await tcs.Task;
            fileThumbnailTcs_.Remove(fileKey);
            return thumbnail;
        }

        public async Task<string> DecryptRecordKeyAsync(long requestId,string param)
        { 
            var tcs=new TaskCompletionSource<string>();
            // The caller picks requestId; reusing one while a request is pending replaces the
            // earlier waiter.
            recordKeyListTcs_.AddOrUpdate(requestId, tcs);
            PhotoGalleryProxyWrapper.GetInstance().DecryptRecordKey(requestId,param);

            var record_key_list = await tcs.Task;
            recordKeyListTcs_.Remove(requestId);
            return record_key_list;
        }


        private ThreadSafeDictionary<DataListTypeWrapper, TaskCompletionSource<string>> dataListTcs_ = new ThreadSafeDictionary<DataListTypeWrapper, TaskCompletionSource<string>>();
        private ThreadSafeDictionary<FileThumbnailKey, TaskCompletionSource<string>> fileThumbnailTcs_ = new ThreadSafeDictionary<FileThumbnailKey, TaskCompletionSource<string>>();
        private ThreadSafeDictionary<long, TaskCompletionSource<string>> recordKeyListTcs_ = new ThreadSafeDictionary<long, TaskCompletionSource<string>>();
    }
}
