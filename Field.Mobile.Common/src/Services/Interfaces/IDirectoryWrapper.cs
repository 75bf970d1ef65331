/*
 * Declares directory existence checks, creation that returns DirectoryInfo, and file listing as a
 * string list.
 */
using System.Collections.Generic;
using System.IO;
using Xamarin.Essentials;

namespace Field.Mobile.Common.Services.Interfaces
{
    public interface IDirectoryWrapper
    {
        bool Exists(string path);
        DirectoryInfo Create(string path);
        List<string> GetFiles(string path);
    }
}
