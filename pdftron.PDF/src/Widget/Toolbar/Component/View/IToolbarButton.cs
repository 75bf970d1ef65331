/*
 * Binds a Java toolbar-button type to .NET. Checkable and HasOption are read-write properties; Id
 * and IsSelected are read-only. Selection, enablement and visibility change only through the
 * paired methods Select and Deselect, Enable and Disable, Show and Hide. Each member's Register
 * attribute names the Java method, its JNI signature and a connector on IToolbarButtonInvoker.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using AndroidX.Fragment.App;
using Android.Views;
using Android.Widget;
using System;
using AndroidX.AppCompat.App;
using Java.Interop;

namespace pdftron.PDF.Widget.Toolbar.Component.View
{
    [Register("com/pdftron/pdf/widget/toolbar/component/view/ToolbarButton", "", "pdftron.PDF.Widget.Toolbar.Component.View.IToolbarButtonInvoker")]
    public interface IToolbarButton : IJavaObject, IDisposable, IJavaPeerable
    {
        /// <summary>
        /// The getter binds to the Java isCheckable and the setter to setCheckable, both through
        /// this single property.
        /// </summary>
        bool Checkable { [Register("isCheckable", "()Z", "GetIsCheckableHandler:pdftron.PDF.Widget.Toolbar.Component.View.IToolbarButtonInvoker, PDFViewCtrlTools")]get; [Register("setCheckable", "(Z)V", "GetSetCheckable_ZHandler:pdftron.PDF.Widget.Toolbar.Component.View.IToolbarButtonInvoker, PDFViewCtrlTools")]set; }

        /// <summary>
        /// The Java getter is hasOption, with no get or is prefix, but it still pairs with
        /// setHasOption as a single property.
        /// </summary>
        bool HasOption { [Register("hasOption", "()Z", "GetHasOptionHandler:pdftron.PDF.Widget.Toolbar.Component.View.IToolbarButtonInvoker, PDFViewCtrlTools")]get; [Register("setHasOption", "(Z)V", "GetSetHasOption_ZHandler:pdftron.PDF.Widget.Toolbar.Component.View.IToolbarButtonInvoker, PDFViewCtrlTools")]set; }

        /// <summary>
        /// No setter is bound, so the id cannot be changed through this interface.
        /// </summary>
        int Id { [Register("getId", "()I", "GetGetIdHandler:pdftron.PDF.Widget.Toolbar.Component.View.IToolbarButtonInvoker, PDFViewCtrlTools")]get; }

        /// <summary>
        /// Read-only here; use Select or Deselect to change the selection.
        /// </summary>
        bool IsSelected { [Register("isSelected", "()Z", "GetIsSelectedHandler:pdftron.PDF.Widget.Toolbar.Component.View.IToolbarButtonInvoker, PDFViewCtrlTools")]get; }

        /// <summary>
        /// Each of these state methods has signature ()V, taking no arguments and returning
        /// nothing.
        /// </summary>
        [Register("deselect", "()V", "GetDeselectHandler:pdftron.PDF.Widget.Toolbar.Component.View.IToolbarButtonInvoker, PDFViewCtrlTools")]
        void Deselect();

        [Register("disable", "()V", "GetDisableHandler:pdftron.PDF.Widget.Toolbar.Component.View.IToolbarButtonInvoker, PDFViewCtrlTools")]
        void Disable();

        [Register("enable", "()V", "GetEnableHandler:pdftron.PDF.Widget.Toolbar.Component.View.IToolbarButtonInvoker, PDFViewCtrlTools")]
        void Enable();

        [Register("hide", "()V", "GetHideHandler:pdftron.PDF.Widget.Toolbar.Component.View.IToolbarButtonInvoker, PDFViewCtrlTools")]
        void Hide();

        [Register("select", "()V", "GetSelectHandler:pdftron.PDF.Widget.Toolbar.Component.View.IToolbarButtonInvoker, PDFViewCtrlTools")]
        void Select();

        [Register("show", "()V", "GetShowHandler:pdftron.PDF.Widget.Toolbar.Component.View.IToolbarButtonInvoker, PDFViewCtrlTools")]
        void Show();

    }
}
