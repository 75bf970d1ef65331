/*
 * Declares two choosers: media files as MediaFile items with action defaulting to empty, and
 * general files as FileResult items with optional FileSelectionOptions.
 */
using Field.Mobile.Common.Enums.FileAccess;
using Plugin.Media.Abstractions;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Field.Mobile.Common.Services.Interfaces
{
    public interface IFileChoiceService
    {
        Task<IEnumerable<MediaFile>> ChooseMediaFiles(string action = "");

        Task<IEnumerable<FileResult>> ChooseFiles(FileSelectionOptions options = null);
    }
}
