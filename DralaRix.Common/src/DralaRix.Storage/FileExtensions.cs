/*
 * Reads a whole file as UTF-8 text, or replaces its contents with UTF-8 text, both through the
 * file's OpenAsync.
 */
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace DralaRix.Storage
{
    /// <summary>
    /// Reads and writes a whole file as UTF-8 text.
    /// </summary>
    public static class FileExtensions
    {
        public static async Task<string> ReadAllTextAsync(this IFile file)
        {
            using (var stream = await file.OpenAsync(FileAccess.Read).ConfigureAwait(false))
            using (var reader = new StreamReader(stream, Encoding.UTF8))
            {
                return await reader.ReadToEndAsync().ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Replaces what the file held with the text.
        /// </summary>
        public static async Task WriteAllTextAsync(this IFile file, string contents)
        {
            using (var stream = await file.OpenAsync(FileAccess.ReadWrite).ConfigureAwait(false))
            {
                // Opening for ReadWrite keeps the old bytes, so without this truncation a shorter
                // text would leave the tail of the old contents.
                stream.SetLength(0);
                // The false argument writes no byte order mark, so the file holds only the text's
                // bytes.
                using (var writer = new StreamWriter(stream, new UTF8Encoding(false)))
                {
                    await writer.WriteAsync(contents).ConfigureAwait(false);
                }
            }
        }
    }
}
