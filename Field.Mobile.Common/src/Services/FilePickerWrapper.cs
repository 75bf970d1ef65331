/*
 * Forwards single and multiple picks straight to Xamarin.Essentials FilePicker, so callers can
 * reach the picker through the IFilePickerWrapper interface.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Field.Mobile.Common.Services.Interfaces;
using Xamarin.Essentials;

namespace Field.Mobile.Common.Services
{
    public class FilePickerWrapper : IFilePickerWrapper
    {
        public Task<FileResult> PickAsync(PickOptions options = null)
        {
            // Null options are passed through unchanged to FilePicker.
            return FilePicker.PickAsync(options);
        }

        public Task<IEnumerable<FileResult>> PickMultipleAsync(PickOptions options = null)
        {
            return FilePicker.PickMultipleAsync(options);
        }
    }
}
