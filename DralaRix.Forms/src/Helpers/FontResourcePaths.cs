/*
 * Builds manifest resource names for embedded fonts by joining the assembly name, folder and file
 * with dots, which is the form ResourceHelper.CreateFontTypeFace looks up.
 */
namespace DralaRix.Forms.Helpers
{
    public static class FontResourcePaths
    {
        public static string BuildFontsResourcePath(string file)
        {
            return $"{Assemblies.FieldMobileCommon}.{Folders.Fonts}.{file}";
        }

        /// <summary>
        /// Resolves to "DralaRix.Forms.Resources.Fonts.GreatVibes-Regular.ttf".
        /// </summary>
        public static string GreatVibes = BuildFontsResourcePath("GreatVibes-Regular.ttf");

        public static class Assemblies
        {
            public const string FieldMobileCommon = "DralaRix.Forms";
        }

        public static class Folders
        {
            public const string Fonts = "Resources.Fonts";
        }
    }
}
