/*
 * Maps file names and extensions to icon asset URIs, Chinese category labels and media types for
 * the file-drop transfer UI. Extension matching works on lower-cased text after the last dot, with
 * no leading dot, and GetDropFileFromatFromFile lower-cases names before it looks them up.
 * GetFilesType and GetSendDropFileImageFromExtName both classify every file of a TaskInfoWrapper
 * through GetFileTypeFromExtendName and then collapse the mix into one label or one icon.
 * GetMediaType is separate: it uses dotted extensions and decodes JPEG files with ImageMagick to
 * read their EXIF tags.
 */
using ImageMagick;
using SolleRa;
using ContinuityAppSharedLib;
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;

namespace ContinuityAppControlCenter.Helper
{
    public class FileSuffixHelper
    {

        /// <summary>
        /// Formats "current / total" with both sides in the unit chosen by the size of the total.
        /// For example, 512000 of 2097152 bytes falls in the MB range: 0.488… is rounded to "0.5"
        /// and 2.0 prints as "2", giving "0.5MB / 2MB".
        /// </summary>
        public string BuildProgressSize(ulong currentsize, ulong totalsize)
        {
            // A zero on either side gives an empty string, so a transfer that has not started yet
            // shows no text at all.
            if (totalsize == 0 || currentsize == 0)
            {
                return string.Empty;
            }

            if (totalsize < 1024)
            {
                return currentsize.ToString() + "B / " + totalsize.ToString() + "B";
            }
            else if (totalsize >= 1024 && totalsize < 1048576)
            {
                // The "0.#" format keeps at most one decimal and drops a trailing zero, so 1536
                // bytes over 1024 gives "1.5".
                var tmpCurrentSize = "" + (currentsize / 1024.0).ToString("0.#");
                var tmpTotalSize = "" + (totalsize / 1024.0).ToString("0.#");
                return tmpCurrentSize + "KB / " + tmpTotalSize + "KB";
            }
            else if (totalsize >= 1048576 && totalsize < 1073741824)
            {
                var tmpCurrentSize = "" + (currentsize / 1024.0 / 1024.0).ToString("0.#");
                var tmpTotalSize = "" + (totalsize / 1024.0 / 1024.0).ToString("0.#");
                return tmpCurrentSize + "MB / " + tmpTotalSize + "MB";
            }
            else
            {
                var tmpCurrentSize = "" + (currentsize / 1024.0 / 1024.0 / 1024.0).ToString("0.#");
                var tmpTotalSize = "" + (totalsize / 1024.0 / 1024.0 / 1024.0).ToString("0.#");
                return tmpCurrentSize + "GB / " + tmpTotalSize + "GB";
            }
        }

        /// <summary>
        /// Matches the extension exactly and case-sensitively, with no leading dot (for example
        /// "pdf" and not ".pdf" or "PDF"). Any extension that none of the branches list, including
        /// an empty one, falls through to the unknown-file icon.
        /// </summary>
        public string GetDropFileImageFromExtName(string extendName)
        {
            if (extendName == "png" ||
                extendName == "jpeg" ||
                extendName == "bmp" ||
                extendName == "gif" ||
                extendName == "svg" ||
                extendName == "jpg" ||
                extendName == "tif" ||
                extendName == "raw")
            {
                //照片 png jpeg bmp gif svg jpg tif raw
                return "ms-appx:///ContinuityAppControlCenter/Assets/midrop/drop_image.svg";
            }
            else if (extendName == "avi" ||
                extendName == "wmv" ||
                extendName == "mov" ||
                extendName == "mkv" ||
                extendName == "ts" ||
                extendName == "mp4" ||
                extendName == "rmvb" ||
                extendName == "webm" ||
                extendName == "flv" ||
                extendName == "mpeg")
            {
                //视频 avi wmv mov mkv ts mp4 rmvb webm flv mpeg
                return "ms-appx:///ContinuityAppControlCenter/Assets/midrop/drop_video.svg";
            }
            else if (extendName == "zip" ||
                extendName == "rar" ||
                extendName == "tar" ||
                extendName == "7zip" ||
                extendName == "gz")
            {
                //压缩文件 zip rar tar 7zip gz
                return "ms-appx:///ContinuityAppControlCenter/Assets/midrop/drop_zip.svg";
            }
            else if (extendName == "apk")
            {
                //安全包 apk
                return "ms-appx:///ContinuityAppControlCenter/Assets/midrop/drop_apk.svg";
            }
            else if (extendName == "mp3" ||
                extendName == "wav" ||
                extendName == "wma" ||
                extendName == "flac" ||
                extendName == "voc" ||
                extendName == "aac" ||
                extendName == "m4a")
            {
                //音频 mp3, wav, wma, flac, voc, aac, m4a
                return "ms-appx:///ContinuityAppControlCenter/Assets/midrop/drop_mp3.svg";
            }
            else if (extendName == "exe" ||
                extendName == "com" ||
                extendName == "bat" ||
                extendName == "dl" ||
                extendName == "hta" ||
                extendName == "vbs" ||
                extendName == "scr" ||
                extendName == "cmd" ||
                extendName == "reg" ||
                extendName == "js" ||
                extendName == "ps1" ||
                extendName == "msi")
            {
                // exe com bat dl hta vbs scr cmd reg js ps1 msi 
                return "ms-appx:///ContinuityAppControlCenter/Assets/midrop/drop_exe.svg";
            }
            else if (extendName == "psd")
            {
                return "ms-appx:///ContinuityAppControlCenter/Assets/midrop/drop_psd.svg";
            }
            else if (extendName == "pdf")
            {
                return "ms-appx:///ContinuityAppControlCenter/Assets/midrop/drop_pdf.svg";
            }
            else if (extendName == "docx" ||
                extendName == "doc" ||
                extendName == "rtf")
            {
                return "ms-appx:///ContinuityAppControlCenter/Assets/midrop/drop_doc.svg";
            }
            else if (extendName == "xlsx" ||
                extendName == "xls" ||
                extendName == "csv")
            {
                return "ms-appx:///ContinuityAppControlCenter/Assets/midrop/drop_xls.svg";
            }
            else if (extendName == "ppt" ||
                extendName == "pptx")
            {
                return "ms-appx:///ContinuityAppControlCenter/Assets/midrop/drop_ppt.svg";
            }
            else if (extendName == "txt" ||
                extendName == "text" ||
                extendName == "htm")
            {
                return "ms-appx:///ContinuityAppControlCenter/Assets/midrop/drop_txt.svg";
            }

            // Reached for every extension that no branch above lists, and for an empty string.
            return "ms-appx:///ContinuityAppControlCenter/Assets/midrop/drop_unknown.svg";
        }

        /// <summary>
        /// Takes only the text after the last dot, so "Backup.TAR.GZ" becomes "gz" and gets the
        /// archive icon, while a name with no dot gets the unknown icon.
        /// </summary>
        public string GetDropFileFromatFromFile(string fileName)
        {
            fileName = fileName.ToLower();
            var extstart = fileName.LastIndexOf('.');
            var extendName = "";
            if (extstart != -1)
            {
                extendName = fileName.Substring(extstart + 1);
            }

            return GetDropFileImageFromExtName(extendName);
        }

        /// <summary>
        /// Returns everything before the last backslash; "C:\\a\\b.txt" gives "C:\\a". An empty
        /// name gives an empty result, and the name is expected to contain a backslash.
        /// </summary>
        public string GetParentDirectory(string fileName)
        {
            if (fileName == string.Empty)
            {
                return string.Empty;
            }
            return fileName.Substring(0, fileName.LastIndexOf("\\"));
        }

        /// <summary>
        /// Sorts an extension into only three labels: photo, video, or the catch-all file label. It
        /// uses the same photo and video lists as the icon lookup but without the other categories.
        /// </summary>
        public string GetFileTypeFromExtendName(string extendName)
        {
            if (extendName == "png" ||
                extendName == "jpeg" ||
                extendName == "bmp" ||
                extendName == "gif" ||
                extendName == "svg" ||
                extendName == "jpg" ||
                extendName == "tif" ||
                extendName == "raw")
            {
                return "照片";
            }
            else if (extendName == "avi" ||
                extendName == "wmv" ||
                extendName == "mov" ||
                extendName == "mkv" ||
                extendName == "ts" ||
                extendName == "mp4" ||
                extendName == "rmvb" ||
                extendName == "webm" ||
                extendName == "flv" ||
                extendName == "mpeg")
            {
                return "视频";
            }
            return "文件";
        }

        /// <summary>
        /// Counts the files of a transfer by kind and reduces the mix to one label. An empty list
        /// leaves every count at zero and so returns the generic file label.
        /// </summary>
        public string GetFilesType(TaskInfoWrapper taskInfo)
        {
            var livePhotoCount = 0;
            var imageCount = 0;
            var videoCount = 0;
            var documentCount = 0;
            foreach (var file in taskInfo.files_list)
            {
                // Live photos are counted on their own whatever their extension, and they skip the
                // extension check entirely.
                if (file.is_live_photo)
                {
                    livePhotoCount++;
                    continue;
                }

                var fileName = file.file_name;
                fileName = fileName.ToLower();
                var extstart = fileName.LastIndexOf('.');
                var extendName = "";
                if (extstart != -1)
                {
                    extendName = fileName.Substring(extstart + 1);
                }

                var extType = GetFileTypeFromExtendName(extendName);
                if (extType == "照片")
                {
                    imageCount++;
                }
                else if (extType == "视频")
                {
                    videoCount++;
                }
                else
                {
                    documentCount++;
                }
            }

            // The live-photo label needs every file to be a live photo; one ordinary image or any
            // other file changes the result.
            if (imageCount == 0 && livePhotoCount > 0 && videoCount == 0 && documentCount == 0)
            {
                return "动态照片";
            }
            else if (imageCount > 0 && videoCount == 0 && documentCount == 0)
            {
                return "照片";
            }
            else if (imageCount == 0 && livePhotoCount == 0 && videoCount > 0 && documentCount == 0)
            {
                return "视频";
            }

            return "文件";
        }

        /// <summary>
        /// Picks one preview for a send task: the folder icon for any mix of kinds, the first
        /// file's own name for an all-image task, the video icon for all videos, and the
        /// per-extension icon only for a single non-media file. The is_live_photo flag is not
        /// looked at here, so live photos are sorted by extension only.
        /// </summary>
        public string GetSendDropFileImageFromExtName(TaskInfoWrapper taskInfo)
        {
            var bIsImage = false;
            var bIsVideo = false;
            var bIsOther = false;
            foreach (var file in taskInfo.files_list)
            {
                var fileName = file.file_name;
                fileName = fileName.ToLower();
                var extstart = fileName.LastIndexOf('.');

                // A name without a dot counts as "other" at once, without an extension lookup.
                if (extstart == -1)
                {
                    bIsOther = true;
                    continue;
                }

                var extendName = fileName.Substring(extstart + 1);

                var fileType = GetFileTypeFromExtendName(extendName);
                switch (fileType)
                {
                    case "照片":
                        bIsImage = true;
                        break;
                    case "视频":
                        bIsVideo = true;
                        break;
                    default:
                        bIsOther = true;
                        break;
                }

                // Returns as soon as two different kinds have been seen, so later files are not
                // examined.
                if ((bIsImage && bIsVideo) || (bIsImage && bIsOther) || (bIsVideo && bIsOther))
                {
                    return "ms-appx:///ContinuityAppControlCenter/Assets/midrop/drop_folder.svg";
                }

            }
            if (bIsImage && !bIsVideo && !bIsOther)
            {
                // For images the first file's name itself is returned, not an asset URI, so the
                // caller receives a file path to use as the picture.
                return taskInfo.files_list.ElementAt(0).file_name;
            }
            else if (!bIsImage && bIsVideo && !bIsOther)
            {
                return "ms-appx:///ContinuityAppControlCenter/Assets/midrop/drop_video.svg";
            }
            else if (!bIsImage && !bIsVideo && bIsOther && taskInfo.file_count == 1)
            {
                return GetDropFileFromatFromFile(taskInfo.files_list.ElementAt(0).file_name);
            }

            // Also reached for an empty file list, since none of the flags is set.
            return "ms-appx:///ContinuityAppControlCenter/Assets/midrop/drop_folder.svg";
        }

        /// <summary>
        /// It reads and decodes the whole image file, for jpg and jpeg only.
        /// </summary>
        public EnumDefinition.MediaType GetMediaType(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return EnumDefinition.MediaType.Unknown;
            }

            // Path.GetExtension keeps the leading dot, which is why these sets hold ".mp4"-style
            // entries, unlike the other methods in this class.
            string extension = Path.GetExtension(filePath).ToLower();
            // The sets are rebuilt on every call; only video, the two JPEG spellings and the other
            // photo extensions are recognized.
            var videoExt = new HashSet<string>
            {
                ".mp4", ".mov", ".avi", ".mkv", ".wmv",
                ".flv", ".webm", ".m4v", ".3gp", ".rmvb", ".ts",".mpeg"
            };

            var imgExt = new HashSet<string>
            {
                ".jpg",".jpeg"
            };

            var otherImges = new HashSet<string>
            {
                ".png", ".bmp", ".gif", ".svg", ".jpg", ".tif", ".raw"
            };

            if (videoExt.Contains(extension))
            {
                return EnumDefinition.MediaType.Video;
            }

            // 如果ext为jpeg,jpg则进行图片解析检查是否存在动态内容
            if (imgExt.Contains(extension))
            {
                // Decoding can fail on a corrupt or unreadable file; the catch logs the error and
                // the method still returns OtherPhoto.
                try
                {
                    using MagickImage image = new MagickImage(filePath);
                    var exif = image.GetExifProfile();
                    if (exif != null)
                    {
                        foreach (var tag in exif.Values)
                        {
                            // Only the numeric tag id is compared; the first EXIF value whose id
                            // equals 34967 marks the file as a live photo.
                            if ((ushort)tag.Tag == 34967)
                            {
                                return EnumDefinition.MediaType.LivePhoto;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    LogHelper.Error("FileSuffixHelper", $"-->GetMediaTypeAsync by filePath:{filePath} catch error:{e.Message} {e.StackTrace}");
                }
                // 非动态照片也显示为图片
                return EnumDefinition.MediaType.OtherPhoto;
            }
            else if (otherImges.Contains(extension))
            {
                // Non-JPEG photo extensions are classified without opening the file.
                return EnumDefinition.MediaType.OtherPhoto;
            }

            // Reached for every extension in none of the three sets, including a file with no
            // extension.
            return EnumDefinition.MediaType.Unknown;
        }
    }
}
