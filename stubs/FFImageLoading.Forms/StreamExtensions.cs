// Stands in for the Xamarin.FFImageLoading package (namespace FFImageLoading): Stream.ToByteArray,
// as the signature code calls it.
using System.IO;

namespace FFImageLoading
{
    public static class StreamExtensions
    {
        /// <summary>
        /// The bytes from the stream's current position to its end.
        /// </summary>
        public static byte[] ToByteArray(this Stream stream)
        {
            using (var memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                return memory.ToArray();
            }
        }
    }
}
