/*
 * Declares existence checks, deletion, and opening a FileStream for reading, each by path.
 */
using System.IO;
using Xamarin.Essentials;

namespace Field.Mobile.Common.Services.Interfaces
{
    public interface IFileWrapper
    {
        bool Exists(string path);
        void Delete(string path);
        FileStream OpenRead(string path);
    }
}
