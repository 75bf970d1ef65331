/*
 * Wraps a Java object that implements com.pdftron.pdf.model.list.ListItem so managed code can use
 * it as IListItem. The constructor checks the handle against the interface and keeps a global
 * reference to the object's own runtime class. IsHeader looks up isHeader on that class once, then
 * calls it through JNI. n_IsHeader runs the other way, letting Java call into a managed IListItem.
 * Dispose releases the class reference.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace pdftron.PDF.Model.List {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.pdftron.pdf.model.list']/interface[@name='ListItem']"
	[Register ("com/pdftron/pdf/model/list/ListItem", DoNotGenerateAcw=true)]
	internal class IListItemInvoker : global::Java.Lang.Object, global::pdftron.PDF.Model.List.IListItem {
		/// <summary>
		/// Keyed to the interface name, so java_class_ref refers to the interface rather than the
		/// concrete class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/model/list/ListItem", typeof (IListItemInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Returns the concrete runtime class captured in the constructor.
			get { return class_ref; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		IntPtr class_ref;
		public static new global::pdftron.PDF.Model.List.IListItem GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.List.IListItem> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Rejects handles whose object does not implement ListItem before the base constructor
			// takes them.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.pdftron.pdf.model.list.ListItem"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The zero check and reset keep a repeated Dispose from deleting the global reference
			// twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IListItemInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			// A global reference outlives the current JNI frame; the local one is freed right
			// after.
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_isHeader;
#pragma warning disable 0169
		static Delegate GetIsHeaderHandler ()
		{
			// Created on first request and cached in the static field.
			if (cb_isHeader == null)
				cb_isHeader = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsHeader);
			return cb_isHeader;
		}

		static bool n_IsHeader (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Model.List.IListItem __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.List.IListItem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsHeader;
		}
#pragma warning restore 0169

		IntPtr id_isHeader;
		public unsafe bool IsHeader {
			get {
				// Cached per instance after the first lookup; "()Z" means no arguments, boolean
				// result.
				if (id_isHeader == IntPtr.Zero)
					id_isHeader = JNIEnv.GetMethodID (class_ref, "isHeader", "()Z");
				return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_isHeader);
			}
		}

	}
}
