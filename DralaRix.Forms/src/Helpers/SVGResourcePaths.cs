/*
 * Builds manifest resource names for the library's embedded SVG icons by joining the assembly
 * name, folder and file with dots. The resulting names are exposed as static fields, including the
 * file-type icons that AttachmentTypeToIconFileConverter returns. The fields are set once, when
 * the class is first used.
 */
namespace DralaRix.Forms.Helpers
{
    public static class SVGResourcePaths
    {
        public static string BuildSvgResourcePath(string file)
        {
            return $"{Assemblies.ObratraCommonForms}.{Folders.SVGs}.{file}";
        }

        public static string ArrowDown = BuildSvgResourcePath("arrow_down.svg");
        public static string Attachment = BuildSvgResourcePath("attachment.svg");
        public static string CheckboxChecked = BuildSvgResourcePath("checkbox_checked.svg");
        public static string CheckboxUnchecked = BuildSvgResourcePath("checkbox_unchecked.svg");
        public static string ChevronRight = BuildSvgResourcePath("chevron_right.svg");
        public static string Close = BuildSvgResourcePath("close.svg");
        public static string Favorite = BuildSvgResourcePath("favorite.svg");
        public static string FavoriteOutline = BuildSvgResourcePath("favorite_outline.svg");
        public static string File = BuildSvgResourcePath("file.svg");
        public static string FileDocument = BuildSvgResourcePath("file_doc_type.svg");
        public static string FilePDF = BuildSvgResourcePath("file_pdf_type.svg");
        public static string FileXls = BuildSvgResourcePath("file_xls_type.svg");
        /// <summary>
        /// FilePhoto points to photo.svg, not to a file_*_type name.
        /// </summary>
        public static string FilePhoto = BuildSvgResourcePath("photo.svg");
        public static string Camera = BuildSvgResourcePath("camera.svg");

        public static class Assemblies
        {
            /// <summary>
            /// Has the same value as FontResourcePaths.Assemblies.FieldMobileCommon but is kept as
            /// a separate constant.
            /// </summary>
            public const string ObratraCommonForms = "DralaRix.Forms";
        }

        public static class Folders
        {
            public const string SVGs = "Resources.SVGs";
        }
    }
}
