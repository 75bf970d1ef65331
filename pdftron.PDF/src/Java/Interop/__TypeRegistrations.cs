/*
 * Lets the Java.Interop TypeManager turn a Java class name from the listed com/... packages into
 * the managed System.Type that binds it. RegisterPackages hands TypeManager two parallel arrays:
 * package names and lookup delegates, matched by position. Each lookup method builds its package's
 * table of "javaName:managedName" strings on its first call, caches it in a static field and
 * passes it, with the requested class name, to Lookup. Lookup asks TypeManager.LookupTypeMapping
 * for the managed type name and resolves it with System.Type.GetType, so a miss at either step
 * gives null. No table exists until its package is first queried.
 */
using System;
using Android;
using Android.Runtime;

namespace Java.Interop
{
	class __TypeRegistrations
	{
		/// <summary>
		/// Each package_..._mappings field caches the table for exactly one Java package. It stays
		/// null until that package's lookup method first runs, then holds the array that the method
		/// built, and every later lookup in the package reuses it. Only the matching lookup method
		/// reads or writes the field, so the field, the method and the RegisterPackages entries
		/// form one unit per package.
		/// </summary>
		static string[] package_com_pdftron_pdf_asynctask_mappings;
		static string[] package_com_pdftron_pdf_config_mappings;
		static string[] package_com_pdftron_pdf_controls_mappings;
		static string[] package_com_pdftron_pdf_dialog_annotlist_mappings;
		static string[] package_com_pdftron_pdf_dialog_annotlist_model_mappings;
		static string[] package_com_pdftron_pdf_dialog_base_mappings;
		/// <summary>
		/// This table holds only classes that sit directly in the dialog package. Classes in
		/// subpackages such as dialog/annotlist or dialog/signature are listed in their own fields,
		/// because RegisterPackages gives each subpackage a separate name and lookup delegate.
		/// </summary>
		static string[] package_com_pdftron_pdf_dialog_mappings;
		static string[] package_com_pdftron_pdf_dialog_diffing_mappings;
		static string[] package_com_pdftron_pdf_dialog_digitalsignature_mappings;
		static string[] package_com_pdftron_pdf_dialog_measure_mappings;
		static string[] package_com_pdftron_pdf_dialog_menueditor_mappings;
		static string[] package_com_pdftron_pdf_dialog_menueditor_model_mappings;
		static string[] package_com_pdftron_pdf_dialog_pagelabel_mappings;
		static string[] package_com_pdftron_pdf_dialog_pdflayer_mappings;
		static string[] package_com_pdftron_pdf_dialog_redaction_mappings;
		static string[] package_com_pdftron_pdf_dialog_signature_mappings;
		static string[] package_com_pdftron_pdf_dialog_simpleinput_mappings;
		static string[] package_com_pdftron_pdf_dialog_simplelist_mappings;
		static string[] package_com_pdftron_pdf_dialog_tabswitcher_model_mappings;
		static string[] package_com_pdftron_pdf_dialog_tabswitcher_mappings;
		static string[] package_com_pdftron_pdf_dialog_toolbarswitcher_button_mappings;
		static string[] package_com_pdftron_pdf_dialog_toolbarswitcher_dialog_mappings;
		static string[] package_com_pdftron_pdf_dialog_toolbarswitcher_model_mappings;
		static string[] package_com_pdftron_pdf_dialog_toolbarswitcher_mappings;
		static string[] package_com_pdftron_pdf_dialog_watermark_mappings;
		static string[] package_com_pdftron_pdf_dialog_widgetchoice_mappings;
		static string[] package_com_pdftron_pdf_interfaces_builder_mappings;
		/// <summary>
		/// The model table covers only classes directly in the model package. The model/ink classes
		/// have their own field, just as dialog and dialog/annotlist are kept apart.
		/// </summary>
		static string[] package_com_pdftron_pdf_model_mappings;
		static string[] package_com_pdftron_pdf_model_ink_mappings;
		static string[] package_com_pdftron_pdf_tools_mappings;
		/// <summary>
		/// The utils field and the utils_cache field are kept separate even though one package path
		/// is nested inside the other. Their managed namespaces also differ, as the two lookup
		/// methods show, so neither table can be derived from the other.
		/// </summary>
		static string[] package_com_pdftron_pdf_utils_mappings;
		static string[] package_com_pdftron_pdf_utils_cache_mappings;
		static string[] package_com_pdftron_pdf_viewmodel_mappings;
		static string[] package_com_pdftron_pdf_widget_mappings;
		static string[] package_com_pdftron_pdf_widget_base_mappings;
		static string[] package_com_pdftron_pdf_widget_bottombar_builder_mappings;
		static string[] package_com_pdftron_pdf_widget_bottombar_component_mappings;
		static string[] package_com_pdftron_pdf_widget_bottombar_component_view_mappings;
		static string[] package_com_pdftron_pdf_widget_preset_component_model_mappings;
		static string[] package_com_pdftron_pdf_widget_preset_component_mappings;
		static string[] package_com_pdftron_pdf_widget_preset_component_view_mappings;
		static string[] package_com_pdftron_pdf_widget_redaction_mappings;
		static string[] package_com_pdftron_pdf_widget_richtext_mappings;
		static string[] package_com_pdftron_pdf_widget_seekbar_mappings;
		static string[] package_com_pdftron_pdf_widget_signature_mappings;
		static string[] package_com_pdftron_pdf_widget_toolbar_builder_mappings;
		static string[] package_com_pdftron_pdf_widget_toolbar_component_mappings;
		static string[] package_com_pdftron_pdf_widget_toolbar_component_view_mappings;
		/// <summary>
		/// The widget/toolbar table is the last field and also the last entry in both
		/// RegisterPackages arrays. A new package can be added anywhere, as long as its field,
		/// name, delegate and method stay in step.
		/// </summary>
		static string[] package_com_pdftron_pdf_widget_toolbar_mappings;

		/// <summary>
		/// This is the only place the lookup methods are referenced. Each one is private and static
		/// and is reachable only through the delegates registered here, so a package left out of
		/// this call is never consulted, whatever its table contains.
		/// </summary>
		public static void RegisterPackages ()
		{
			// The two arrays are matched by index. The first name goes with
			// lookup_..._asynctask_package, the second, config, with lookup_..._config_package,
			// and so on to widget/toolbar at the end. Inserting a name without a delegate at the
			// same position would shift every later pairing, so one package's classes would be
			// searched in another package's table and would come back null. Each package is given
			// by its full slash-separated path, so parent and child packages such as dialog and
			// dialog/annotlist are separate entries with separate delegates.
			TypeManager.RegisterPackages (
					new string[]{"com/pdftron/pdf/asynctask", "com/pdftron/pdf/config", "com/pdftron/pdf/controls", "com/pdftron/pdf/dialog/annotlist", "com/pdftron/pdf/dialog/annotlist/model", "com/pdftron/pdf/dialog/base", "com/pdftron/pdf/dialog", "com/pdftron/pdf/dialog/diffing", "com/pdftron/pdf/dialog/digitalsignature", "com/pdftron/pdf/dialog/measure", "com/pdftron/pdf/dialog/menueditor", "com/pdftron/pdf/dialog/menueditor/model", "com/pdftron/pdf/dialog/pagelabel", "com/pdftron/pdf/dialog/pdflayer", "com/pdftron/pdf/dialog/redaction", "com/pdftron/pdf/dialog/signature", "com/pdftron/pdf/dialog/simpleinput", "com/pdftron/pdf/dialog/simplelist", "com/pdftron/pdf/dialog/tabswitcher/model", "com/pdftron/pdf/dialog/tabswitcher", "com/pdftron/pdf/dialog/toolbarswitcher/button", "com/pdftron/pdf/dialog/toolbarswitcher/dialog", "com/pdftron/pdf/dialog/toolbarswitcher/model", "com/pdftron/pdf/dialog/toolbarswitcher", "com/pdftron/pdf/dialog/watermark", "com/pdftron/pdf/dialog/widgetchoice", "com/pdftron/pdf/interfaces/builder", "com/pdftron/pdf/model", "com/pdftron/pdf/model/ink", "com/pdftron/pdf/tools", "com/pdftron/pdf/utils", "com/pdftron/pdf/utils/cache", "com/pdftron/pdf/viewmodel", "com/pdftron/pdf/widget", "com/pdftron/pdf/widget/base", "com/pdftron/pdf/widget/bottombar/builder", "com/pdftron/pdf/widget/bottombar/component", "com/pdftron/pdf/widget/bottombar/component/view", "com/pdftron/pdf/widget/preset/component/model", "com/pdftron/pdf/widget/preset/component", "com/pdftron/pdf/widget/preset/component/view", "com/pdftron/pdf/widget/redaction", "com/pdftron/pdf/widget/richtext", "com/pdftron/pdf/widget/seekbar", "com/pdftron/pdf/widget/signature", "com/pdftron/pdf/widget/toolbar/builder", "com/pdftron/pdf/widget/toolbar/component", "com/pdftron/pdf/widget/toolbar/component/view", "com/pdftron/pdf/widget/toolbar"},
					new System.Converter<string, System.Type> [] {
						lookup_com_pdftron_pdf_asynctask_package,
						lookup_com_pdftron_pdf_config_package,
						lookup_com_pdftron_pdf_controls_package,
						lookup_com_pdftron_pdf_dialog_annotlist_package,
						lookup_com_pdftron_pdf_dialog_annotlist_model_package,
						lookup_com_pdftron_pdf_dialog_base_package,
						lookup_com_pdftron_pdf_dialog_package,
						lookup_com_pdftron_pdf_dialog_diffing_package,
						lookup_com_pdftron_pdf_dialog_digitalsignature_package,
						lookup_com_pdftron_pdf_dialog_measure_package,
						lookup_com_pdftron_pdf_dialog_menueditor_package,
						lookup_com_pdftron_pdf_dialog_menueditor_model_package,
						lookup_com_pdftron_pdf_dialog_pagelabel_package,
						lookup_com_pdftron_pdf_dialog_pdflayer_package,
						lookup_com_pdftron_pdf_dialog_redaction_package,
						lookup_com_pdftron_pdf_dialog_signature_package,
						lookup_com_pdftron_pdf_dialog_simpleinput_package,
						lookup_com_pdftron_pdf_dialog_simplelist_package,
						lookup_com_pdftron_pdf_dialog_tabswitcher_model_package,
						lookup_com_pdftron_pdf_dialog_tabswitcher_package,
						lookup_com_pdftron_pdf_dialog_toolbarswitcher_button_package,
						lookup_com_pdftron_pdf_dialog_toolbarswitcher_dialog_package,
						lookup_com_pdftron_pdf_dialog_toolbarswitcher_model_package,
						lookup_com_pdftron_pdf_dialog_toolbarswitcher_package,
						lookup_com_pdftron_pdf_dialog_watermark_package,
						lookup_com_pdftron_pdf_dialog_widgetchoice_package,
						lookup_com_pdftron_pdf_interfaces_builder_package,
						lookup_com_pdftron_pdf_model_package,
						lookup_com_pdftron_pdf_model_ink_package,
						lookup_com_pdftron_pdf_tools_package,
						lookup_com_pdftron_pdf_utils_package,
						lookup_com_pdftron_pdf_utils_cache_package,
						lookup_com_pdftron_pdf_viewmodel_package,
						lookup_com_pdftron_pdf_widget_package,
						lookup_com_pdftron_pdf_widget_base_package,
						lookup_com_pdftron_pdf_widget_bottombar_builder_package,
						lookup_com_pdftron_pdf_widget_bottombar_component_package,
						lookup_com_pdftron_pdf_widget_bottombar_component_view_package,
						lookup_com_pdftron_pdf_widget_preset_component_model_package,
						lookup_com_pdftron_pdf_widget_preset_component_package,
						lookup_com_pdftron_pdf_widget_preset_component_view_package,
						lookup_com_pdftron_pdf_widget_redaction_package,
						lookup_com_pdftron_pdf_widget_richtext_package,
						lookup_com_pdftron_pdf_widget_seekbar_package,
						lookup_com_pdftron_pdf_widget_signature_package,
						lookup_com_pdftron_pdf_widget_toolbar_builder_package,
						lookup_com_pdftron_pdf_widget_toolbar_component_package,
						lookup_com_pdftron_pdf_widget_toolbar_component_view_package,
						lookup_com_pdftron_pdf_widget_toolbar_package
					}
			);
		}
		/// <summary>
		/// Lookup is the shared tail of all the per-package methods. It takes a package table and
		/// the requested Java name, gets the managed type name from TypeManager.LookupTypeMapping,
		/// and resolves that name to a runtime type. It returns null when the table has no entry
		/// for javaType or when the name cannot be resolved. The per-package methods pass its
		/// result back unchanged.
		/// </summary>
		static System.Type Lookup (string[] mappings, string javaType)
		{
			// The matching against the "javaName:managedName" entries happens inside
			// TypeManager.LookupTypeMapping. This class supplies only the array and the name it
			// was asked for, so the entries' exact spelling and order are what the lookup depends
			// on.
			var type = TypeManager.LookupTypeMapping (mappings, javaType);
			// The null check has to come first because System.Type.GetType(string) throws
			// ArgumentNullException on null. Once the name is non-null, GetType with that overload
			// returns null instead of throwing when no type matches, so both kinds of miss end up
			// as a null result.
			if (type == null)
				return null;
			else
				return System.Type.GetType (type);
		}
		
		/// <summary>
		/// This resolves names in the asynctask package, whose table maps the Java FindTextTask
		/// class to the managed AsyncTask.FindTextTask type. It is the first delegate passed to
		/// TypeManager, matching the first package name in RegisterPackages.
		/// </summary>
		static System.Type lookup_com_pdftron_pdf_asynctask_package (string klass)
		{
			// Lazy initialisation: the array is built on the first call only, and later calls skip
			// straight to Lookup. Nothing locks around this check. Two threads making the first
			// call together may each build an array and assign it, but the arrays have identical
			// contents, so either assignment leaves the same table in place. The same pattern is
			// repeated in every lookup method below.
			if (package_com_pdftron_pdf_asynctask_mappings == null) {
				package_com_pdftron_pdf_asynctask_mappings = new string[]{
					"com/pdftron/pdf/asynctask/FindTextTask:pdftron.PDF.AsyncTask.FindTextTask",
					"com/pdftron/pdf/asynctask/FindTextTask:pdftron.PDF.AsyncTask.FindTextTask",
				};
			}
			// klass is forwarded unchanged. It is the full slash-separated Java name with its
			// package path, not the bare class name, because the left-hand side of every entry in
			// the table carries the whole path.
			return Lookup (package_com_pdftron_pdf_asynctask_mappings, klass);
		}

		/// <summary>
		/// This resolves names in the config package, which holds the configuration and builder
		/// types. The table shows how inner classes are spelled: the Java name
		/// ViewerConfig$Builder, with the JVM's '$' separator, is paired with the managed text
		/// ViewerConfig/Builder, which uses '/' between outer and nested type.
		/// </summary>
		static System.Type lookup_com_pdftron_pdf_config_package (string klass)
		{
			if (package_com_pdftron_pdf_config_mappings == null) {
				package_com_pdftron_pdf_config_mappings = new string[]{
					"com/pdftron/pdf/config/BaseViewerBuilderImpl:pdftron.PDF.Config.BaseViewerBuilderImpl",
					"com/pdftron/pdf/config/PDFNetConfig:pdftron.PDF.Config.PDFNetConfig",
					"com/pdftron/pdf/config/PDFViewCtrlConfig:pdftron.PDF.Config.PDFViewCtrlConfig",
					"com/pdftron/pdf/config/ToolConfig:pdftron.PDF.Config.ToolConfig",
					"com/pdftron/pdf/config/ToolManagerBuilder:pdftron.PDF.Config.ToolManagerBuilder",
					"com/pdftron/pdf/config/ToolStyleConfig:pdftron.PDF.Config.ToolStyleConfig",
					"com/pdftron/pdf/config/ViewerBuilder:pdftron.PDF.Config.ViewerBuilder",
					"com/pdftron/pdf/config/ViewerBuilder2:pdftron.PDF.Config.ViewerBuilder2",
					"com/pdftron/pdf/config/ViewerConfig:pdftron.PDF.Config.ViewerConfig",
					"com/pdftron/pdf/config/ViewerConfig$Builder:pdftron.PDF.Config.ViewerConfig/Builder",
				};
			}
			// An inner class is looked up by its own full Java name including the '$' part, so
			// asking for the outer ViewerConfig does not also match its Builder. Each needs its
			// own entry, as both have here.
			return Lookup (package_com_pdftron_pdf_config_mappings, klass);
		}

		/// <summary>
		/// This resolves names in the controls package, the largest group of UI classes. Several
		/// entries show that the managed name cannot be derived mechanically from the Java name.
		/// AnnotationToolbar maps to NativeAnnotationToolbar, and FindTextOverlay, ReflowControl,
		/// SearchToolbar and ThumbnailSlider likewise gain a Native prefix. So an entry for a new
		/// class must be copied from the actual managed type name rather than built by a rule.
		/// </summary>
		static System.Type lookup_com_pdftron_pdf_controls_package (string klass)
		{
			if (package_com_pdftron_pdf_controls_mappings == null) {
				// Entries appear in alphabetical order that ignores case. For example,
				// AnnotationToolbarButtonId comes before AnnotIndicatorManger, because 'a' sorts
				// before 'i' once case is ignored. New entries should be placed to keep that
				// order, which every table in this file follows.
				package_com_pdftron_pdf_controls_mappings = new string[]{
					"com/pdftron/pdf/controls/AddPageDialogFragment:pdftron.PDF.Controls.AddPageDialogFragment",
					"com/pdftron/pdf/controls/AddPageDialogFragment$PageColor:pdftron.PDF.Controls.AddPageDialogFragment/PageColor",
					"com/pdftron/pdf/controls/AddPageDialogFragment$PageOrientation:pdftron.PDF.Controls.AddPageDialogFragment/PageOrientation",
					"com/pdftron/pdf/controls/AddPageDialogFragment$PageSize:pdftron.PDF.Controls.AddPageDialogFragment/PageSize",
					"com/pdftron/pdf/controls/AddPageDialogFragment$PageType:pdftron.PDF.Controls.AddPageDialogFragment/PageType",
					"com/pdftron/pdf/controls/AdvancedColorView:pdftron.PDF.Controls.AdvancedColorView",
					"com/pdftron/pdf/controls/AnnotationDialogFragment:pdftron.PDF.Controls.AnnotationDialogFragment",
					"com/pdftron/pdf/controls/AnnotationDialogFragment$AnnotationInfo:pdftron.PDF.Controls.AnnotationDialogFragment/AnnotationInfo",
					"com/pdftron/pdf/controls/AnnotationToolbar:pdftron.PDF.Controls.NativeAnnotationToolbar",
					"com/pdftron/pdf/controls/AnnotationToolbarButtonId:pdftron.PDF.Controls.AnnotationToolbarButtonId",
					"com/pdftron/pdf/controls/AnnotIndicatorManger:pdftron.PDF.Controls.AnnotIndicatorManger",
					"com/pdftron/pdf/controls/AnnotStyleDialogFragment:pdftron.PDF.Controls.AnnotStyleDialogFragment",
					"com/pdftron/pdf/controls/AnnotStyleDialogFragment$Builder:pdftron.PDF.Controls.AnnotStyleDialogFragment/Builder",
					"com/pdftron/pdf/controls/AnnotStyleView:pdftron.PDF.Controls.AnnotStyleView",
					"com/pdftron/pdf/controls/AnnotToolbarOverflowPopupWindow:pdftron.PDF.Controls.AnnotToolbarOverflowPopupWindow",
					"com/pdftron/pdf/controls/BaseToolbar:pdftron.PDF.Controls.BaseToolbar",
					"com/pdftron/pdf/controls/BookmarksTabLayout:pdftron.PDF.Controls.BookmarksTabLayout",
					"com/pdftron/pdf/controls/ColorPickerView:pdftron.PDF.Controls.ColorPickerView",
					"com/pdftron/pdf/controls/ColorPickerView$ColorPagerAdapter:pdftron.PDF.Controls.ColorPickerView/ColorPagerAdapter",
					"com/pdftron/pdf/controls/CustomColorPickerView:pdftron.PDF.Controls.CustomColorPickerView",
					"com/pdftron/pdf/controls/CustomFragmentTabLayout:pdftron.PDF.Controls.CustomFragmentTabLayout",
					"com/pdftron/pdf/controls/CustomFragmentTabLayout$TabInfo:pdftron.PDF.Controls.CustomFragmentTabLayout/TabInfo",
					"com/pdftron/pdf/controls/CustomSizeDialogFragment:pdftron.PDF.Controls.CustomSizeDialogFragment",
					"com/pdftron/pdf/controls/DiffActivity:pdftron.PDF.Controls.DiffActivity",
					"com/pdftron/pdf/controls/DocumentActivity:pdftron.PDF.Controls.DocumentActivity",
					"com/pdftron/pdf/controls/DocumentActivity$IntentBuilder:pdftron.PDF.Controls.DocumentActivity/IntentBuilder",
					"com/pdftron/pdf/controls/DocumentView:pdftron.PDF.Controls.DocumentView",
					"com/pdftron/pdf/controls/DocumentView2:pdftron.PDF.Controls.DocumentView2",
					"com/pdftron/pdf/controls/EditToolbar:pdftron.PDF.Controls.EditToolbar",
					"com/pdftron/pdf/controls/EditToolbarImpl:pdftron.PDF.Controls.EditToolbarImpl",
					"com/pdftron/pdf/controls/FavoriteColorDialogFragment:pdftron.PDF.Controls.FavoriteColorDialogFragment",
					"com/pdftron/pdf/controls/FavoriteColorDialogFragment$FavoriteViewPagerAdapter:pdftron.PDF.Controls.FavoriteColorDialogFragment/FavoriteViewPagerAdapter",
					"com/pdftron/pdf/controls/FindTextOverlay:pdftron.PDF.Controls.NativeFindTextOverlay",
					"com/pdftron/pdf/controls/FormToolbar:pdftron.PDF.Controls.FormToolbar",
					"com/pdftron/pdf/controls/InsectHandlerToolbar:pdftron.PDF.Controls.InsectHandlerToolbar",
					"com/pdftron/pdf/controls/MirrorSeekBar:pdftron.PDF.Controls.MirrorSeekBar",
					"com/pdftron/pdf/controls/NavigationListDialogFragment:pdftron.PDF.Controls.NavigationListDialogFragment",
					"com/pdftron/pdf/controls/OutlineDialogFragment:pdftron.PDF.Controls.OutlineDialogFragment",
					"com/pdftron/pdf/controls/PageIndicatorLayout:pdftron.PDF.Controls.PageIndicatorLayout",
					"com/pdftron/pdf/controls/PasswordDialogFragment:pdftron.PDF.Controls.PasswordDialogFragment",
					"com/pdftron/pdf/controls/PdfViewCtrlTabBaseFragment:pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment",
					"com/pdftron/pdf/controls/PdfViewCtrlTabBaseFragment$RegionSingleTap:pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment/RegionSingleTap",
					"com/pdftron/pdf/controls/PdfViewCtrlTabBaseFragment$SaveFolderWrapper:pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment/SaveFolderWrapper",
					"com/pdftron/pdf/controls/PdfViewCtrlTabFragment:pdftron.PDF.Controls.PdfViewCtrlTabFragment",
					"com/pdftron/pdf/controls/PdfViewCtrlTabFragment2:pdftron.PDF.Controls.PdfViewCtrlTabFragment2",
					"com/pdftron/pdf/controls/PdfViewCtrlTabHostBaseFragment:pdftron.PDF.Controls.PdfViewCtrlTabHostBaseFragment",
					"com/pdftron/pdf/controls/PdfViewCtrlTabHostFragment:pdftron.PDF.Controls.PdfViewCtrlTabHostFragment",
					"com/pdftron/pdf/controls/PdfViewCtrlTabHostFragment2:pdftron.PDF.Controls.PdfViewCtrlTabHostFragment2",
					"com/pdftron/pdf/controls/PresetColorGridView:pdftron.PDF.Controls.PresetColorGridView",
					"com/pdftron/pdf/controls/PrintAnnotationsSummaryDialogFragment:pdftron.PDF.Controls.PrintAnnotationsSummaryDialogFragment",
					"com/pdftron/pdf/controls/ReflowControl:pdftron.PDF.Controls.NativeReflowControl",
					"com/pdftron/pdf/controls/ReflowPagerAdapter:pdftron.PDF.Controls.ReflowPagerAdapter",
					"com/pdftron/pdf/controls/RubberStampDialogFragment:pdftron.PDF.Controls.RubberStampDialogFragment",
					"com/pdftron/pdf/controls/SearchResultsView:pdftron.PDF.Controls.SearchResultsView",
					"com/pdftron/pdf/controls/SearchResultsView$SearchResultStatus:pdftron.PDF.Controls.SearchResultsView/SearchResultStatus",
					"com/pdftron/pdf/controls/SearchResultsView$Section:pdftron.PDF.Controls.SearchResultsView/Section",
					"com/pdftron/pdf/controls/SearchToolbar:pdftron.PDF.Controls.NativeSearchToolbar",
					"com/pdftron/pdf/controls/ThumbnailSlider:pdftron.PDF.Controls.NativeThumbnailSlider",
					"com/pdftron/pdf/controls/ThumbnailsViewFilterMode:pdftron.PDF.Controls.ThumbnailsViewFilterMode",
					"com/pdftron/pdf/controls/ThumbnailsViewFilterMode$Factory:pdftron.PDF.Controls.ThumbnailsViewFilterMode/Factory",
					"com/pdftron/pdf/controls/ThumbnailsViewFragment:pdftron.PDF.Controls.ThumbnailsViewFragment",
					"com/pdftron/pdf/controls/ThumbnailsViewFragment$FilterModes:pdftron.PDF.Controls.ThumbnailsViewFragment/FilterModes",
					"com/pdftron/pdf/controls/UndoRedoPopupWindow:pdftron.PDF.Controls.UndoRedoPopupWindow",
					"com/pdftron/pdf/controls/UserBookmarkDialogFragment:pdftron.PDF.Controls.UserBookmarkDialogFragment",
					"com/pdftron/pdf/controls/UserCropDialogFragment:pdftron.PDF.Controls.UserCropDialogFragment",
					"com/pdftron/pdf/controls/UserCropSelectionDialogFragment:pdftron.PDF.Controls.UserCropSelectionDialogFragment",
				};
			}
			// A Java class from this package that has no entry, such as one added on the Java side
			// but never bound, yields null here instead of an exception. This follows from the
			// null handling in Lookup.
			return Lookup (package_com_pdftron_pdf_controls_mappings, klass);
		}

		/// <summary>
		/// This resolves names in dialog/annotlist. The managed namespace is written
		/// Dialog.AnnotList with different capitalisation from the Java path, and three inner
		/// classes are listed: AnnotationFilterDialogFragment$Theme,
		/// AnnotationListFilterInfo$FilterState and AnnotationListSorter$Factory, each mapped with
		/// '/' in place of '$'.
		/// </summary>
		static System.Type lookup_com_pdftron_pdf_dialog_annotlist_package (string klass)
		{
			if (package_com_pdftron_pdf_dialog_annotlist_mappings == null) {
				package_com_pdftron_pdf_dialog_annotlist_mappings = new string[]{
					"com/pdftron/pdf/dialog/annotlist/AnnotationFilterDialogFragment:pdftron.PDF.Dialog.AnnotList.AnnotationFilterDialogFragment",
					"com/pdftron/pdf/dialog/annotlist/AnnotationFilterDialogFragment$Theme:pdftron.PDF.Dialog.AnnotList.AnnotationFilterDialogFragment/Theme",
					"com/pdftron/pdf/dialog/annotlist/AnnotationListFilterInfo:pdftron.PDF.Dialog.AnnotList.AnnotationListFilterInfo",
					"com/pdftron/pdf/dialog/annotlist/AnnotationListFilterInfo$FilterState:pdftron.PDF.Dialog.AnnotList.AnnotationListFilterInfo/FilterState",
					"com/pdftron/pdf/dialog/annotlist/AnnotationListFilterUtil:pdftron.PDF.Dialog.AnnotList.AnnotationListFilterUtil",
					"com/pdftron/pdf/dialog/annotlist/AnnotationListSorter:pdftron.PDF.Dialog.AnnotList.AnnotationListSorter",
					"com/pdftron/pdf/dialog/annotlist/AnnotationListSorter$Factory:pdftron.PDF.Dialog.AnnotList.AnnotationListSorter/Factory",
					"com/pdftron/pdf/dialog/annotlist/AnnotationListSortOrder:pdftron.PDF.Dialog.AnnotList.AnnotationListSortOrder",
					"com/pdftron/pdf/dialog/annotlist/AnnotationListUtil:pdftron.PDF.Dialog.AnnotList.AnnotationListUtil",
					"com/pdftron/pdf/dialog/annotlist/BaseAnnotationListSorter:pdftron.PDF.Dialog.AnnotList.BaseAnnotationListSorter",
				};
			}
			return Lookup (package_com_pdftron_pdf_dialog_annotlist_mappings, klass);
		}

		/// <summary>
		/// This resolves names in dialog/annotlist/model: seven filter item classes, from
		/// AnnotationFilterAuthorItem to AnnotationFilterTypeItem, all mapped one-to-one into the
		/// managed AnnotList.Model namespace under the same simple names.
		/// </summary>
		static System.Type lookup_com_pdftron_pdf_dialog_annotlist_model_package (string klass)
		{
			if (package_com_pdftron_pdf_dialog_annotlist_model_mappings == null) {
				package_com_pdftron_pdf_dialog_annotlist_model_mappings = new string[]{
					"com/pdftron/pdf/dialog/annotlist/model/AnnotationFilterAuthorItem:pdftron.PDF.Dialog.AnnotList.Model.AnnotationFilterAuthorItem",
					"com/pdftron/pdf/dialog/annotlist/model/AnnotationFilterColorItem:pdftron.PDF.Dialog.AnnotList.Model.AnnotationFilterColorItem",
					"com/pdftron/pdf/dialog/annotlist/model/AnnotationFilterHeaderItem:pdftron.PDF.Dialog.AnnotList.Model.AnnotationFilterHeaderItem",
					"com/pdftron/pdf/dialog/annotlist/model/AnnotationFilterItem:pdftron.PDF.Dialog.AnnotList.Model.AnnotationFilterItem",
					"com/pdftron/pdf/dialog/annotlist/model/AnnotationFilterReviewStatusItem:pdftron.PDF.Dialog.AnnotList.Model.AnnotationFilterReviewStatusItem",
					"com/pdftron/pdf/dialog/annotlist/model/AnnotationFilterStateItem:pdftron.PDF.Dialog.AnnotList.Model.AnnotationFilterStateItem",
					"com/pdftron/pdf/dialog/annotlist/model/AnnotationFilterTypeItem:pdftron.PDF.Dialog.AnnotList.Model.AnnotationFilterTypeItem",
				};
			}
			return Lookup (package_com_pdftron_pdf_dialog_annotlist_model_mappings, klass);
		}

		/// <summary>
		/// This resolves names in dialog/base, whose table has a single entry,
		/// BaseBottomDialogFragment. A one-entry table still goes through the same lazy build and
		/// Lookup path as the larger ones.
		/// </summary>
		static System.Type lookup_com_pdftron_pdf_dialog_base_package (string klass)
		{
			if (package_com_pdftron_pdf_dialog_base_mappings == null) {
				package_com_pdftron_pdf_dialog_base_mappings = new string[]{
					"com/pdftron/pdf/dialog/base/BaseBottomDialogFragment:pdftron.PDF.Dialog.Base.BaseBottomDialogFragment",
				};
			}
			return Lookup (package_com_pdftron_pdf_dialog_base_mappings, klass);
		}

		/// <summary>
		/// This resolves names in the dialog package itself. Its table lists only classes directly
		/// in dialog, such as BookmarksDialogFragment, RotateDialogFragment and
		/// ViewModePickerDialogFragment, along with their inner types: DialogMode, CustomViewPager,
		/// and the ViewModePicker adapters and items.
		/// </summary>
		static System.Type lookup_com_pdftron_pdf_dialog_package (string klass)
		{
			if (package_com_pdftron_pdf_dialog_mappings == null) {
				package_com_pdftron_pdf_dialog_mappings = new string[]{
					"com/pdftron/pdf/dialog/BookmarksDialogFragment:pdftron.PDF.Dialog.BookmarksDialogFragment",
					"com/pdftron/pdf/dialog/BookmarksDialogFragment$DialogMode:pdftron.PDF.Dialog.BookmarksDialogFragment/DialogMode",
					"com/pdftron/pdf/dialog/CreateCustomStampDialogFragment:pdftron.PDF.Dialog.CreateCustomStampDialogFragment",
					"com/pdftron/pdf/dialog/CustomColorModeDialogFragment:pdftron.PDF.Dialog.CustomColorModeDialogFragment",
					"com/pdftron/pdf/dialog/CustomColorModeDialogFragment$CustomViewPager:pdftron.PDF.Dialog.CustomColorModeDialogFragment/CustomViewPager",
					"com/pdftron/pdf/dialog/CustomStampPickerFragment:pdftron.PDF.Dialog.CustomStampPickerFragment",
					"com/pdftron/pdf/dialog/OptimizeDialogFragment:pdftron.PDF.Dialog.OptimizeDialogFragment",
					"com/pdftron/pdf/dialog/PortfolioDialogFragment:pdftron.PDF.Dialog.PortfolioDialogFragment",
					"com/pdftron/pdf/dialog/RotateDialogFragment:pdftron.PDF.Dialog.RotateDialogFragment",
					"com/pdftron/pdf/dialog/SimpleDateTimePickerFragment:pdftron.PDF.Dialog.SimpleDateTimePickerFragment",
					"com/pdftron/pdf/dialog/SoundDialogFragment:pdftron.PDF.Dialog.SoundDialogFragment",
					"com/pdftron/pdf/dialog/StandardRubberStampPickerFragment:pdftron.PDF.Dialog.StandardRubberStampPickerFragment",
					"com/pdftron/pdf/dialog/ViewModePickerDialogFragment:pdftron.PDF.Dialog.ViewModePickerDialogFragment",
					"com/pdftron/pdf/dialog/ViewModePickerDialogFragment$SeparatedListAdapter:pdftron.PDF.Dialog.ViewModePickerDialogFragment/SeparatedListAdapter",
					"com/pdftron/pdf/dialog/ViewModePickerDialogFragment$ViewModeEntryAdapter:pdftron.PDF.Dialog.ViewModePickerDialogFragment/ViewModeEntryAdapter",
					"com/pdftron/pdf/dialog/ViewModePickerDialogFragment$ViewModePickerItems:pdftron.PDF.Dialog.ViewModePickerDialogFragment/ViewModePickerItems",
				};
			}
			// A name from a dialog subpackage, for example one under dialog/signature, is not
			// found in this table. TypeManager routes such a name to that subpackage's own
			// delegate, which was registered separately.
			return Lookup (package_com_pdftron_pdf_dialog_mappings, klass);
		}

		/// <summary>
		/// This resolves names in dialog/diffing, which holds two classes,
		/// DiffOptionsDialogFragment and DiffUtils, mapped to the managed Dialog.Diffing namespace.
		/// </summary>
		static System.Type lookup_com_pdftron_pdf_dialog_diffing_package (string klass)
		{
			if (package_com_pdftron_pdf_dialog_diffing_mappings == null) {
				package_com_pdftron_pdf_dialog_diffing_mappings = new string[]{
					"com/pdftron/pdf/dialog/diffing/DiffOptionsDialogFragment:pdftron.PDF.Dialog.Diffing.DiffOptionsDialogFragment",
					"com/pdftron/pdf/dialog/diffing/DiffUtils:pdftron.PDF.Dialog.Diffing.DiffUtils",
				};
			}
			return Lookup (package_com_pdftron_pdf_dialog_diffing_mappings, klass);
		}

		/// <summary>
		/// This resolves names in dialog/digitalsignature: five classes covering the signature info
		/// dialog, the user input fragment, the view model and SignatureInfoView, all in the
		/// managed Dialog.DigitalSignature namespace.
		/// </summary>
		static System.Type lookup_com_pdftron_pdf_dialog_digitalsignature_package (string klass)
		{
			if (package_com_pdftron_pdf_dialog_digitalsignature_mappings == null) {
				package_com_pdftron_pdf_dialog_digitalsignature_mappings = new string[]{
					"com/pdftron/pdf/dialog/digitalsignature/DialogSignatureInfo:pdftron.PDF.Dialog.DigitalSignature.DialogSignatureInfo",
					"com/pdftron/pdf/dialog/digitalsignature/DigitalSignatureDialogFragment:pdftron.PDF.Dialog.DigitalSignature.DigitalSignatureDialogFragment",
					"com/pdftron/pdf/dialog/digitalsignature/DigitalSignatureUserInputFragment:pdftron.PDF.Dialog.DigitalSignature.DigitalSignatureUserInputFragment",
					"com/pdftron/pdf/dialog/digitalsignature/DigitalSignatureViewModel:pdftron.PDF.Dialog.DigitalSignature.DigitalSignatureViewModel",
					"com/pdftron/pdf/dialog/digitalsignature/SignatureInfoView:pdftron.PDF.Dialog.DigitalSignature.SignatureInfoView",
				};
			}
			return Lookup (package_com_pdftron_pdf_dialog_digitalsignature_mappings, klass);
		}

		/// <summary>
		/// This resolves names in dialog/measure: CalibrateDialog, CalibrateResult and
		/// CalibrateViewModel, mapped under Dialog.Measure with their simple names unchanged.
		/// </summary>
		static System.Type lookup_com_pdftron_pdf_dialog_measure_package (string klass)
		{
			if (package_com_pdftron_pdf_dialog_measure_mappings == null) {
				package_com_pdftron_pdf_dialog_measure_mappings = new string[]{
					"com/pdftron/pdf/dialog/measure/CalibrateDialog:pdftron.PDF.Dialog.Measure.CalibrateDialog",
					"com/pdftron/pdf/dialog/measure/CalibrateResult:pdftron.PDF.Dialog.Measure.CalibrateResult",
					"com/pdftron/pdf/dialog/measure/CalibrateViewModel:pdftron.PDF.Dialog.Measure.CalibrateViewModel",
				};
			}
			return Lookup (package_com_pdftron_pdf_dialog_measure_mappings, klass);
		}

		/// <summary>
		/// This resolves names in dialog/menueditor. Besides the adapters, fragments and view
		/// model, it maps the inner enum-like MenuEditorEvent$Type to MenuEditorEvent/Type. The
		/// item classes of the menueditor/model subpackage are kept in the next method's table.
		/// </summary>
		static System.Type lookup_com_pdftron_pdf_dialog_menueditor_package (string klass)
		{
			if (package_com_pdftron_pdf_dialog_menueditor_mappings == null) {
				package_com_pdftron_pdf_dialog_menueditor_mappings = new string[]{
					"com/pdftron/pdf/dialog/menueditor/MenuCreatorAdapter:pdftron.PDF.Dialog.MenuEditor.MenuCreatorAdapter",
					"com/pdftron/pdf/dialog/menueditor/MenuCreatorDialogFragment:pdftron.PDF.Dialog.MenuEditor.MenuCreatorDialogFragment",
					"com/pdftron/pdf/dialog/menueditor/MenuEditorAdapter:pdftron.PDF.Dialog.MenuEditor.MenuEditorAdapter",
					"com/pdftron/pdf/dialog/menueditor/MenuEditorDialogFragment:pdftron.PDF.Dialog.MenuEditor.MenuEditorDialogFragment",
					"com/pdftron/pdf/dialog/menueditor/MenuEditorEvent:pdftron.PDF.Dialog.MenuEditor.MenuEditorEvent",
					"com/pdftron/pdf/dialog/menueditor/MenuEditorEvent$Type:pdftron.PDF.Dialog.MenuEditor.MenuEditorEvent/Type",
					"com/pdftron/pdf/dialog/menueditor/MenuEditorViewModel:pdftron.PDF.Dialog.MenuEditor.MenuEditorViewModel",
				};
			}
			return Lookup (package_com_pdftron_pdf_dialog_menueditor_mappings, klass);
		}

		/// <summary>
		/// This resolves names in dialog/menueditor/model, whose two entries, MenuEditorItemContent
		/// and MenuEditorItemHeader, map into the managed MenuEditor.Model namespace.
		/// </summary>
		static System.Type lookup_com_pdftron_pdf_dialog_menueditor_model_package (string klass)
		{
			if (package_com_pdftron_pdf_dialog_menueditor_model_mappings == null) {
				package_com_pdftron_pdf_dialog_menueditor_model_mappings = new string[]{
					"com/pdftron/pdf/dialog/menueditor/model/MenuEditorItemContent:pdftron.PDF.Dialog.MenuEditor.Model.MenuEditorItemContent",
					"com/pdftron/pdf/dialog/menueditor/model/MenuEditorItemHeader:pdftron.PDF.Dialog.MenuEditor.Model.MenuEditorItemHeader",
				};
			}
			return Lookup (package_com_pdftron_pdf_dialog_menueditor_model_mappings, klass);
		}

		/// <summary>
		/// This resolves names in dialog/pagelabel: the dialog, the setting, its view model and
		/// PageLabelUtils, each mapped to the same simple name under Dialog.PageLabel.
		/// </summary>
		static System.Type lookup_com_pdftron_pdf_dialog_pagelabel_package (string klass)
		{
			if (package_com_pdftron_pdf_dialog_pagelabel_mappings == null) {
				package_com_pdftron_pdf_dialog_pagelabel_mappings = new string[]{
					"com/pdftron/pdf/dialog/pagelabel/PageLabelDialog:pdftron.PDF.Dialog.PageLabel.PageLabelDialog",
					"com/pdftron/pdf/dialog/pagelabel/PageLabelSetting:pdftron.PDF.Dialog.PageLabel.PageLabelSetting",
					"com/pdftron/pdf/dialog/pagelabel/PageLabelSettingViewModel:pdftron.PDF.Dialog.PageLabel.PageLabelSettingViewModel",
					"com/pdftron/pdf/dialog/pagelabel/PageLabelUtils:pdftron.PDF.Dialog.PageLabel.PageLabelUtils",
				};
			}
			return Lookup (package_com_pdftron_pdf_dialog_pagelabel_mappings, klass);
		}

		/// <summary>
		/// This resolves names in dialog/pdflayer. The inner class PdfLayerUtils$LayerInfo is
		/// listed separately from PdfLayerUtils, so both the helper and its nested info type can be
		/// resolved.
		/// </summary>
		static System.Type lookup_com_pdftron_pdf_dialog_pdflayer_package (string klass)
		{
			if (package_com_pdftron_pdf_dialog_pdflayer_mappings == null) {
				package_com_pdftron_pdf_dialog_pdflayer_mappings = new string[]{
					"com/pdftron/pdf/dialog/pdflayer/PdfLayerDialog:pdftron.PDF.Dialog.PdfLayer.PdfLayerDialog",
					"com/pdftron/pdf/dialog/pdflayer/PdfLayerUtils:pdftron.PDF.Dialog.PdfLayer.PdfLayerUtils",
					"com/pdftron/pdf/dialog/pdflayer/PdfLayerUtils$LayerInfo:pdftron.PDF.Dialog.PdfLayer.PdfLayerUtils/LayerInfo",
					"com/pdftron/pdf/dialog/pdflayer/PdfLayerView:pdftron.PDF.Dialog.PdfLayer.PdfLayerView",
				};
			}
			return Lookup (package_com_pdftron_pdf_dialog_pdflayer_mappings, klass);
		}

		/// <summary>
		/// This resolves names in dialog/redaction: the page and search redaction dialog fragments.
		/// The redaction classes of the widget and viewmodel packages are kept in their own tables
		/// further down.
		/// </summary>
		static System.Type lookup_com_pdftron_pdf_dialog_redaction_package (string klass)
		{
			if (package_com_pdftron_pdf_dialog_redaction_mappings == null) {
				package_com_pdftron_pdf_dialog_redaction_mappings = new string[]{
					"com/pdftron/pdf/dialog/redaction/PageRedactionDialogFragment:pdftron.PDF.Dialog.Redaction.PageRedactionDialogFragment",
					"com/pdftron/pdf/dialog/redaction/SearchRedactionDialogFragment:pdftron.PDF.Dialog.Redaction.SearchRedactionDialogFragment",
				};
			}
			return Lookup (package_com_pdftron_pdf_dialog_redaction_mappings, klass);
		}

		/// <summary>
		/// This resolves names in dialog/signature: the create, saved-picker and main dialog
		/// fragments, their builder and adapter, and the inner SignatureDialogFragment$DialogMode.
		/// The dialog package's BookmarksDialogFragment has its own separate DialogMode, held in
		/// that package's table.
		/// </summary>
		static System.Type lookup_com_pdftron_pdf_dialog_signature_package (string klass)
		{
			if (package_com_pdftron_pdf_dialog_signature_mappings == null) {
				package_com_pdftron_pdf_dialog_signature_mappings = new string[]{
					"com/pdftron/pdf/dialog/signature/CreateSignatureFragment:pdftron.PDF.Dialog.Signature.CreateSignatureFragment",
					"com/pdftron/pdf/dialog/signature/SavedSignaturePickerFragment:pdftron.PDF.Dialog.Signature.SavedSignaturePickerFragment",
					"com/pdftron/pdf/dialog/signature/SignatureDialogFragment:pdftron.PDF.Dialog.Signature.SignatureDialogFragment",
					"com/pdftron/pdf/dialog/signature/SignatureDialogFragment$DialogMode:pdftron.PDF.Dialog.Signature.SignatureDialogFragment/DialogMode",
					"com/pdftron/pdf/dialog/signature/SignatureDialogFragmentBuilder:pdftron.PDF.Dialog.Signature.SignatureDialogFragmentBuilder",
					"com/pdftron/pdf/dialog/signature/SignatureFragmentAdapter:pdftron.PDF.Dialog.Signature.SignatureFragmentAdapter",
				};
			}
			return Lookup (package_com_pdftron_pdf_dialog_signature_mappings, klass);
		}

		/// <summary>
		/// This resolves names in dialog/simpleinput. Here the managed namespace is written
		/// Dialog.Simpleinput with a lower-case i, which differs from the capitalisation used by
		/// neighbouring packages. Entries must keep this exact spelling, because it is the name
		/// that Type.GetType receives.
		/// </summary>
		static System.Type lookup_com_pdftron_pdf_dialog_simpleinput_package (string klass)
		{
			if (package_com_pdftron_pdf_dialog_simpleinput_mappings == null) {
				package_com_pdftron_pdf_dialog_simpleinput_mappings = new string[]{
					"com/pdftron/pdf/dialog/simpleinput/TextInputDialog:pdftron.PDF.Dialog.Simpleinput.TextInputDialog",
					"com/pdftron/pdf/dialog/simpleinput/TextInputResult:pdftron.PDF.Dialog.Simpleinput.TextInputResult",
					"com/pdftron/pdf/dialog/simpleinput/TextInputViewModel:pdftron.PDF.Dialog.Simpleinput.TextInputViewModel",
				};
			}
			return Lookup (package_com_pdftron_pdf_dialog_simpleinput_mappings, klass);
		}

		/// <summary>
		/// This resolves names in dialog/simplelist, whose two classes, a touch helper callback and
		/// a view holder, map into a namespace spelled Dialog.SimpleList.
		/// </summary>
		static System.Type lookup_com_pdftron_pdf_dialog_simplelist_package (string klass)
		{
			if (package_com_pdftron_pdf_dialog_simplelist_mappings == null) {
				package_com_pdftron_pdf_dialog_simplelist_mappings = new string[]{
					"com/pdftron/pdf/dialog/simplelist/EditListItemTouchHelperCallback:pdftron.PDF.Dialog.SimpleList.EditListItemTouchHelperCallback",
					"com/pdftron/pdf/dialog/simplelist/EditListViewHolder:pdftron.PDF.Dialog.SimpleList.EditListViewHolder",
				};
			}
			return Lookup (package_com_pdftron_pdf_dialog_simplelist_mappings, klass);
		}

		/// <summary>
		/// This resolves names in dialog/tabswitcher/model, which holds only TabSwitcherItem. In
		/// RegisterPackages it is listed before the parent tabswitcher package, and that order is
		/// harmless because each package name is matched on its own.
		/// </summary>
		static System.Type lookup_com_pdftron_pdf_dialog_tabswitcher_model_package (string klass)
		{
			if (package_com_pdftron_pdf_dialog_tabswitcher_model_mappings == null) {
				package_com_pdftron_pdf_dialog_tabswitcher_model_mappings = new string[]{
					"com/pdftron/pdf/dialog/tabswitcher/model/TabSwitcherItem:pdftron.PDF.Dialog.TabSwitcher.Model.TabSwitcherItem",
				};
			}
			return Lookup (package_com_pdftron_pdf_dialog_tabswitcher_model_mappings, klass);
		}

		/// <summary>
		/// This resolves names in dialog/tabswitcher: the adapter, the dialog fragment, the view
		/// model, and TabSwitcherEvent with its inner Type. It follows the same event-plus-Type
		/// shape as the menueditor table.
		/// </summary>
		static System.Type lookup_com_pdftron_pdf_dialog_tabswitcher_package (string klass)
		{
			if (package_com_pdftron_pdf_dialog_tabswitcher_mappings == null) {
				package_com_pdftron_pdf_dialog_tabswitcher_mappings = new string[]{
					"com/pdftron/pdf/dialog/tabswitcher/TabSwitcherAdapter:pdftron.PDF.Dialog.TabSwitcher.TabSwitcherAdapter",
					"com/pdftron/pdf/dialog/tabswitcher/TabSwitcherDialogFragment:pdftron.PDF.Dialog.TabSwitcher.TabSwitcherDialogFragment",
					"com/pdftron/pdf/dialog/tabswitcher/TabSwitcherEvent:pdftron.PDF.Dialog.TabSwitcher.TabSwitcherEvent",
					"com/pdftron/pdf/dialog/tabswitcher/TabSwitcherEvent$Type:pdftron.PDF.Dialog.TabSwitcher.TabSwitcherEvent/Type",
					"com/pdftron/pdf/dialog/tabswitcher/TabSwitcherViewModel:pdftron.PDF.Dialog.TabSwitcher.TabSwitcherViewModel",
				};
			}
			return Lookup (package_com_pdftron_pdf_dialog_tabswitcher_mappings, klass);
		}

		/// <summary>
		/// This resolves names in dialog/toolbarswitcher/button: the regular and compact switcher
		/// buttons and their theme class, mapped under ToolbarSwitcher.Button.
		/// </summary>
		static System.Type lookup_com_pdftron_pdf_dialog_toolbarswitcher_button_package (string klass)
		{
			if (package_com_pdftron_pdf_dialog_toolbarswitcher_button_mappings == null) {
				package_com_pdftron_pdf_dialog_toolbarswitcher_button_mappings = new string[]{
					"com/pdftron/pdf/dialog/toolbarswitcher/button/ToolbarSwitcherButton:pdftron.PDF.Dialog.ToolbarSwitcher.Button.ToolbarSwitcherButton",
					"com/pdftron/pdf/dialog/toolbarswitcher/button/ToolbarSwitcherButtonTheme:pdftron.PDF.Dialog.ToolbarSwitcher.Button.ToolbarSwitcherButtonTheme",
					"com/pdftron/pdf/dialog/toolbarswitcher/button/ToolbarSwitcherCompactButton:pdftron.PDF.Dialog.ToolbarSwitcher.Button.ToolbarSwitcherCompactButton",
				};
			}
			return Lookup (package_com_pdftron_pdf_dialog_toolbarswitcher_button_mappings, klass);
		}

		/// <summary>
		/// This resolves names in dialog/toolbarswitcher/dialog. Three inner classes of
		/// ToolbarSwitcherDialog, namely Builder, ToolbarSwitcherAdapter and
		/// ToolbarSwitcherViewHolder, each get their own '$'-to-'/' entry next to the outer dialog
		/// and its theme.
		/// </summary>
		static System.Type lookup_com_pdftron_pdf_dialog_toolbarswitcher_dialog_package (string klass)
		{
			if (package_com_pdftron_pdf_dialog_toolbarswitcher_dialog_mappings == null) {
				package_com_pdftron_pdf_dialog_toolbarswitcher_dialog_mappings = new string[]{
					"com/pdftron/pdf/dialog/toolbarswitcher/dialog/ToolbarSwitcherDialog:pdftron.PDF.Dialog.ToolbarSwitcher.Dialog.ToolbarSwitcherDialog",
					"com/pdftron/pdf/dialog/toolbarswitcher/dialog/ToolbarSwitcherDialog$Builder:pdftron.PDF.Dialog.ToolbarSwitcher.Dialog.ToolbarSwitcherDialog/Builder",
					"com/pdftron/pdf/dialog/toolbarswitcher/dialog/ToolbarSwitcherDialog$ToolbarSwitcherAdapter:pdftron.PDF.Dialog.ToolbarSwitcher.Dialog.ToolbarSwitcherDialog/ToolbarSwitcherAdapter",
					"com/pdftron/pdf/dialog/toolbarswitcher/dialog/ToolbarSwitcherDialog$ToolbarSwitcherViewHolder:pdftron.PDF.Dialog.ToolbarSwitcher.Dialog.ToolbarSwitcherDialog/ToolbarSwitcherViewHolder",
					"com/pdftron/pdf/dialog/toolbarswitcher/dialog/ToolbarSwitcherDialogTheme:pdftron.PDF.Dialog.ToolbarSwitcher.Dialog.ToolbarSwitcherDialogTheme",
				};
			}
			return Lookup (package_com_pdftron_pdf_dialog_toolbarswitcher_dialog_mappings, klass);
		}

		/// <summary>
		/// This resolves names in dialog/toolbarswitcher/model: ToolbarSwitcherItem and
		/// ToolbarSwitcherState, mapped under ToolbarSwitcher.Model.
		/// </summary>
		static System.Type lookup_com_pdftron_pdf_dialog_toolbarswitcher_model_package (string klass)
		{
			if (package_com_pdftron_pdf_dialog_toolbarswitcher_model_mappings == null) {
				package_com_pdftron_pdf_dialog_toolbarswitcher_model_mappings = new string[]{
					"com/pdftron/pdf/dialog/toolbarswitcher/model/ToolbarSwitcherItem:pdftron.PDF.Dialog.ToolbarSwitcher.Model.ToolbarSwitcherItem",
					"com/pdftron/pdf/dialog/toolbarswitcher/model/ToolbarSwitcherState:pdftron.PDF.Dialog.ToolbarSwitcher.Model.ToolbarSwitcherState",
				};
			}
			return Lookup (package_com_pdftron_pdf_dialog_toolbarswitcher_model_mappings, klass);
		}

		/// <summary>
		/// This resolves names in the toolbarswitcher package itself, which holds only
		/// ToolbarSwitcherViewModel. Its button, dialog and model subpackages are each registered
		/// separately.
		/// </summary>
		static System.Type lookup_com_pdftron_pdf_dialog_toolbarswitcher_package (string klass)
		{
			if (package_com_pdftron_pdf_dialog_toolbarswitcher_mappings == null) {
				package_com_pdftron_pdf_dialog_toolbarswitcher_mappings = new string[]{
					"com/pdftron/pdf/dialog/toolbarswitcher/ToolbarSwitcherViewModel:pdftron.PDF.Dialog.ToolbarSwitcher.ToolbarSwitcherViewModel",
				};
			}
			return Lookup (package_com_pdftron_pdf_dialog_toolbarswitcher_mappings, klass);
		}

		/// <summary>
		/// This resolves names in dialog/watermark: WatermarkDialog and WatermarkUtil under
		/// Dialog.Watermark.
		/// </summary>
		static System.Type lookup_com_pdftron_pdf_dialog_watermark_package (string klass)
		{
			if (package_com_pdftron_pdf_dialog_watermark_mappings == null) {
				package_com_pdftron_pdf_dialog_watermark_mappings = new string[]{
					"com/pdftron/pdf/dialog/watermark/WatermarkDialog:pdftron.PDF.Dialog.Watermark.WatermarkDialog",
					"com/pdftron/pdf/dialog/watermark/WatermarkUtil:pdftron.PDF.Dialog.Watermark.WatermarkUtil",
				};
			}
			return Lookup (package_com_pdftron_pdf_dialog_watermark_mappings, klass);
		}

		/// <summary>
		/// This resolves names in dialog/widgetchoice: the choice dialog fragment, its result and
		/// its view model, mapped into a namespace spelled Dialog.WidgetChoice.
		/// </summary>
		static System.Type lookup_com_pdftron_pdf_dialog_widgetchoice_package (string klass)
		{
			if (package_com_pdftron_pdf_dialog_widgetchoice_mappings == null) {
				package_com_pdftron_pdf_dialog_widgetchoice_mappings = new string[]{
					"com/pdftron/pdf/dialog/widgetchoice/ChoiceDialogFragment:pdftron.PDF.Dialog.WidgetChoice.ChoiceDialogFragment",
					"com/pdftron/pdf/dialog/widgetchoice/ChoiceResult:pdftron.PDF.Dialog.WidgetChoice.ChoiceResult",
					"com/pdftron/pdf/dialog/widgetchoice/ChoiceViewModel:pdftron.PDF.Dialog.WidgetChoice.ChoiceViewModel",
				};
			}
			return Lookup (package_com_pdftron_pdf_dialog_widgetchoice_mappings, klass);
		}

		/// <summary>
		/// This resolves names in interfaces/builder, whose single entry is
		/// SkeletalFragmentBuilder. Interfaces in any other interfaces subpackage are not covered
		/// by this table.
		/// </summary>
		static System.Type lookup_com_pdftron_pdf_interfaces_builder_package (string klass)
		{
			if (package_com_pdftron_pdf_interfaces_builder_mappings == null) {
				package_com_pdftron_pdf_interfaces_builder_mappings = new string[]{
					"com/pdftron/pdf/interfaces/builder/SkeletalFragmentBuilder:pdftron.PDF.Interfaces.Builder.SkeletalFragmentBuilder",
				};
			}
			return Lookup (package_com_pdftron_pdf_interfaces_builder_mappings, klass);
		}

		/// <summary>
		/// This resolves names in the model package: annotation style and property types, stamp
		/// options and appearances, file info, measure and ruler items, and tab info. The inner
		/// class AnnotationProperty$Property is the only nested entry.
		/// </summary>
		static System.Type lookup_com_pdftron_pdf_model_package (string klass)
		{
			if (package_com_pdftron_pdf_model_mappings == null) {
				package_com_pdftron_pdf_model_mappings = new string[]{
					"com/pdftron/pdf/model/AnnotationProperty:pdftron.PDF.Model.AnnotationProperty",
					"com/pdftron/pdf/model/AnnotationProperty$Property:pdftron.PDF.Model.AnnotationProperty/Property",
					"com/pdftron/pdf/model/AnnotReviewState:pdftron.PDF.Model.AnnotReviewState",
					"com/pdftron/pdf/model/AnnotStyle:pdftron.PDF.Model.AnnotStyle",
					"com/pdftron/pdf/model/AnnotStyleProperty:pdftron.PDF.Model.AnnotStyleProperty",
					"com/pdftron/pdf/model/CustomStampOption:pdftron.PDF.Model.CustomStampOption",
					"com/pdftron/pdf/model/CustomStampPreviewAppearance:pdftron.PDF.Model.CustomStampPreviewAppearance",
					"com/pdftron/pdf/model/ExternalFileInfo:pdftron.PDF.Model.ExternalFileInfo",
					"com/pdftron/pdf/model/FileInfo:pdftron.PDF.Model.FileInfo",
					"com/pdftron/pdf/model/FontResource:pdftron.PDF.Model.FontResource",
					"com/pdftron/pdf/model/FreeTextCacheStruct:pdftron.PDF.Model.FreeTextCacheStruct",
					"com/pdftron/pdf/model/FreeTextInfo:pdftron.PDF.Model.FreeTextInfo",
					"com/pdftron/pdf/model/GroupedItem:pdftron.PDF.Model.GroupedItem",
					"com/pdftron/pdf/model/MeasureInfo:pdftron.PDF.Model.MeasureInfo",
					"com/pdftron/pdf/model/OptimizeParams:pdftron.PDF.Model.OptimizeParams",
					"com/pdftron/pdf/model/PdfViewCtrlTabInfo:pdftron.PDF.Model.PdfViewCtrlTabInfo",
					"com/pdftron/pdf/model/RotateInfo:pdftron.PDF.Model.RotateInfo",
					"com/pdftron/pdf/model/RulerItem:pdftron.PDF.Model.RulerItem",
					"com/pdftron/pdf/model/StandardStampOption:pdftron.PDF.Model.StandardStampOption",
					"com/pdftron/pdf/model/StandardStampPreviewAppearance:pdftron.PDF.Model.StandardStampPreviewAppearance",
					"com/pdftron/pdf/model/UserBookmarkItem:pdftron.PDF.Model.UserBookmarkItem",
				};
			}
			return Lookup (package_com_pdftron_pdf_model_mappings, klass);
		}

		/// <summary>
		/// This resolves names in model/ink: InkItem and PressureInkItem, mapped under Model.Ink.
		/// </summary>
		static System.Type lookup_com_pdftron_pdf_model_ink_package (string klass)
		{
			if (package_com_pdftron_pdf_model_ink_mappings == null) {
				package_com_pdftron_pdf_model_ink_mappings = new string[]{
					"com/pdftron/pdf/model/ink/InkItem:pdftron.PDF.Model.Ink.InkItem",
					"com/pdftron/pdf/model/ink/PressureInkItem:pdftron.PDF.Model.Ink.PressureInkItem",
				};
			}
			return Lookup (package_com_pdftron_pdf_model_ink_mappings, klass);
		}

		/// <summary>
		/// This resolves names in the tools package, the largest table in the file, with creation,
		/// editing and dialog tools and the tool manager. Two entries break the plain pattern.
		/// CustomRelativeLayout maps to NativeCustomRelativeLayout. The doubly nested
		/// ToolManager$AdvancedAnnotationListener$AnnotAction maps to
		/// ToolManager/AdvancedAnnotationListenerAnnotAction, with the two inner names joined into
		/// one managed nested type name.
		/// </summary>
		static System.Type lookup_com_pdftron_pdf_tools_package (string klass)
		{
			if (package_com_pdftron_pdf_tools_mappings == null) {
				// Inner types listed here are Eraser$EraserType, Eraser$InkEraserMode,
				// AnnotEditRectGroup$SelectionMode, QuickMenu$FadeOutAnimListener,
				// RectCreate$BorderEffect and ToolManager$ToolMode. Each needs its own entry,
				// because a lookup for the outer class does not cover them.
				package_com_pdftron_pdf_tools_mappings = new string[]{
					"com/pdftron/pdf/tools/AdvancedShapeCreate:pdftron.PDF.Tools.AdvancedShapeCreate",
					"com/pdftron/pdf/tools/AnnotEdit:pdftron.PDF.Tools.AnnotEdit",
					"com/pdftron/pdf/tools/AnnotEditAdvancedShape:pdftron.PDF.Tools.AnnotEditAdvancedShape",
					"com/pdftron/pdf/tools/AnnotEditLine:pdftron.PDF.Tools.AnnotEditLine",
					"com/pdftron/pdf/tools/AnnotEditRectGroup:pdftron.PDF.Tools.AnnotEditRectGroup",
					"com/pdftron/pdf/tools/AnnotEditRectGroup$SelectionMode:pdftron.PDF.Tools.AnnotEditRectGroup/SelectionMode",
					"com/pdftron/pdf/tools/AnnotEditTextMarkup:pdftron.PDF.Tools.AnnotEditTextMarkup",
					"com/pdftron/pdf/tools/AnnotManager:pdftron.PDF.Tools.AnnotManager",
					"com/pdftron/pdf/tools/AreaMeasureCreate:pdftron.PDF.Tools.AreaMeasureCreate",
					"com/pdftron/pdf/tools/ArrowCreate:pdftron.PDF.Tools.ArrowCreate",
					"com/pdftron/pdf/tools/BaseTool:pdftron.PDF.Tools.BaseTool",
					"com/pdftron/pdf/tools/BuildConfig:pdftron.PDF.Tools.BuildConfig",
					"com/pdftron/pdf/tools/CalloutCreate:pdftron.PDF.Tools.CalloutCreate",
					"com/pdftron/pdf/tools/CheckboxFieldCreate:pdftron.PDF.Tools.CheckboxFieldCreate",
					"com/pdftron/pdf/tools/ChoiceFieldCreate:pdftron.PDF.Tools.ChoiceFieldCreate",
					"com/pdftron/pdf/tools/CloudCreate:pdftron.PDF.Tools.CloudCreate",
					"com/pdftron/pdf/tools/ComboBoxFieldCreate:pdftron.PDF.Tools.ComboBoxFieldCreate",
					"com/pdftron/pdf/tools/CustomRelativeLayout:pdftron.PDF.Tools.NativeCustomRelativeLayout",
					"com/pdftron/pdf/tools/DialogAnnotNote:pdftron.PDF.Tools.DialogAnnotNote",
					"com/pdftron/pdf/tools/DialogFormFillChoice:pdftron.PDF.Tools.DialogFormFillChoice",
					"com/pdftron/pdf/tools/DialogFormFillText:pdftron.PDF.Tools.DialogFormFillText",
					"com/pdftron/pdf/tools/DialogFreeTextNote:pdftron.PDF.Tools.DialogFreeTextNote",
					"com/pdftron/pdf/tools/DialogLinkEditor:pdftron.PDF.Tools.DialogLinkEditor",
					"com/pdftron/pdf/tools/DialogNumberPicker:pdftron.PDF.Tools.DialogNumberPicker",
					"com/pdftron/pdf/tools/DialogStickyNote:pdftron.PDF.Tools.DialogStickyNote",
					"com/pdftron/pdf/tools/DialogTextSearchOption:pdftron.PDF.Tools.DialogTextSearchOption",
					"com/pdftron/pdf/tools/DigitalSignature:pdftron.PDF.Tools.DigitalSignature",
					"com/pdftron/pdf/tools/Eraser:pdftron.PDF.Tools.Eraser",
					"com/pdftron/pdf/tools/Eraser$EraserType:pdftron.PDF.Tools.Eraser/EraserType",
					"com/pdftron/pdf/tools/Eraser$InkEraserMode:pdftron.PDF.Tools.Eraser/InkEraserMode",
					"com/pdftron/pdf/tools/FileAttachmentCreate:pdftron.PDF.Tools.FileAttachmentCreate",
					"com/pdftron/pdf/tools/FormFill:pdftron.PDF.Tools.FormFill",
					"com/pdftron/pdf/tools/FreehandCreate:pdftron.PDF.Tools.FreehandCreate",
					"com/pdftron/pdf/tools/FreeHighlighterCreate:pdftron.PDF.Tools.FreeHighlighterCreate",
					"com/pdftron/pdf/tools/FreeTextCreate:pdftron.PDF.Tools.FreeTextCreate",
					"com/pdftron/pdf/tools/FreeTextDateCreate:pdftron.PDF.Tools.FreeTextDateCreate",
					"com/pdftron/pdf/tools/FreeTextSpacingCreate:pdftron.PDF.Tools.FreeTextSpacingCreate",
					"com/pdftron/pdf/tools/LineCreate:pdftron.PDF.Tools.LineCreate",
					"com/pdftron/pdf/tools/LinkAction:pdftron.PDF.Tools.LinkAction",
					"com/pdftron/pdf/tools/ListBoxFieldCreate:pdftron.PDF.Tools.ListBoxFieldCreate",
					"com/pdftron/pdf/tools/OvalCreate:pdftron.PDF.Tools.OvalCreate",
					"com/pdftron/pdf/tools/Pan:pdftron.PDF.Tools.Pan",
					"com/pdftron/pdf/tools/PerimeterMeasureCreate:pdftron.PDF.Tools.PerimeterMeasureCreate",
					"com/pdftron/pdf/tools/PolygonCreate:pdftron.PDF.Tools.PolygonCreate",
					"com/pdftron/pdf/tools/PolylineCreate:pdftron.PDF.Tools.PolylineCreate",
					"com/pdftron/pdf/tools/QuickMenu:pdftron.PDF.Tools.QuickMenu",
					"com/pdftron/pdf/tools/QuickMenu$FadeOutAnimListener:pdftron.PDF.Tools.QuickMenu/FadeOutAnimListener",
					"com/pdftron/pdf/tools/QuickMenuBuilder:pdftron.PDF.Tools.QuickMenuBuilder",
					"com/pdftron/pdf/tools/QuickMenuItem:pdftron.PDF.Tools.QuickMenuItem",
					"com/pdftron/pdf/tools/RadioGroupFieldCreate:pdftron.PDF.Tools.RadioGroupFieldCreate",
					"com/pdftron/pdf/tools/RectAreaMeasureCreate:pdftron.PDF.Tools.RectAreaMeasureCreate",
					"com/pdftron/pdf/tools/RectCreate:pdftron.PDF.Tools.RectCreate",
					"com/pdftron/pdf/tools/RectCreate$BorderEffect:pdftron.PDF.Tools.RectCreate/BorderEffect",
					"com/pdftron/pdf/tools/RectLinkCreate:pdftron.PDF.Tools.RectLinkCreate",
					"com/pdftron/pdf/tools/RectRedactionCreate:pdftron.PDF.Tools.RectRedactionCreate",
					"com/pdftron/pdf/tools/RichMedia:pdftron.PDF.Tools.RichMedia",
					"com/pdftron/pdf/tools/RubberStampCreate:pdftron.PDF.Tools.RubberStampCreate",
					"com/pdftron/pdf/tools/RulerCreate:pdftron.PDF.Tools.RulerCreate",
					"com/pdftron/pdf/tools/Signature:pdftron.PDF.Tools.Signature",
					"com/pdftron/pdf/tools/SignatureFieldCreate:pdftron.PDF.Tools.SignatureFieldCreate",
					"com/pdftron/pdf/tools/SimpleShapeCreate:pdftron.PDF.Tools.SimpleShapeCreate",
					"com/pdftron/pdf/tools/SimpleTapShapeCreate:pdftron.PDF.Tools.SimpleTapShapeCreate",
					"com/pdftron/pdf/tools/SmartPenInk:pdftron.PDF.Tools.SmartPenInk",
					"com/pdftron/pdf/tools/SmartPenMarkup:pdftron.PDF.Tools.SmartPenMarkup",
					"com/pdftron/pdf/tools/SoundCreate:pdftron.PDF.Tools.SoundCreate",
					"com/pdftron/pdf/tools/Stamper:pdftron.PDF.Tools.Stamper",
					"com/pdftron/pdf/tools/StickyNoteCreate:pdftron.PDF.Tools.StickyNoteCreate",
					"com/pdftron/pdf/tools/TextFieldCreate:pdftron.PDF.Tools.TextFieldCreate",
					"com/pdftron/pdf/tools/TextHighlightCreate:pdftron.PDF.Tools.TextHighlightCreate",
					"com/pdftron/pdf/tools/TextHighlighter:pdftron.PDF.Tools.TextHighlighter",
					"com/pdftron/pdf/tools/TextLinkCreate:pdftron.PDF.Tools.TextLinkCreate",
					"com/pdftron/pdf/tools/TextMarkupCreate:pdftron.PDF.Tools.TextMarkupCreate",
					"com/pdftron/pdf/tools/TextRedactionCreate:pdftron.PDF.Tools.TextRedactionCreate",
					"com/pdftron/pdf/tools/TextSelect:pdftron.PDF.Tools.TextSelect",
					"com/pdftron/pdf/tools/TextSquigglyCreate:pdftron.PDF.Tools.TextSquigglyCreate",
					"com/pdftron/pdf/tools/TextStrikeoutCreate:pdftron.PDF.Tools.TextStrikeoutCreate",
					"com/pdftron/pdf/tools/TextUnderlineCreate:pdftron.PDF.Tools.TextUnderlineCreate",
					"com/pdftron/pdf/tools/Tool:pdftron.PDF.Tools.Tool",
					"com/pdftron/pdf/tools/ToolManager:pdftron.PDF.Tools.ToolManager",
					"com/pdftron/pdf/tools/ToolManager$AdvancedAnnotationListener$AnnotAction:pdftron.PDF.Tools.ToolManager/AdvancedAnnotationListenerAnnotAction",
					"com/pdftron/pdf/tools/ToolManager$ToolMode:pdftron.PDF.Tools.ToolManager/ToolMode",
					"com/pdftron/pdf/tools/UndoRedoManager:pdftron.PDF.Tools.UndoRedoManager",
				};
			}
			return Lookup (package_com_pdftron_pdf_tools_mappings, klass);
		}

		/// <summary>
		/// This resolves names in the utils package. The managed names sit under a Tools.Utils
		/// namespace rather than one mirroring the Java path, while the utils/cache package below
		/// maps to Utils.Cache. For example, the Java utils/Logger class resolves to
		/// Tools.Utils.Logger. Inner types include AnalyticsHandlerAdapter$CustomKeys,
		/// CommonToast$CommonToastHandler, EventHandler$EventType and PressureInkUtils$EraserData.
		/// </summary>
		static System.Type lookup_com_pdftron_pdf_utils_package (string klass)
		{
			if (package_com_pdftron_pdf_utils_mappings == null) {
				package_com_pdftron_pdf_utils_mappings = new string[]{
					"com/pdftron/pdf/utils/ActionUtils:pdftron.PDF.Tools.Utils.ActionUtils",
					"com/pdftron/pdf/utils/AnalyticsAnnotStylePicker:pdftron.PDF.Tools.Utils.AnalyticsAnnotStylePicker",
					"com/pdftron/pdf/utils/AnalyticsHandlerAdapter:pdftron.PDF.Tools.Utils.AnalyticsHandlerAdapter",
					"com/pdftron/pdf/utils/AnalyticsHandlerAdapter$CustomKeys:pdftron.PDF.Tools.Utils.AnalyticsHandlerAdapter/CustomKeys",
					"com/pdftron/pdf/utils/AnalyticsParam:pdftron.PDF.Tools.Utils.AnalyticsParam",
					"com/pdftron/pdf/utils/AnnotationClipboardHelper:pdftron.PDF.Tools.Utils.AnnotationClipboardHelper",
					"com/pdftron/pdf/utils/AnnotationPropertyPreviewView:pdftron.PDF.Tools.Utils.AnnotationPropertyPreviewView",
					"com/pdftron/pdf/utils/AnnotUtils:pdftron.PDF.Tools.Utils.AnnotUtils",
					"com/pdftron/pdf/utils/AppUtils:pdftron.PDF.Tools.Utils.AppUtils",
					"com/pdftron/pdf/utils/BookmarkManager:pdftron.PDF.Tools.Utils.BookmarkManager",
					"com/pdftron/pdf/utils/ColorPickerGridViewAdapter:pdftron.PDF.Tools.Utils.ColorPickerGridViewAdapter",
					"com/pdftron/pdf/utils/CommonToast:pdftron.PDF.Tools.Utils.CommonToast",
					"com/pdftron/pdf/utils/CommonToast$CommonToastHandler:pdftron.PDF.Tools.Utils.CommonToast/CommonToastHandler",
					"com/pdftron/pdf/utils/Constants:pdftron.PDF.Tools.Utils.Constants",
					"com/pdftron/pdf/utils/CustomAsyncTask:pdftron.PDF.Tools.Utils.CustomAsyncTask",
					"com/pdftron/pdf/utils/DialogFragmentTab:pdftron.PDF.Tools.Utils.DialogFragmentTab",
					"com/pdftron/pdf/utils/DialogGoToPage:pdftron.PDF.Tools.Utils.DialogGoToPage",
					"com/pdftron/pdf/utils/DrawingUtils:pdftron.PDF.Tools.Utils.DrawingUtils",
					"com/pdftron/pdf/utils/Event:pdftron.PDF.Tools.Utils.Event",
					"com/pdftron/pdf/utils/EventHandler:pdftron.PDF.Tools.Utils.EventHandler",
					"com/pdftron/pdf/utils/EventHandler$EventType:pdftron.PDF.Tools.Utils.EventHandler/EventType",
					"com/pdftron/pdf/utils/ExpandableGridView:pdftron.PDF.Tools.Utils.ExpandableGridView",
					"com/pdftron/pdf/utils/FavoriteFilesManager:pdftron.PDF.Tools.Utils.FavoriteFilesManager",
					"com/pdftron/pdf/utils/FileInfoManager:pdftron.PDF.Tools.Utils.FileInfoManager",
					"com/pdftron/pdf/utils/FontAdapter:pdftron.PDF.Tools.Utils.FontAdapter",
					"com/pdftron/pdf/utils/HTML2PDF:pdftron.PDF.Tools.Utils.HTML2PDF",
					"com/pdftron/pdf/utils/IconPickerGridViewAdapter:pdftron.PDF.Tools.Utils.IconPickerGridViewAdapter",
					"com/pdftron/pdf/utils/ImageMemoryCache:pdftron.PDF.Tools.Utils.ImageMemoryCache",
					"com/pdftron/pdf/utils/InlineEditText:pdftron.PDF.Tools.Utils.InlineEditText",
					"com/pdftron/pdf/utils/Logger:pdftron.PDF.Tools.Utils.Logger",
					"com/pdftron/pdf/utils/MeasureImpl:pdftron.PDF.Tools.Utils.MeasureImpl",
					"com/pdftron/pdf/utils/MeasureUtils:pdftron.PDF.Tools.Utils.MeasureUtils",
					"com/pdftron/pdf/utils/PageBackButtonInfo:pdftron.PDF.Tools.Utils.PageBackButtonInfo",
					"com/pdftron/pdf/utils/PaneBehavior:pdftron.PDF.Tools.Utils.PaneBehavior",
					"com/pdftron/pdf/utils/PathPool:pdftron.PDF.Tools.Utils.PathPool",
					"com/pdftron/pdf/utils/PdfDocManager:pdftron.PDF.Tools.Utils.PdfDocManager",
					"com/pdftron/pdf/utils/PDFTronToolsInitializer:pdftron.PDF.Tools.Utils.PDFTronToolsInitializer",
					"com/pdftron/pdf/utils/PdfViewCtrlSettingsManager:pdftron.PDF.Tools.Utils.PdfViewCtrlSettingsManager",
					"com/pdftron/pdf/utils/PdfViewCtrlTabsManager:pdftron.PDF.Tools.Utils.PdfViewCtrlTabsManager",
					"com/pdftron/pdf/utils/PointFPool:pdftron.PDF.Tools.Utils.PointFPool",
					"com/pdftron/pdf/utils/PressureInkUtils:pdftron.PDF.Tools.Utils.PressureInkUtils",
					"com/pdftron/pdf/utils/PressureInkUtils$EraserData:pdftron.PDF.Tools.Utils.PressureInkUtils/EraserData",
					"com/pdftron/pdf/utils/RecentFilesManager:pdftron.PDF.Tools.Utils.RecentFilesManager",
					"com/pdftron/pdf/utils/RedactionManager:pdftron.PDF.Tools.Utils.RedactionManager",
					"com/pdftron/pdf/utils/ReflowWebView:pdftron.PDF.Tools.Utils.ReflowWebView",
					"com/pdftron/pdf/utils/RequestCode:pdftron.PDF.Tools.Utils.RequestCode",
					"com/pdftron/pdf/utils/SegmentedGroup:pdftron.PDF.Tools.Utils.SegmentedGroup",
					"com/pdftron/pdf/utils/ShareProvider:pdftron.PDF.Tools.Utils.ShareProvider",
					"com/pdftron/pdf/utils/ShortcutHelper:pdftron.PDF.Tools.Utils.ShortcutHelper",
					"com/pdftron/pdf/utils/StampManager:pdftron.PDF.Tools.Utils.StampManager",
					"com/pdftron/pdf/utils/StampStatePopup:pdftron.PDF.Tools.Utils.StampStatePopup",
					"com/pdftron/pdf/utils/StateListDrawableBuilder:pdftron.PDF.Tools.Utils.StateListDrawableBuilder",
					"com/pdftron/pdf/utils/ThemeProvider:pdftron.PDF.Tools.Utils.ThemeProvider",
					"com/pdftron/pdf/utils/ToolbarActionMode:pdftron.PDF.Tools.Utils.ToolbarActionMode",
					"com/pdftron/pdf/utils/UnitConverter:pdftron.PDF.Tools.Utils.UnitConverter",
					"com/pdftron/pdf/utils/Utils:pdftron.PDF.Tools.Utils.Utils",
					"com/pdftron/pdf/utils/Vec2:pdftron.PDF.Tools.Utils.Vec2",
					"com/pdftron/pdf/utils/ViewerUtils:pdftron.PDF.Tools.Utils.ViewerUtils",
				};
			}
			// Because the managed namespace differs from the Java path, a wrong namespace in a new
			// entry would not be rejected here. TypeManager.LookupTypeMapping would still match
			// the Java name, and the failure would appear only as a null from Type.GetType in
			// Lookup.
			return Lookup (package_com_pdftron_pdf_utils_mappings, klass);
		}

		/// <summary>
		/// This resolves names in utils/cache, whose one entry, UriCacheManager, maps to a
		/// Utils.Cache namespace. This sits apart from the Tools.Utils namespace used by the parent
		/// utils table.
		/// </summary>
		static System.Type lookup_com_pdftron_pdf_utils_cache_package (string klass)
		{
			if (package_com_pdftron_pdf_utils_cache_mappings == null) {
				package_com_pdftron_pdf_utils_cache_mappings = new string[]{
					"com/pdftron/pdf/utils/cache/UriCacheManager:pdftron.PDF.Utils.Cache.UriCacheManager",
				};
			}
			return Lookup (package_com_pdftron_pdf_utils_cache_mappings, klass);
		}

		/// <summary>
		/// This resolves names in the viewmodel package. The annotation filter, redaction, rich
		/// text, simple dialog and shortcut view models are listed with their inner types:
		/// AnnotationFilterViewModel$Factory, the two event Type enums and
		/// ViewerShortcutViewModel$KeyboardShortcut.
		/// </summary>
		static System.Type lookup_com_pdftron_pdf_viewmodel_package (string klass)
		{
			if (package_com_pdftron_pdf_viewmodel_mappings == null) {
				package_com_pdftron_pdf_viewmodel_mappings = new string[]{
					"com/pdftron/pdf/viewmodel/AnnotationFilterViewModel:pdftron.PDF.ViewModel.AnnotationFilterViewModel",
					"com/pdftron/pdf/viewmodel/AnnotationFilterViewModel$Factory:pdftron.PDF.ViewModel.AnnotationFilterViewModel/Factory",
					"com/pdftron/pdf/viewmodel/RedactionEvent:pdftron.PDF.ViewModel.RedactionEvent",
					"com/pdftron/pdf/viewmodel/RedactionEvent$Type:pdftron.PDF.ViewModel.RedactionEvent/Type",
					"com/pdftron/pdf/viewmodel/RedactionViewModel:pdftron.PDF.ViewModel.RedactionViewModel",
					"com/pdftron/pdf/viewmodel/RichTextEvent:pdftron.PDF.ViewModel.RichTextEvent",
					"com/pdftron/pdf/viewmodel/RichTextEvent$Type:pdftron.PDF.ViewModel.RichTextEvent/Type",
					"com/pdftron/pdf/viewmodel/RichTextViewModel:pdftron.PDF.ViewModel.RichTextViewModel",
					"com/pdftron/pdf/viewmodel/SimpleDialogViewModel:pdftron.PDF.ViewModel.SimpleDialogViewModel",
					"com/pdftron/pdf/viewmodel/ViewerShortcutViewModel:pdftron.PDF.ViewModel.ViewerShortcutViewModel",
					"com/pdftron/pdf/viewmodel/ViewerShortcutViewModel$KeyboardShortcut:pdftron.PDF.ViewModel.ViewerShortcutViewModel/KeyboardShortcut",
				};
			}
			return Lookup (package_com_pdftron_pdf_viewmodel_mappings, klass);
		}

		/// <summary>
		/// This resolves names in the widget package itself: drawing and annotation views, colour
		/// picker controls, layout containers, inert input controls, selection handles and loupes,
		/// and view pagers. AnnotView$SnapMode is the only inner type. Widget subpackages such as
		/// widget/base and the toolbar groups have their own tables.
		/// </summary>
		static System.Type lookup_com_pdftron_pdf_widget_package (string klass)
		{
			if (package_com_pdftron_pdf_widget_mappings == null) {
				package_com_pdftron_pdf_widget_mappings = new string[]{
					"com/pdftron/pdf/widget/AnnotDrawingView:pdftron.PDF.Widget.AnnotDrawingView",
					"com/pdftron/pdf/widget/AnnotView:pdftron.PDF.Widget.AnnotView",
					"com/pdftron/pdf/widget/AnnotView$SnapMode:pdftron.PDF.Widget.AnnotView/SnapMode",
					"com/pdftron/pdf/widget/AnnotViewImpl:pdftron.PDF.Widget.AnnotViewImpl",
					"com/pdftron/pdf/widget/AutoScrollEditor:pdftron.PDF.Widget.AutoScrollEditor",
					"com/pdftron/pdf/widget/CheckableRelativeLayout:pdftron.PDF.Widget.CheckableRelativeLayout",
					"com/pdftron/pdf/widget/ColorHuePickerWheel:pdftron.PDF.Widget.ColorHuePickerWheel",
					"com/pdftron/pdf/widget/ColorSatValuePickerBoard:pdftron.PDF.Widget.ColorSatValuePickerBoard",
					"com/pdftron/pdf/widget/ContentLoadingRelativeLayout:pdftron.PDF.Widget.ContentLoadingRelativeLayout",
					"com/pdftron/pdf/widget/CustomViewPager:pdftron.PDF.Widget.CustomViewPager",
					"com/pdftron/pdf/widget/DiffOptionsView:pdftron.PDF.Widget.DiffOptionsView",
					"com/pdftron/pdf/widget/FragmentLayout:pdftron.PDF.Widget.FragmentLayout",
					"com/pdftron/pdf/widget/IgnoreTopInsetCoordinatorLayout:pdftron.PDF.Widget.IgnoreTopInsetCoordinatorLayout",
					"com/pdftron/pdf/widget/IgnoreTopInsetRelativeLayout:pdftron.PDF.Widget.IgnoreTopInsetRelativeLayout",
					"com/pdftron/pdf/widget/InertCheckBox:pdftron.PDF.Widget.InertCheckBox",
					"com/pdftron/pdf/widget/InertRadioButton:pdftron.PDF.Widget.InertRadioButton",
					"com/pdftron/pdf/widget/InertSwitch:pdftron.PDF.Widget.InertSwitch",
					"com/pdftron/pdf/widget/PTCropImageView:pdftron.PDF.Widget.PTCropImageView",
					"com/pdftron/pdf/widget/PTFloatingActionButton:pdftron.PDF.Widget.PTFloatingActionButton",
					"com/pdftron/pdf/widget/PTFloatingActionMenu:pdftron.PDF.Widget.PTFloatingActionMenu",
					"com/pdftron/pdf/widget/RotateHandleView:pdftron.PDF.Widget.RotateHandleView",
					"com/pdftron/pdf/widget/SelectionHandleView:pdftron.PDF.Widget.SelectionHandleView",
					"com/pdftron/pdf/widget/SelectionLoupe:pdftron.PDF.Widget.SelectionLoupe",
					"com/pdftron/pdf/widget/SignatureView:pdftron.PDF.Widget.SignatureView",
					"com/pdftron/pdf/widget/StatusBarView:pdftron.PDF.Widget.StatusBarView",
					"com/pdftron/pdf/widget/TopCropImageView:pdftron.PDF.Widget.TopCropImageView",
					"com/pdftron/pdf/widget/TouchAwareRecyclerView:pdftron.PDF.Widget.TouchAwareRecyclerView",
					"com/pdftron/pdf/widget/TransparentDrawable:pdftron.PDF.Widget.TransparentDrawable",
					"com/pdftron/pdf/widget/UniformWidthRelativeLayout:pdftron.PDF.Widget.UniformWidthRelativeLayout",
					"com/pdftron/pdf/widget/VerticalTextView:pdftron.PDF.Widget.VerticalTextView",
					"com/pdftron/pdf/widget/WrapContentViewPager:pdftron.PDF.Widget.WrapContentViewPager",
				};
			}
			return Lookup (package_com_pdftron_pdf_widget_mappings, klass);
		}

		/// <summary>
		/// This resolves names in widget/base: BaseObservable and ObservingLiveData, mapped under
		/// Widget.Base.
		/// </summary>
		static System.Type lookup_com_pdftron_pdf_widget_base_package (string klass)
		{
			if (package_com_pdftron_pdf_widget_base_mappings == null) {
				package_com_pdftron_pdf_widget_base_mappings = new string[]{
					"com/pdftron/pdf/widget/base/BaseObservable:pdftron.PDF.Widget.Base.BaseObservable",
					"com/pdftron/pdf/widget/base/ObservingLiveData:pdftron.PDF.Widget.Base.ObservingLiveData",
				};
			}
			return Lookup (package_com_pdftron_pdf_widget_base_mappings, klass);
		}

		/// <summary>
		/// This resolves names in widget/bottombar/builder, whose one entry is BottomBarBuilder.
		/// Note the managed namespace is spelled Widget.Bottombar with a lower-case b, which all
		/// three bottombar tables share.
		/// </summary>
		static System.Type lookup_com_pdftron_pdf_widget_bottombar_builder_package (string klass)
		{
			if (package_com_pdftron_pdf_widget_bottombar_builder_mappings == null) {
				package_com_pdftron_pdf_widget_bottombar_builder_mappings = new string[]{
					"com/pdftron/pdf/widget/bottombar/builder/BottomBarBuilder:pdftron.PDF.Widget.Bottombar.Builder.BottomBarBuilder",
				};
			}
			return Lookup (package_com_pdftron_pdf_widget_bottombar_builder_mappings, klass);
		}

		/// <summary>
		/// This resolves names in widget/bottombar/component: BottomBarComponent and BottomBarTheme
		/// under Widget.Bottombar.Component.
		/// </summary>
		static System.Type lookup_com_pdftron_pdf_widget_bottombar_component_package (string klass)
		{
			if (package_com_pdftron_pdf_widget_bottombar_component_mappings == null) {
				package_com_pdftron_pdf_widget_bottombar_component_mappings = new string[]{
					"com/pdftron/pdf/widget/bottombar/component/BottomBarComponent:pdftron.PDF.Widget.Bottombar.Component.BottomBarComponent",
					"com/pdftron/pdf/widget/bottombar/component/BottomBarTheme:pdftron.PDF.Widget.Bottombar.Component.BottomBarTheme",
				};
			}
			return Lookup (package_com_pdftron_pdf_widget_bottombar_component_mappings, klass);
		}

		/// <summary>
		/// This resolves names in widget/bottombar/component/view, whose single entry is
		/// BottomBarView. It is a separate package from its parent component package, so it is
		/// registered and cached separately.
		/// </summary>
		static System.Type lookup_com_pdftron_pdf_widget_bottombar_component_view_package (string klass)
		{
			if (package_com_pdftron_pdf_widget_bottombar_component_view_mappings == null) {
				package_com_pdftron_pdf_widget_bottombar_component_view_mappings = new string[]{
					"com/pdftron/pdf/widget/bottombar/component/view/BottomBarView:pdftron.PDF.Widget.Bottombar.Component.View.BottomBarView",
				};
			}
			return Lookup (package_com_pdftron_pdf_widget_bottombar_component_view_mappings, klass);
		}

		/// <summary>
		/// This resolves names in widget/preset/component/model: the bar, button and single preset
		/// state classes, mapped under Preset.Component.Model.
		/// </summary>
		static System.Type lookup_com_pdftron_pdf_widget_preset_component_model_package (string klass)
		{
			if (package_com_pdftron_pdf_widget_preset_component_model_mappings == null) {
				package_com_pdftron_pdf_widget_preset_component_model_mappings = new string[]{
					"com/pdftron/pdf/widget/preset/component/model/PresetBarState:pdftron.PDF.Widget.Preset.Component.Model.PresetBarState",
					"com/pdftron/pdf/widget/preset/component/model/PresetButtonState:pdftron.PDF.Widget.Preset.Component.Model.PresetButtonState",
					"com/pdftron/pdf/widget/preset/component/model/SinglePresetState:pdftron.PDF.Widget.Preset.Component.Model.SinglePresetState",
				};
			}
			return Lookup (package_com_pdftron_pdf_widget_preset_component_model_mappings, klass);
		}

		/// <summary>
		/// This resolves names in widget/preset/component: PresetBarComponent, its theme and its
		/// view model, mapped under Preset.Component.
		/// </summary>
		static System.Type lookup_com_pdftron_pdf_widget_preset_component_package (string klass)
		{
			if (package_com_pdftron_pdf_widget_preset_component_mappings == null) {
				package_com_pdftron_pdf_widget_preset_component_mappings = new string[]{
					"com/pdftron/pdf/widget/preset/component/PresetBarComponent:pdftron.PDF.Widget.Preset.Component.PresetBarComponent",
					"com/pdftron/pdf/widget/preset/component/PresetBarTheme:pdftron.PDF.Widget.Preset.Component.PresetBarTheme",
					"com/pdftron/pdf/widget/preset/component/PresetBarViewModel:pdftron.PDF.Widget.Preset.Component.PresetBarViewModel",
				};
			}
			return Lookup (package_com_pdftron_pdf_widget_preset_component_mappings, klass);
		}

		/// <summary>
		/// This resolves names in widget/preset/component/view: the phone and tablet preset bar
		/// views, PresetBarView and TabletPresetBarView.
		/// </summary>
		static System.Type lookup_com_pdftron_pdf_widget_preset_component_view_package (string klass)
		{
			if (package_com_pdftron_pdf_widget_preset_component_view_mappings == null) {
				package_com_pdftron_pdf_widget_preset_component_view_mappings = new string[]{
					"com/pdftron/pdf/widget/preset/component/view/PresetBarView:pdftron.PDF.Widget.Preset.Component.View.PresetBarView",
					"com/pdftron/pdf/widget/preset/component/view/TabletPresetBarView:pdftron.PDF.Widget.Preset.Component.View.TabletPresetBarView",
				};
			}
			return Lookup (package_com_pdftron_pdf_widget_preset_component_view_mappings, klass);
		}

		/// <summary>
		/// This resolves names in widget/redaction, which holds only RedactionSearchResultsView. It
		/// is separate from the dialog/redaction and viewmodel redaction types listed in their own
		/// tables.
		/// </summary>
		static System.Type lookup_com_pdftron_pdf_widget_redaction_package (string klass)
		{
			if (package_com_pdftron_pdf_widget_redaction_mappings == null) {
				package_com_pdftron_pdf_widget_redaction_mappings = new string[]{
					"com/pdftron/pdf/widget/redaction/RedactionSearchResultsView:pdftron.PDF.Widget.Redaction.RedactionSearchResultsView",
				};
			}
			return Lookup (package_com_pdftron_pdf_widget_redaction_mappings, klass);
		}

		/// <summary>
		/// This resolves names in widget/richtext: RCContainer and RCToolbar, whose managed
		/// namespace is spelled Widget.RichText.
		/// </summary>
		static System.Type lookup_com_pdftron_pdf_widget_richtext_package (string klass)
		{
			if (package_com_pdftron_pdf_widget_richtext_mappings == null) {
				package_com_pdftron_pdf_widget_richtext_mappings = new string[]{
					"com/pdftron/pdf/widget/richtext/RCContainer:pdftron.PDF.Widget.RichText.RCContainer",
					"com/pdftron/pdf/widget/richtext/RCToolbar:pdftron.PDF.Widget.RichText.RCToolbar",
				};
			}
			return Lookup (package_com_pdftron_pdf_widget_richtext_mappings, klass);
		}

		/// <summary>
		/// This resolves names in widget/seekbar: DocumentSlider and DocumentSliderChip, mapped
		/// under a namespace spelled Widget.Seekbar.
		/// </summary>
		static System.Type lookup_com_pdftron_pdf_widget_seekbar_package (string klass)
		{
			if (package_com_pdftron_pdf_widget_seekbar_mappings == null) {
				package_com_pdftron_pdf_widget_seekbar_mappings = new string[]{
					"com/pdftron/pdf/widget/seekbar/DocumentSlider:pdftron.PDF.Widget.Seekbar.DocumentSlider",
					"com/pdftron/pdf/widget/seekbar/DocumentSliderChip:pdftron.PDF.Widget.Seekbar.DocumentSliderChip",
				};
			}
			return Lookup (package_com_pdftron_pdf_widget_seekbar_mappings, klass);
		}

		/// <summary>
		/// This resolves names in widget/signature, whose only entry is VariableWidthSignatureView.
		/// The widget package's SignatureView is listed in the widget table instead.
		/// </summary>
		static System.Type lookup_com_pdftron_pdf_widget_signature_package (string klass)
		{
			if (package_com_pdftron_pdf_widget_signature_mappings == null) {
				package_com_pdftron_pdf_widget_signature_mappings = new string[]{
					"com/pdftron/pdf/widget/signature/VariableWidthSignatureView:pdftron.PDF.Widget.Signature.VariableWidthSignatureView",
				};
			}
			return Lookup (package_com_pdftron_pdf_widget_signature_mappings, klass);
		}

		/// <summary>
		/// This resolves names in widget/toolbar/builder: AnnotationToolbarBuilder,
		/// QuickMenuToolbarItem, ToolbarButtonType and ToolbarItem, mapped under Toolbar.Builder.
		/// </summary>
		static System.Type lookup_com_pdftron_pdf_widget_toolbar_builder_package (string klass)
		{
			if (package_com_pdftron_pdf_widget_toolbar_builder_mappings == null) {
				package_com_pdftron_pdf_widget_toolbar_builder_mappings = new string[]{
					"com/pdftron/pdf/widget/toolbar/builder/AnnotationToolbarBuilder:pdftron.PDF.Widget.Toolbar.Builder.AnnotationToolbarBuilder",
					"com/pdftron/pdf/widget/toolbar/builder/QuickMenuToolbarItem:pdftron.PDF.Widget.Toolbar.Builder.QuickMenuToolbarItem",
					"com/pdftron/pdf/widget/toolbar/builder/ToolbarButtonType:pdftron.PDF.Widget.Toolbar.Builder.ToolbarButtonType",
					"com/pdftron/pdf/widget/toolbar/builder/ToolbarItem:pdftron.PDF.Widget.Toolbar.Builder.ToolbarItem",
				};
			}
			return Lookup (package_com_pdftron_pdf_widget_toolbar_builder_mappings, klass);
		}

		/// <summary>
		/// This resolves names in widget/toolbar/component. AnnotationToolbarViewModel has three
		/// inner types listed separately, DisabledButtonTypes, DisabledToolModes and
		/// ObservableAnnotationToolbarBuilder, and DefaultToolbars$ButtonId gets its own entry too.
		/// The rest are the components, the theme, shared preferences and ToolModeMapper.
		/// </summary>
		static System.Type lookup_com_pdftron_pdf_widget_toolbar_component_package (string klass)
		{
			if (package_com_pdftron_pdf_widget_toolbar_component_mappings == null) {
				package_com_pdftron_pdf_widget_toolbar_component_mappings = new string[]{
					"com/pdftron/pdf/widget/toolbar/component/AnnotationToolbarComponent:pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent",
					"com/pdftron/pdf/widget/toolbar/component/AnnotationToolbarTheme:pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarTheme",
					"com/pdftron/pdf/widget/toolbar/component/AnnotationToolbarViewModel:pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarViewModel",
					"com/pdftron/pdf/widget/toolbar/component/AnnotationToolbarViewModel$DisabledButtonTypes:pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarViewModel/DisabledButtonTypes",
					"com/pdftron/pdf/widget/toolbar/component/AnnotationToolbarViewModel$DisabledToolModes:pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarViewModel/DisabledToolModes",
					"com/pdftron/pdf/widget/toolbar/component/AnnotationToolbarViewModel$ObservableAnnotationToolbarBuilder:pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarViewModel/ObservableAnnotationToolbarBuilder",
					"com/pdftron/pdf/widget/toolbar/component/DefaultToolbars:pdftron.PDF.Widget.Toolbar.Component.DefaultToolbars",
					"com/pdftron/pdf/widget/toolbar/component/DefaultToolbars$ButtonId:pdftron.PDF.Widget.Toolbar.Component.DefaultToolbars/ButtonId",
					"com/pdftron/pdf/widget/toolbar/component/TabletAnnotationToolbarComponent:pdftron.PDF.Widget.Toolbar.Component.TabletAnnotationToolbarComponent",
					"com/pdftron/pdf/widget/toolbar/component/ToolbarSharedPreferences:pdftron.PDF.Widget.Toolbar.Component.ToolbarSharedPreferences",
					"com/pdftron/pdf/widget/toolbar/component/ToolModeMapper:pdftron.PDF.Widget.Toolbar.Component.ToolModeMapper",
				};
			}
			return Lookup (package_com_pdftron_pdf_widget_toolbar_component_mappings, klass);
		}

		/// <summary>
		/// This resolves names in widget/toolbar/component/view: the action, single-button and
		/// annotation toolbar views, the text button inflater, and TabActionButton with its theme.
		/// </summary>
		static System.Type lookup_com_pdftron_pdf_widget_toolbar_component_view_package (string klass)
		{
			if (package_com_pdftron_pdf_widget_toolbar_component_view_mappings == null) {
				package_com_pdftron_pdf_widget_toolbar_component_view_mappings = new string[]{
					"com/pdftron/pdf/widget/toolbar/component/view/ActionToolbar:pdftron.PDF.Widget.Toolbar.Component.View.ActionToolbar",
					"com/pdftron/pdf/widget/toolbar/component/view/AnnotationToolbarTextButtonInflater:pdftron.PDF.Widget.Toolbar.Component.View.AnnotationToolbarTextButtonInflater",
					"com/pdftron/pdf/widget/toolbar/component/view/AnnotationToolbarView:pdftron.PDF.Widget.Toolbar.Component.View.AnnotationToolbarView",
					"com/pdftron/pdf/widget/toolbar/component/view/SingleButtonToolbar:pdftron.PDF.Widget.Toolbar.Component.View.SingleButtonToolbar",
					"com/pdftron/pdf/widget/toolbar/component/view/TabActionButton:pdftron.PDF.Widget.Toolbar.Component.View.TabActionButton",
					"com/pdftron/pdf/widget/toolbar/component/view/TabActionButtonTheme:pdftron.PDF.Widget.Toolbar.Component.View.TabActionButtonTheme",
				};
			}
			return Lookup (package_com_pdftron_pdf_widget_toolbar_component_view_mappings, klass);
		}

		/// <summary>
		/// This resolves names in widget/toolbar itself. Its entries are ToolManagerViewModel and
		/// its inner ToolChange and ToolSet. The builder, component and component/view subpackages
		/// each have their own table above.
		/// </summary>
		static System.Type lookup_com_pdftron_pdf_widget_toolbar_package (string klass)
		{
			if (package_com_pdftron_pdf_widget_toolbar_mappings == null) {
				package_com_pdftron_pdf_widget_toolbar_mappings = new string[]{
					"com/pdftron/pdf/widget/toolbar/ToolManagerViewModel:pdftron.PDF.Widget.Toolbar.ToolManagerViewModel",
					"com/pdftron/pdf/widget/toolbar/ToolManagerViewModel$ToolChange:pdftron.PDF.Widget.Toolbar.ToolManagerViewModel/ToolChange",
					"com/pdftron/pdf/widget/toolbar/ToolManagerViewModel$ToolSet:pdftron.PDF.Widget.Toolbar.ToolManagerViewModel/ToolSet",
				};
			}
			// As in every lookup method, a Java name outside these three entries returns null,
			// even one from a toolbar subpackage. TypeManager resolves such names through the
			// subpackage's own registered delegate instead.
			return Lookup (package_com_pdftron_pdf_widget_toolbar_mappings, klass);
		}
	}
}
