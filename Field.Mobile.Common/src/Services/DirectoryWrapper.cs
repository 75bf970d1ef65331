/*
 * Thin pass-through from IDirectoryWrapper to System.IO.Directory for creating, testing and
 * listing folders. GetFiles returns full paths of the files directly in the folder, without
 * subfolders.
 */
using Field.Mobile.Common.Services.Interfaces;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Field.Mobile.Common.Services
{
    public class DirectoryWrapper : IDirectoryWrapper
    {
        public DirectoryInfo Create(string path)
        {
            return Directory.CreateDirectory(path);
        }

        public bool Exists(string path)
        {
            return Directory.Exists(path);
        }

        public List<string> GetFiles(string path)
        {
            return Directory.GetFiles(path).ToList();
        }
    }
}
