/*
 * Relays photo-gallery requests from the UI to the shared PhotoGalleryBusiness and sends its
 * answers back to every registered PhotoGalleryUIWrapper. Requests return nothing; the answers
 * arrive later through the three events the constructor subscribes to, so only listeners added
 * before an event fires receive it.
 */
using System;
using System.Collections.Generic;

using privolor;

namespace PeltaTor {
  public class PhotoGalleryProxyWrapper {
    /// <summary>
    /// Set once by GetInstance, but the constructor is public, so another instance gets its own
    /// listener list and its own subscriptions to the same business events.
    /// </summary>
    private static PhotoGalleryProxyWrapper instance_ = null;
    private List<PhotoGalleryUIWrapper> photo_gallery_ui_;
    private PhotoGalleryBusiness photo_gallery_business_;

    /// <summary>
    /// Lazily creates the shared instance without locking.
    /// </summary>
    public static PhotoGalleryProxyWrapper GetInstance() {
      if (instance_ == null) {
        instance_ = new PhotoGalleryProxyWrapper();
      }
      return instance_;
    }

    /// <summary>
    /// Creates the listener list; every request below is answered through the listeners.
    /// </summary>
    public PhotoGalleryProxyWrapper() {
      photo_gallery_ui_ = new List<PhotoGalleryUIWrapper>();
      photo_gallery_business_ = PhotoGalleryBusiness.Instance;
      // The business reports the list type as an int, and it is cast back to the same enum the
      // Get*List methods cast from, so a WE_GF_RECYCLE_LIST request is answered as
      // WE_GF_RECYCLE_LIST.
      photo_gallery_business_.DataListReady += (type, json) => Notify(ui => ui.OnDataListReady((DataListTypeWrapper)type, json));
      photo_gallery_business_.ThumbnailDataReady += (file_id, large, buffer) => Notify(ui => ui.OnThumbnailDataReady(file_id, large, buffer));
      photo_gallery_business_.DecryptRecordKeyReady += (request_id, json) => Notify(ui => ui.OnDecryptRecordKeyReady(request_id, json));
    }

    private void Notify(Action<PhotoGalleryUIWrapper> call) {
      // Iterating a copy lets a listener call AddPhotoGalleryUI during a callback without breaking
      // the loop; a listener added that way is first called on the next event.
      foreach (PhotoGalleryUIWrapper ui in photo_gallery_ui_.ToArray()) {
        call(ui);
      }
    }

    public void AddPhotoGalleryUI(PhotoGalleryUIWrapper ui) {
      // Listeners are never removed, and one added twice gets every callback twice.
      photo_gallery_ui_.Add(ui);
      GC.KeepAlive(this);
    }

    public void GetAllFileList() {
      photo_gallery_business_.GetDataList((int)DataListTypeWrapper.WE_GF_ALL_LIST);
    }

    public void GetRecycleFileList() {
      photo_gallery_business_.GetDataList((int)DataListTypeWrapper.WE_GF_RECYCLE_LIST);
    }

    public void GetTransferList() {
      photo_gallery_business_.GetDataList((int)DataListTypeWrapper.WE_GF_TRANSFER_LIST);
    }

    //answered through OnThumbnailDataReady(file_id, large, buffer)
    public void GetThumbnailData(string file_id, bool large) {
      photo_gallery_business_.GetThumbnailData(file_id, large);
    }

    //answered through OnThumbnailDataReady(group_id, false, buffer)
    public void GetGalleryCoverData(string group_id) {
      photo_gallery_business_.GetGalleryCoverData(group_id);
    }

    public void DecryptRecordKey(long request_id, string param) {
      // The result reaches listeners through OnDecryptRecordKeyReady together with the request id
      // the business reports, which lets them match answers to requests.
      photo_gallery_business_.DecryptRecordKey(request_id, param);
    }
  }
}
