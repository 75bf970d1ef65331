/*
 * Builds the manifest resource names of the SVG icons embedded in this assembly by joining the
 * assembly prefix, the folder and the file name with dots. Each public field holds one finished
 * name and is computed once, when the class is first used. A view hands that string to its image
 * source, which loads the embedded resource by name. The two nested classes hold the fixed parts
 * of every name.
 */
namespace Field.Mobile.Common.Helpers
{
    /// <summary>
    /// Manifest names of the SVG icons that this part's views draw (TintedSvgImage.Source); the
    /// files live under Resources/SVGs as embedded resources. A name with no file draws nothing.
    /// </summary>
    public static class SVGResourcePaths
    {
        /// <summary>
        /// Embedded resources are named by their project path with dots in place of folder
        /// separators, after the assembly prefix. So "add.svg" gives
        /// "Field.Mobile.Common.Resources.SVGs.add.svg". The file argument must be the file's name
        /// exactly as it sits in Resources/SVGs, extension included; the method does not check that
        /// the file exists.
        /// </summary>
        public static string BuildSvgResourcePath(string file)
        {
            return $"{Assemblies.FieldMobileCommon}.{Folders.SVGs}.{file}";
        }

        /// <summary>
        /// These initializers run once, in declaration order, when the class is first touched. The
        /// prefix and folder are constants compiled into the call, so the order of these fields
        /// against the nested classes does not matter.
        /// </summary>
        public static string Add = BuildSvgResourcePath("add.svg");
        public static string Area = BuildSvgResourcePath("area.svg");
        public static string Arrow = BuildSvgResourcePath("arrow.svg");
        public static string ArrowDown = BuildSvgResourcePath("arrow_down.svg");
        public static string ArrowLeft = BuildSvgResourcePath("arrow_left.svg");
        public static string Attachment = BuildSvgResourcePath("attachment.svg");
        public static string Back = BuildSvgResourcePath("back.svg");
        public static string Buldozer = BuildSvgResourcePath("buldozer.svg");
        public static string Camera = BuildSvgResourcePath("camera.svg");
        public static string Cancel = BuildSvgResourcePath("cancel.svg");
        public static string CancelAlt = BuildSvgResourcePath("cancel_alt.svg");
        public static string CancelCircle = BuildSvgResourcePath("cancel_circle.svg");
        public static string Cancel_PdfToolbar = BuildSvgResourcePath("cancel_pdf_toolbar.svg");
        public static string Check = BuildSvgResourcePath("check.svg");
        public static string CheckboxChecked = BuildSvgResourcePath("checkbox_checked.svg");
        public static string CheckboxUnchecked = BuildSvgResourcePath("checkbox_unchecked.svg");
        public static string ChevronRight = BuildSvgResourcePath("chevron_right.svg");
        public static string CircleOutline = BuildSvgResourcePath("circle_outline.svg");
        public static string Close = BuildSvgResourcePath("close.svg");
        public static string Cloud = BuildSvgResourcePath("cloud.svg");
        public static string CloudOff = BuildSvgResourcePath("cloud_off.svg");
        public static string Confirm = BuildSvgResourcePath("confirm.svg");
        public static string Confirm_Pdftoolbar = BuildSvgResourcePath("confirm_pdftoolbar.svg");
        public static string CopyPaste = BuildSvgResourcePath("copy_paste.svg");
        public static string Delete = BuildSvgResourcePath("delete.svg");
        public static string Distance = BuildSvgResourcePath("distance.svg");
        public static string Documents = BuildSvgResourcePath("documents.svg");
        public static string DoneOutline = BuildSvgResourcePath("done_outline.svg");
        public static string Drag = BuildSvgResourcePath("drag.svg");
        public static string Drawings = BuildSvgResourcePath("drawings.svg");
        public static string Edit = BuildSvgResourcePath("edit.svg");
        public static string Ellipse = BuildSvgResourcePath("ellipse.svg");
        public static string ExpandMore = BuildSvgResourcePath("expand_more.svg");
        public static string Favorite = BuildSvgResourcePath("favorite.svg");
        public static string FavoriteOutline = BuildSvgResourcePath("favorite_outline.svg");
        public static string File = BuildSvgResourcePath("file.svg");
        public static string FileImgType = BuildSvgResourcePath("file_img_type.svg");
        public static string FilePDFType = BuildSvgResourcePath("file_pdf_type.svg");
        public static string FileUpload = BuildSvgResourcePath("file_upload.svg");
        public static string Files = BuildSvgResourcePath("files.svg");
        public static string FlashOff = BuildSvgResourcePath("flash_off.svg");
        public static string FlashOn = BuildSvgResourcePath("flash_on.svg");
        public static string FloorPlan = BuildSvgResourcePath("floor_plan.svg");
        public static string FolderNoImage = BuildSvgResourcePath("folder_no_image.svg");
        public static string Form = BuildSvgResourcePath("form.svg");
        public static string Freehand = BuildSvgResourcePath("freehand.svg");
        public static string Hammer = BuildSvgResourcePath("hammer.svg");
        public static string Issue = BuildSvgResourcePath("issue.svg");
        public static string Line = BuildSvgResourcePath("line.svg");
        public static string Lines = BuildSvgResourcePath("lines.svg");
        public static string Link = BuildSvgResourcePath("link.svg");
        public static string ListSort = BuildSvgResourcePath("list_sort.svg");
        public static string List_Layout = BuildSvgResourcePath("list_layout.svg");
        public static string Lock = BuildSvgResourcePath("lock.svg");
        public static string Menu = BuildSvgResourcePath("menu.svg");
        public static string More = BuildSvgResourcePath("more.svg");
        public static string MoreHorizontal = BuildSvgResourcePath("more_horizontal.svg");
        public static string Next = BuildSvgResourcePath("next.svg");
        public static string Notifications = BuildSvgResourcePath("notifications.svg");
        public static string PCO = BuildSvgResourcePath("pco.svg");
        public static string Pan = BuildSvgResourcePath("pan.svg");
        public static string Perimeter = BuildSvgResourcePath("perimeter.svg");
        public static string PhoneTalk = BuildSvgResourcePath("phone_talk.svg");
        public static string Photo = BuildSvgResourcePath("photo.svg");
        /// <summary>
        /// A field name does not always follow its file name; here RFIs maps to "rf_is.svg". When
        /// adding an icon, pass the file's exact name and pick the field name separately.
        /// </summary>
        public static string RFIs = BuildSvgResourcePath("rf_is.svg");
        public static string RateReview = BuildSvgResourcePath("rate_review.svg");
        public static string Recent = BuildSvgResourcePath("recent.svg");
        public static string Rectangle = BuildSvgResourcePath("rectangle.svg");
        /// <summary>
        /// The annotation and PDF toolbar undo/redo icons are separate files. Changing one leaves
        /// the other toolbar's icon as it was.
        /// </summary>
        public static string Redo_Annotation = BuildSvgResourcePath("redo_annotation.svg");
        public static string Redo_PdfToolbar = BuildSvgResourcePath("redo_pdf_toolbar.svg");
        public static string Refresh = BuildSvgResourcePath("refresh.svg");
        public static string Reply = BuildSvgResourcePath("reply.svg");
        public static string Rotate = BuildSvgResourcePath("rotate.svg");
        public static string Save = BuildSvgResourcePath("save.svg");
        public static string Search = BuildSvgResourcePath("search.svg");
        public static string Shapes = BuildSvgResourcePath("shapes.svg");
        public static string Shutter = BuildSvgResourcePath("shutter.svg");
        public static string SolidUser = BuildSvgResourcePath("solid_user.svg");
        public static string Submittals = BuildSvgResourcePath("submittals.svg");
        public static string Text = BuildSvgResourcePath("text.svg");
        public static string Time = BuildSvgResourcePath("time.svg");
        public static string Timeline = BuildSvgResourcePath("timeline.svg");
        public static string Transfer = BuildSvgResourcePath("transfer.svg");
        public static string Undo_Annotation = BuildSvgResourcePath("undo_annotation.svg");
        public static string Undo_PdfToolbar = BuildSvgResourcePath("undo_pdf_toolbar.svg");
        public static string UserHardHat = BuildSvgResourcePath("user_hard_hat.svg");
        public static string Users = BuildSvgResourcePath("users.svg");
        public static string WarningOutline = BuildSvgResourcePath("warning_outline.svg");

        /// <summary>
        /// The first segment of every name. It is the prefix the build gives this project's
        /// embedded resources. If that prefix changes, every name built above stops matching its
        /// resource.
        /// </summary>
        public static class Assemblies
        {
            public const string FieldMobileCommon = "Field.Mobile.Common";
        }

        public static class Folders
        {
            /// <summary>
            /// The Resources/SVGs folder written with a dot, as folder paths appear inside manifest
            /// names. An icon placed in a subfolder would need that subfolder's name added here or
            /// in the file argument, also joined with a dot.
            /// </summary>
            public const string SVGs = "Resources.SVGs";
        }
    }
}
