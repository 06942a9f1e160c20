/*
 * Turns the callback-based requests of the PhotoGalleryProxyWrapper singleton into awaitable
 * tasks. Each async getter stores a TaskCompletionSource in one of three maps and then sends the
 * request. The three maps are keyed by list type, by file id plus size flag, or by request id. The
 * service registers itself with the wrapper in its constructor, and the matching On...Ready
 * callback then finds the source and completes it with the returned string. A task stays pending
 * until its callback comes.
 */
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
    /// Key for thumbnail waiters with value equality, so two separately built keys with the same
    /// file id and size flag land on the same map entry.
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
           // Lets the multiply-and-add wrap on overflow instead of throwing, even in a checked
           // build.
           unchecked
            {
                    // With file_id null and large true: (17*23 + 0)*23 + 1 = 8994, since true
                    // hashes to 1 and false to 0.
                    int hash = 17;
                    hash = hash * 23 + (file_id?.GetHashCode() ?? 0);
                    hash = hash * 23 + large.GetHashCode();
                    return hash;
            }
        }

          // 相等运算符
        public static bool operator ==(FileThumbnailKey left, FileThumbnailKey right)
        {
            // Handles a null left side without calling Equals on null: two nulls are equal, null
            // and a key are not.
            if (ReferenceEquals(left, null)) return ReferenceEquals(right, null);
            return left.Equals(right);
        }

        // 不等运算符
        public static bool operator !=(FileThumbnailKey left, FileThumbnailKey right)
        {
            return !(left == right);
        }
    }

    public class PhotoGalleryProxyService : IPhotoGalleryProxyService,PhotoGalleryUIWrapper
    { 
        /// <summary>
        /// Each constructed instance adds itself to the wrapper, which is how the On...Ready
        /// callbacks reach it.
        /// </summary>
        public PhotoGalleryProxyService()
        {
            PhotoGalleryProxyWrapper.GetInstance().AddPhotoGalleryUI(this);
        }

        public void OnThumbnailDataReady(string file_id, bool large,string buffer)
        {
            FileThumbnailKey key=new(file_id,large);
            // The answer takes the key's waiter out, which every request of the key made before it
            // shares. An answer with no pending request is dropped silently.
            if (fileThumbnailTcs_.TryRemove(key, out var tcs))
            {
                try
                {
                    // False means the source was already completed, so this is only logged.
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
            // A list type other than these three is ignored.
            if (type == DataListTypeWrapper.WE_GF_ALL_LIST)
            {
                // The answer takes the list's waiter out, so no waiter is completed twice.
                if (dataListTcs_.TryRemove(DataListTypeWrapper.WE_GF_ALL_LIST, out var all_list_tcs))
                    all_list_tcs.SetResult(json);
            }
            else if (type == DataListTypeWrapper.WE_GF_RECYCLE_LIST)
            {
                if (dataListTcs_.TryRemove(DataListTypeWrapper.WE_GF_RECYCLE_LIST, out var recycle_list_tcs))
                    recycle_list_tcs.SetResult(json);
            }
            else if (type == DataListTypeWrapper.WE_GF_TRANSFER_LIST)
            {
                if (dataListTcs_.TryRemove(DataListTypeWrapper.WE_GF_TRANSFER_LIST, out var transfer_list_tcs))
                    transfer_list_tcs.SetResult(json);
            }
        }
        public void OnDecryptRecordKeyReady(long request_id,string json)
        { 
            // The entry is not removed here; DecryptRecordKeyAsync removes it after its await.
            if(recordKeyListTcs_.TryGetValue(request_id, out var record_key_list_tcs))
            {
                record_key_list_tcs.TrySetResult(json);
            }
        }
        public async Task<string> GetAllFileListAsync()
        {
            // Requests of one list made before its answer share one waiter, which the answer completes.
            var tcs = dataListTcs_.GetOrAdd(DataListTypeWrapper.WE_GF_ALL_LIST, _ => new TaskCompletionSource<string>());
            // The waiter is stored before the request goes out, so an answer that comes back at
            // once still finds it.
            PhotoGalleryProxyWrapper.GetInstance().GetAllFileList();
            
            return await tcs.Task;
        }

        public async Task<string> GetRecycleFileListAsync()
        {
            var tcs = dataListTcs_.GetOrAdd(DataListTypeWrapper.WE_GF_RECYCLE_LIST, _ => new TaskCompletionSource<string>());
            PhotoGalleryProxyWrapper.GetInstance().GetRecycleFileList();
            
            return await tcs.Task;
        }

        public async Task<string> GetTransferListAsync()
        {
            var tcs = dataListTcs_.GetOrAdd(DataListTypeWrapper.WE_GF_TRANSFER_LIST, _ => new TaskCompletionSource<string>());
            PhotoGalleryProxyWrapper.GetInstance().GetTransferList();
            return await tcs.Task;
        }
        public async Task<string> GetThumbnailDataAsync(string fileId,bool large)
        {
            FileThumbnailKey fileKey=new(fileId,large);
            // Same file id and size share a key, so concurrent requests for one thumbnail share
            // one waiter, which the first answer completes.
            var tcs = fileThumbnailTcs_.GetOrAdd(fileKey, _ => new TaskCompletionSource<string>());
            PhotoGalleryProxyWrapper.GetInstance().GetThumbnailData(fileId,large);
            return await tcs.Task;
        }

        /// <summary>
        /// Covers share the thumbnail map, keyed by the group id with large false. Only
        /// OnThumbnailDataReady takes entries out of that map, so a callback with that id and false
        /// completes this task.
        /// </summary>
        public async Task<string> GetGalleryCoverDataAsync(string groupId)
        {
            FileThumbnailKey fileKey = new(groupId, false);
            var tcs = fileThumbnailTcs_.GetOrAdd(fileKey, _ => new TaskCompletionSource<string>());
            PhotoGalleryProxyWrapper.GetInstance().GetGalleryCoverData(groupId);
            return await tcs.Task;
        }

        public async Task<string> DecryptRecordKeyAsync(long requestId,string param)
        { 
            // Each call gets its own waiter rather than sharing one. AddOrUpdate replaces any
            // waiter already stored under the same id.
            var tcs=new TaskCompletionSource<string>();
            recordKeyListTcs_.AddOrUpdate(requestId, tcs);
            PhotoGalleryProxyWrapper.GetInstance().DecryptRecordKey(requestId,param);

            var record_key_list = await tcs.Task;
            // Removal after the answer keeps finished requests from staying in the map.
            recordKeyListTcs_.Remove(requestId);
            return record_key_list;
        }


        /// <summary>
        /// One waiter per list type, completed and removed by OnDataListReady.
        /// </summary>
        private ConcurrentDictionary<DataListTypeWrapper, TaskCompletionSource<string>> dataListTcs_ = new ConcurrentDictionary<DataListTypeWrapper, TaskCompletionSource<string>>();
        /// <summary>
        /// Waiters for thumbnails and gallery covers, completed and removed by
        /// OnThumbnailDataReady.
        /// </summary>
        private ConcurrentDictionary<FileThumbnailKey, TaskCompletionSource<string>> fileThumbnailTcs_ = new ConcurrentDictionary<FileThumbnailKey, TaskCompletionSource<string>>();
        /// <summary>
        /// Waiters keyed by the caller's request id. Completing and removing them are separate
        /// steps done in different methods.
        /// </summary>
        private ThreadSafeDictionary<long, TaskCompletionSource<string>> recordKeyListTcs_ = new ThreadSafeDictionary<long, TaskCompletionSource<string>>();
    }
}
