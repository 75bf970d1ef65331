/*
 * Declares single and multiple pick calls returning FileResult values, each taking PickOptions
 * that default to null.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Field.Mobile.Common.Services.Interfaces
{
    public interface IFilePickerWrapper
    {
        Task<FileResult> PickAsync(PickOptions options = null);
        Task<IEnumerable<FileResult>> PickMultipleAsync(PickOptions options = null);
    }
}
