/*
 * Builds embedded-resource names for the annotation toolbar and colour PNGs by prefixing each file
 * name with the resources folder namespace. It also supplies a substitution map that puts a
 * caller's hex colour in place of the "#FILLHEX" token.
 */
using System.Collections.Generic;

namespace Field.Mobile.PhotoModule.Helpers
{
    public static class PNGResourcePaths
    {
        /// <summary>
        /// Returns a one-entry map each time, so callers can change it without affecting other
        /// calls.
        /// </summary>
        public static Dictionary<string, string> GenerateTintColorReplaceStringMap(string hexFillColor)
        {
            return new Dictionary<string, string>
            {
                { "#FILLHEX", hexFillColor }
            };
        }
        /// <summary>
        /// Example: "arrow.png" becomes "Field.Mobile.PhotoModule.Resources.PNGs.arrow.png".
        /// </summary>
        public static string BuildPngResourcePath(string file)
        {
            return $"{PNGFolder.PNGs}.{file}";
        }

        public const string FieldMobilePhotoModule = "Field.Mobile.PhotoModule";

        /// <summary>
        /// These are public static fields, not readonly, filled during type initialisation. They
        /// depend only on the constant in PNGFolder, so field order does not matter. Any code can
        /// still reassign them.
        /// </summary>
        public static string Freehand_tool = BuildPngResourcePath("freehand.png");
        public static string Freehand_selected = BuildPngResourcePath("freehand_selected.png");
        public static string Arrow_tool = BuildPngResourcePath("arrow.png");
        public static string Blue = BuildPngResourcePath("blue.png");
        public static string Circle = BuildPngResourcePath("circle.png");
        public static string Green = BuildPngResourcePath("green.png");
        public static string Magenta = BuildPngResourcePath("magenta.png");
        public static string Rectangle_tool = BuildPngResourcePath("rectangle.png");
        public static string Red = BuildPngResourcePath("red.png");
        public static string Redo_tool = BuildPngResourcePath("redo.png");
        public static string Shapes_tool = BuildPngResourcePath("shapes.png");
        public static string Text_tool = BuildPngResourcePath("text.png");
        public static string Undo_tool = BuildPngResourcePath("undo.png");
        public static string White = BuildPngResourcePath("white.png");
        public static string Close_tool = BuildPngResourcePath("close.png");
        public static string Yellow = BuildPngResourcePath("yellow.png");

        /// <summary>
        /// The prefix is a const, so it is compiled into BuildPngResourcePath and is ready before
        /// the static path fields are set.
        /// </summary>
        public static class PNGFolder
        {
            public const string PNGs = "Field.Mobile.PhotoModule.Resources.PNGs";
        }
    }
}
