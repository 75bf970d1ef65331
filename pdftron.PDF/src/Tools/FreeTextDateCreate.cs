/*
 * Exposes the Java class com/pdftron/pdf/tools/FreeTextSpacingCreate to C# as a managed peer that
 * inherits FreeTextCreate. One static JniPeerMembers table, keyed by that Java class name, backs
 * the class handle, the threshold properties and constructor calls, so every member resolves
 * against the same Java type. A new instance either wraps an existing Java reference or creates a
 * Java object through the PDFViewCtrl constructor.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Com.Pdftron.Pdf.Annots;
using Com.Pdftron.PDF.Tools;
using Com.Pdftron.PDF.Utils;
using Com.Pdftron.PDF.Widget;
using Java.Interop;
using pdftron.PDF.Controls;
using pdftron.PDF.Utils;
using pdftronprivate.PDF;
using System;
using Debug = System.Diagnostics.Debug;

namespace pdftron.PDF.Tools
{
    [Register("com/pdftron/pdf/tools/FreeTextDateCreate", DoNotGenerateAcw = true)]
    public class FreeTextDateCreate : FreeTextCreate
    {
        /// <summary>
        /// Declared with new so that lookups through this type return this Java class's handle
        /// instead of the one FreeTextCreate exposes.
        /// </summary>
        internal static new IntPtr class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers
        {
            get
            {
                return _members;
            }
        }

        /// <summary>
        /// The binding runtime uses ThresholdClass and ThresholdType to decide where method
        /// dispatch stops. Returning this type's values makes calls resolve against this class.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override Type ThresholdType
        {
            get
            {
                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        /// Used when a Java object already exists. It wraps the reference with the given ownership
        /// and creates no new Java object.
        /// </summary>
        protected FreeTextDateCreate(IntPtr javaReference, JniHandleOwnership transfer)
        : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "(Lcom/pdftron/pdf/PDFViewCtrl;)V", "")]
        public unsafe FreeTextDateCreate(PDFViewCtrl ctrl)
        : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero handle means a Java object is already attached, so creating a second one
            // must be skipped.
            if (Handle != IntPtr.Zero)
                return;

            try
            {
                Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue[1];
                // A null ctrl is passed on as a null JNI reference.
                __args[0] = new Java.Interop.JniArgumentValue((ctrl == null) ? IntPtr.Zero : ((Java.Lang.Object)ctrl).Handle);
                var __r = _members.InstanceMethods.StartCreateInstance("(Lcom/pdftron/pdf/PDFViewCtrl;)V", this.GetType(), __args);
                // The local reference from StartCreateInstance passes to this peer. It has to be
                // set before FinishCreateInstance runs the Java constructor against it.
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("(Lcom/pdftron/pdf/PDFViewCtrl;)V", this, __args);
            }
            finally
            {
                // Keeps ctrl alive until the JNI calls that use its raw handle have returned.
                GC.KeepAlive(ctrl);
            }
        }

        /// <summary>
        /// Built once per type and shared by every instance. All handle and constructor lookups
        /// above go through it.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/pdftron/pdf/tools/FreeTextDateCreate", typeof(FreeTextDateCreate));
    }

}
