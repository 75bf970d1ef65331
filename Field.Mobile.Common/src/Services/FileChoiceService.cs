/*
 * Lets the user attach a photo taken with the camera, photos from the gallery, or files from the
 * file picker, and drops any item over a 40 MB limit. ChooseMediaFiles turns the chosen option
 * into a fixed label and sends control to TakePhoto, SelectImageFromGallery or SelectFile. Each of
 * these checks a permission and then runs the picker on the main thread through
 * InvokeOnMainThread. Each one hands its result back to the waiting caller through a
 * TaskCompletionSource. TryCreateAttachment is the size gate the three share, and it can raise an
 * alert. ChooseFiles is a separate path that returns raw FileResult objects and applies the limit
 * only when its options ask for it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Field.Mobile.Common.Enums.FileAccess;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Settings;
using Field.Strings;
using NativeMedia;
using Plugin.Media.Abstractions;
using Prism.Services;
using Unity;
using Xamarin.Essentials;
using XF.Material.Forms.UI.Dialogs.Configurations;
using XF.Material.Forms.UI.Dialogs.ProgressDialog;
using XF.Material.Forms.UI.Dialogs.SelectionDialog;
using Xamarin.Forms;
using Path = System.IO.Path;

namespace Field.Mobile.Common.Services
{
    public class FileChoiceService : IFileChoiceService
    {
        /// <summary>
        /// Equals 40 × 1024 × 1024. Both size checks use a strict greater-than, so a file of
        /// exactly 41943040 bytes is accepted and one of 41943041 bytes is rejected.
        /// </summary>
        public const long FortyMB_In_Bytes = 41943040;

        [Dependency] public IPageDialogService PageDialogService { get; set; }
        [Dependency] public IPermissionService PermissionService { get; set; }
        [Dependency] public IAppSettingService AppSettingService { get; set; }
        [Dependency] public IMedia MediaService { get; set; }
        [Dependency] public IMediaService TeamMediaService { get; set; }
        [Dependency] public IDialogService DialogService { get; set; }
        
        /// <summary>
        /// To abstract out the XF invoke on main thread for testing
        /// </summary>
        /// <param name="action"></param>
        protected virtual void InvokeOnMainThread(Action action)
        {
            // BeginInvokeOnMainThread queues the action and returns at once, without waiting for
            // it. The callers therefore wait on a TaskCompletionSource that the action completes,
            // not on this call.
            Device.BeginInvokeOnMainThread(action);
        }

        /// <summary>
        /// Both file-picking paths reach the platform picker only through this interface.
        /// </summary>
        [Dependency] public IFilePickerWrapper FilePickerWrapper { get; set; }

        [Dependency]
        public ILogger Logger { get; set; }

        /// <summary>
        /// An empty action shows an action sheet. A localized label is mapped onto the fixed
        /// English strings used by the cases below, so either form selects the option. Cancel
        /// yields an empty list.
        /// </summary>
        public async Task<IEnumerable<MediaFile>> ChooseMediaFiles(string action = "")
        {
            // Dismiss any snackbars or dialogs that are still up
            await DialogService.DismissCurrentDialogsAsync();
            // Both null and "" open the action sheet.
            if (string.IsNullOrEmpty(action))
            {
                // ConfigureAwait(false) lets the rest of the method resume off the main thread.
                // This is why the pickers below marshal back with InvokeOnMainThread. The Cancel
                // label, or any text that matches no option, falls through to the default case.
                action = await PageDialogService.DisplayActionSheetAsync(null, FieldLocalization.Cancel, null, 
                                                                          FieldLocalization.FileChoice_TakePhoto,
                                                                          FieldLocalization.FileChoice_ChoosePhoto, 
                                                                          FieldLocalization.FileChoice_ChooseFile).ConfigureAwait(false);
            }

            // Runs before TakePhoto and SelectImageFromGallery read the camera and gallery
            // capability flags on MediaService.
            await MediaService.Initialize();
            List<MediaFile> mediaFiles;

            if (action == FieldLocalization.FileChoice_TakePhoto) action = "Take a Photo";
            else if (action == FieldLocalization.FileChoice_ChoosePhoto) action = "Choose Photo from Gallery";
            else if (action == FieldLocalization.FileChoice_ChooseFile) action = "Select a File";

            switch (action)
            {
                case "Take a Photo":
                    // TakePhoto returns null when capture is cancelled, denied or fails, or when
                    // the photo is too large. In each of those cases an empty list is returned.
                    var photo = await TakePhoto();
                    mediaFiles = new List<MediaFile>();
                    if (photo != null)
                    {
                        mediaFiles.Add(photo);
                    }
                    break;
                case "Choose Photo from Gallery":
                    mediaFiles = await SelectImageFromGallery();
                    break;
                case "Select a File":
                    mediaFiles = await SelectFile();
                    break;
                // Covers the Cancel label, a dismissed sheet and any unmapped action.
                default:
                    mediaFiles = new List<MediaFile>();
                    break;
            };
            return mediaFiles;
        }

        /// <summary>
        /// Returns the captured photo, or null. The photo may first be copied to the camera roll,
        /// depending on the app setting and the platform.
        /// </summary>
        private async Task<MediaFile> TakePhoto()
        {
            // Completed from inside the main-thread callback, because InvokeOnMainThread does not
            // wait for the callback to finish.
            var tcs = new TaskCompletionSource<MediaFile>();
            var hasCameraAndStoragePermission = await PermissionService.GetCameraPermission().ConfigureAwait(false);
            // Both flags must be true. A device without a camera takes the same branch as a denied
            // permission.
            var supportedAndAvailable = MediaService.IsCameraAvailable && MediaService.IsTakePhotoSupported;

            if (hasCameraAndStoragePermission && supportedAndAvailable)
            {
                var options = new StoreCameraMediaOptions {CompressionQuality = 50, SaveMetaData = true};

                // Only iOS uses the plugin's SaveToAlbum option. UWP and Android copy the photo
                // themselves after capture, below.
                if (Device.RuntimePlatform == Device.iOS)
                {
                    options.SaveToAlbum = AppSettingService.ArePhotosSavedToCameraRoll;
                }
                
                InvokeOnMainThread(async () =>
                                   {
                                       try
                                       {
                                       var photo = await MediaService.TakePhotoAsync(options);
                                       // A null photo (capture cancelled) counts as under the
                                       // limit, so no size alert is shown. The check below still
                                       // keeps it out of the result.
                                       var attachmentIsUnderSizeLimit = photo == null || TryCreateAttachment(photo);

                                       MediaFile photoSelection = null;

                                       if (attachmentIsUnderSizeLimit && photo != null)
                                       {
                                           // A photo is copied to the camera roll only after it
                                           // passes the size check.
                                           if (AppSettingService.ArePhotosSavedToCameraRoll)
                                           {
                                               if (Device.RuntimePlatform == Device.UWP)
                                               {
                                                   await TeamMediaService.CopyFileToCameraRollFolder(photo.Path);
                                               }
                                               if (Device.RuntimePlatform == Device.Android)
                                               {
                                                   if (photo.GetStream() != null)
                                                   {
                                                       await MediaGallery.SaveAsync(MediaFileType.Image, photo.GetStream(),
                                                           fileName: Path.GetFileName(photo.Path));
                                                   }
                                               }
                                           }

                                           photoSelection = photo;
                                       }

                                       // Every path through the callback must reach SetResult, or
                                       // the awaiting caller never resumes. An exception thrown
                                       // before this line is caught below and yields null.
                                       tcs.SetResult(photoSelection);
                                       }
                                       catch (Exception ex)
                                       {
                                           Logger?.Log("Exception taking photo: " + ex.Message);
                                           // TrySetResult does not throw if the result is already
                                           // set, so nothing escapes this async lambda.
                                           tcs.TrySetResult(null);
                                       }
                                   });
            }
            else
            {
                PermissionService.DisplayNeedPermissionDialog(FieldLocalization.Alert_Dialog_Permission_Camera,
                                                              FieldLocalization.Alert_Dialog_Permission_Camera_Message);
                // Completes at once, and the caller gets null after the permission dialog.
                tcs.SetResult(null);
            }

            return await tcs.Task;
        }

        /// <summary>
        /// Returns the picked files that have an extension and pass the size check. The list is
        /// empty on denial or cancel. When an error occurs partway, it holds only the files added
        /// before the error.
        /// </summary>
        private async Task<List<MediaFile>> SelectFile()
        {
            var tcs = new TaskCompletionSource<List<MediaFile>>();
            var fileSelection = new List<MediaFile>();
            // A denied permission shows no dialog here, unlike the photo paths. The method simply
            // returns an empty list.
            var hasStoragePermission = await PermissionService.GetStoragePermission().ConfigureAwait(false);


            if (hasStoragePermission)
            {
                InvokeOnMainThread(async () =>
                                   {
                                       try
                                       {
                                           var fileList = await FilePickerWrapper
                                               .PickMultipleAsync();
                                           // The picker can return null, for example when the user
                                           // cancels.
                                           if (fileList != null)
                                           {
                                               foreach (var file in fileList)
                                               {
                                                   // A file with no extension is skipped silently. For
                                                   // example, "notes" is dropped and "notes.txt" is
                                                   // kept.
                                                   if (Path.HasExtension(file.FileName))
                                                   {
                                                       // The stream is opened once and the lambda captures
                                                       // it. Every GetStream call on the MediaFile,
                                                       // including the length check in TryCreateAttachment,
                                                       // gets this same open stream, and the MediaFile's
                                                       // holder is left with it.
                                                       var openReadResult = await file.OpenReadAsync();
                                                       var stream = openReadResult;
                                                       var mediaFile = new MediaFile(
                                                                                     file.FullPath,
                                                                                     () => stream);

                                                       // A file over the limit triggers an alert and is
                                                       // left out. The remaining files are still processed.
                                                       var attachmentIsUnderSizeLimit = TryCreateAttachment(mediaFile);

                                                       if (attachmentIsUnderSizeLimit)
                                                       {
                                                           fileSelection.Add(mediaFile);
                                                       }
                                                   }
                                               }
                                           }
                                       }
                                       catch (PermissionException pex)
                                       {
                                           Logger?.Log("Permission exception when selecting files: " + pex.Message);
                                           await DialogService.DisplaySnackbar("Cannot select files if storage permission not given");
                                       }
                                       catch (TaskCanceledException tce)
                                       {
                                           Logger?.Log("Task cancelled when selecting files: " + tce.Message);
                                       }
                                       catch (Exception ex)
                                       {
                                           Logger?.Log("Exception selecting files: " + ex.Message);
                                       }

                                       // Every exception is caught above, so this line runs on
                                       // every path through the callback.
                                       tcs.SetResult(fileSelection);
                                   });
            }
            else
            {
                tcs.SetResult(fileSelection);
            }

            return await tcs.Task;
        }

        /// <summary>
        /// Returns true for a null FileInfo or one with no extension. For example, "report" gives
        /// Extension "" and returns true, while "report.pdf" gives ".pdf" and returns false.
        /// </summary>
        private bool EmptyExtension(FileInfo fileInfo)
        {
            if (fileInfo == null ||
                string.IsNullOrEmpty(fileInfo.Extension))
                return true;
            return false;
        }

        /// <summary>
        /// Replaces only the last '/'-separated segment. For example, ("a/b/tmp123", "photo.jpg")
        /// becomes "a/b/photo.jpg". A path with no '/' comes back as just correctFileName, and
        /// backslashes are not treated as separators.
        /// </summary>
        private string FixMangledFileNames(string filePath, string correctFileName)
        {
            string[] pathParts = filePath.Split(new char[] { '/' });
            pathParts[pathParts.Length - 1] = correctFileName;
            return String.Join("/", pathParts);
        }

        /// <summary>
        /// Returns the picked gallery photos, converted by CompressToJpeg and filtered by size. The
        /// list is empty on denial, on an unsupported device, on cancel or on error.
        /// </summary>
        private async Task<List<MediaFile>> SelectImageFromGallery()
        {
            var tcs = new TaskCompletionSource<List<MediaFile>>();
            var hasStoragePermission = await PermissionService.GetPhotosPermission().ConfigureAwait(false);
            var supportedAndAvailable = MediaService.IsPickPhotoSupported;

            if (hasStoragePermission && supportedAndAvailable)
            {
                var options = new PickMediaOptions { CompressionQuality = 50, SaveMetaData = true };
                InvokeOnMainThread(async () =>
                                   {
                                       try
                                       {
                                       // Because of ConfigureAwait(false), the rest of this
                                       // callback may continue off the main thread.
                                       // TryCreateAttachment posts its alerts to the main thread
                                       // itself.
                                       var photos = await MediaService.PickPhotosAsync(options).ConfigureAwait(false);
                                       var photoSelection = new List<MediaFile>();

                                       if (photos != null)
                                       {
                                           // Entries are checked after conversion, so the size
                                           // limit applies to the converted files. A null result
                                           // leaves the list empty.
                                           var compressedPhotos = TeamMediaService.CompressToJpeg(photos);
                                           if (compressedPhotos != null)
                                           {
                                               foreach (var photo in compressedPhotos)
                                               {
                                                   // A null entry counts as under the limit, so it is
                                                   // added to the result as null.
                                                   var attachmentIsUnderSizeLimit = photo == null || TryCreateAttachment(photo);

                                                   if (attachmentIsUnderSizeLimit)
                                                   {
                                                       photoSelection.Add(photo);
                                                   }
                                               }
                                           } 
                                       }

                                       tcs.SetResult(photoSelection);
                                       }
                                       catch (Exception ex)
                                       {
                                           Logger?.Log("Exception selecting photos: " + ex.Message);
                                           // Completes with an empty list, never null.
                                           // TrySetResult does not throw if SetResult already ran.
                                           tcs.TrySetResult(new List<MediaFile>());
                                       }
                                   });
            }
            else
            {
                // A denied permission and an unsupported device lead to the same photos-permission
                // dialog.
                PermissionService.DisplayNeedPermissionDialog(FieldLocalization.Alert_Dialog_Permission_Photos,
                                                              FieldLocalization.Alert_Dialog_Permission_Photos_Message);
                tcs.SetResult(new List<MediaFile>());
            }

            return await tcs.Task;
        }

        /// <summary>
        /// Returns false and shows an alert when the stream length can't be read or is over the
        /// limit. Otherwise it returns true. The alert is queued on the main thread and not
        /// awaited, so the result comes back immediately.
        /// </summary>
        private bool TryCreateAttachment(MediaFile pickedFile)
        {
            bool attachmentIsUnderSizeLimit = true;

            var fileLength = 0L;

            try
            {
                // Any failure lands in the catch. For example, a null stream throws
                // NullReferenceException, and a non-seekable stream throws NotSupportedException
                // on Length.
                fileLength = pickedFile.GetStream().Length;
            }
            catch (Exception)
            {
                Device.BeginInvokeOnMainThread(async () => await PageDialogService.DisplayAlertAsync(string.Empty, FieldLocalization.FileNotFoundError, FieldLocalization.OK));
                return false;
            }

            // For example, 41943041 bytes shows the MB-limit alert and returns false, while
            // 41943040 bytes returns true.
            if (fileLength > FortyMB_In_Bytes)
            {
                Device.BeginInvokeOnMainThread(async () => await PageDialogService.DisplayAlertAsync(FieldLocalization.Error_UploadAttachment,
                                                                                                     FieldLocalization.Error_MB_Limit,
                                                                                                     FieldLocalization.Ok_AllCaps));
                attachmentIsUnderSizeLimit = false;
            }

            return attachmentIsUnderSizeLimit;
        }

        /// <summary>
        /// Returns FileResult objects rather than MediaFile, and opens no stream for the caller.
        /// Oversized files are dropped silently, with no alert.
        /// </summary>
        public async Task<IEnumerable<FileResult>> ChooseFiles(FileSelectionOptions options = null)
        {
            if (options == null)
                options = FileSelectionOptions.Default;

            var fileSelection = new List<FileResult>();
            // The picker runs on the main thread, and the caller awaits it. Errors are logged and
            // turn into a null list.
            var files = await Device.InvokeOnMainThreadAsync(async () =>
            {
                try
                {
                    // ToList materializes the picker result while still inside the main-thread
                    // call.
                    return (await FilePickerWrapper.PickMultipleAsync())?.ToList();
                }
                catch (PermissionException pex)
                {
                    Logger.Log("Permission exception when selecting files: " + pex.Message);
                    await DialogService.DisplaySnackbar("Cannot select files if storage permission not given");
                }
                catch (TaskCanceledException tce)
                {
                    Logger.Log("Task cancelled when selecting files: " + tce.Message);
                }
                catch (Exception ex)
                {
                    Logger.Log("Exception selecting files: " + ex.Message);
                }

                return null;
            });

            // Also covers the null returned after an exception or a cancel.
            if (!files.IsNullOrEmpty())
            {
                foreach (var fileResult in files.ToList())
                {
                    // The extension check here looks at FullPath, while SelectFile checks
                    // FileName.
                    if (Path.HasExtension(fileResult.FullPath))
                    {
                        if (options.ApplyAttachmentSizeLimit)
                        {
                            // Each file is opened only to read its length, and the stream is
                            // disposed at once.
                            using (var stream = await fileResult.OpenReadAsync())
                            {
                                if (!(stream.Length > FortyMB_In_Bytes))
                                {
                                    fileSelection.Add(fileResult);
                                }
                            }
                        }
                        else
                        {
                           fileSelection.Add(fileResult);
                        }
                    }
                }
            }

            return fileSelection;
        }
    }
}
