/*
 * Loads an embedded font from this assembly's manifest resources as a SkiaSharp typeface, falling
 * back to SKTypeface.Default when no resource has the given name.
 */
using SkiaSharp;
using System.IO;
using System.Reflection;
using Xamarin.Forms;

namespace DralaRix.Forms.Helpers
{
    public static class ResourceHelper
    {
        public static SKTypeface CreateFontTypeFace(string resourceName)
        {
            var assembly = Assembly.GetExecutingAssembly();

            using (Stream fontStream = assembly.GetManifestResourceStream(resourceName))
            {
                // Index 0 selects the first face in the font data.
                return fontStream == null ? SKTypeface.Default : SKTypeface.FromStream(fontStream, 0); 
            }
        }
    }
}
