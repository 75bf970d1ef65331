/*
 * Binds a Java list-item type whose one member reports, through the Register mapping, whether the
 * item is a header.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using AndroidX.AppCompat.App;
using Java.Interop;

namespace pdftron.PDF.Model.List
{
    [Register("com/pdftron/pdf/model/list/ListItem", "", "pdftron.PDF.Model.List.IListItemInvoker")]
    public interface IListItem : IJavaObject, IDisposable, IJavaPeerable
    {
        /// <summary>
        /// Read-only: only the isHeader getter is bound, with no setter.
        /// </summary>
        bool IsHeader { [Register("isHeader", "()Z", "GetIsHeaderHandler:pdftron.PDF.Model.List.IListItemInvoker, PDFViewCtrlTools")]get; }

    }
}
