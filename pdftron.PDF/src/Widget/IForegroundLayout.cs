/*
 * Binds a Java layout type that draws a Drawable as a foreground. Its two properties each map a
 * Java getter and setter through Register attributes whose connectors point at
 * IForegroundLayoutInvoker.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System;
using AndroidX.AppCompat.App;
using Java.Interop;
using Android.Graphics.Drawables;

namespace pdftron.PDF.Widget
{
    [Register("com/pdftron/pdf/widget/ForegroundLayout", "", "pdftron.PDF.Widget.IForegroundLayoutInvoker")]
    public interface IForegroundLayout : IJavaObject, IDisposable, IJavaPeerable
    {
        /// <summary>
        /// The connector name encodes the Drawable parameter descriptor, so a different setter
        /// signature would need a different connector.
        /// </summary>
        Drawable Foreground { [Register("getForeground", "()Landroid/graphics/drawable/Drawable;", "GetGetForegroundHandler:pdftron.PDF.Widget.IForegroundLayoutInvoker, PDFViewCtrlTools")]get; [Register("setForeground", "(Landroid/graphics/drawable/Drawable;)V", "GetSetForeground_Landroid_graphics_drawable_Drawable_Handler:pdftron.PDF.Widget.IForegroundLayoutInvoker, PDFViewCtrlTools")]set; }

        int ForegroundGravity { [Register("getForegroundGravity", "()I", "GetGetForegroundGravityHandler:pdftron.PDF.Widget.IForegroundLayoutInvoker, PDFViewCtrlTools")]get; [Register("setForegroundGravity", "(I)V", "GetSetForegroundGravity_IHandler:pdftron.PDF.Widget.IForegroundLayoutInvoker, PDFViewCtrlTools")]set; }

    }
}
