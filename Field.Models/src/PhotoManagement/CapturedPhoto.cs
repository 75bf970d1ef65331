/*
 * Holds one camera capture in memory: the displayable image, its raw bytes, rotation, optional
 * location and capture time.
 */
using System;
using Xamarin.Forms;

namespace Field.Models.PhotoManagement
{
    public class CapturedPhoto
    {
        public ImageSource ImageSource { get; set; }
        public byte[] ImageData { get; set; }
        public int Rotation { get; set; }

        public decimal? Longitude { get; set; }
        public decimal? Latitude { get; set; }
        public DateTimeOffset? TakenDateTime { get; set; }
    }
}
