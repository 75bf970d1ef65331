/*
 * Exposes a Java signature dialog fragment to managed code. Its methods and M-prefixed properties
 * forward over JNI to the Java methods and fields of the same name. The static n_ methods carry
 * calls the other way, from Java into the managed peer, so managed overrides of the virtual
 * methods run. All lookups go through the shared _members table, keyed by "name.JNI-signature"
 * strings. Java listener callbacks become .NET events through one listener implementor per Java
 * registration method, held in a weak reference: the three create-signature events share one, and
 * DialogDismiss has its own. The nested DialogMode class wraps a Java enum and exposes two
 * constants.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace pdftron.PDF.Dialog.Signature {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.dialog.signature']/class[@name='SignatureDialogFragment']"
	[global::Android.Runtime.Register ("com/pdftron/pdf/dialog/signature/SignatureDialogFragment", DoNotGenerateAcw=true)]
	public class SignatureDialogFragment : global::pdftron.PDF.Controls.CustomSizeDialogFragment, global::pdftron.PDF.Interfaces.IOnCreateSignatureListener, global::pdftron.PDF.Interfaces.IOnSavedSignatureListener {
		/// <summary>
		/// Returns the raw jclass handle of the bound Java class, taken from _members so the class
		/// is resolved once and then reused.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns this class's own member table, so calls on this instance resolve against
		/// SignatureDialogFragment and not against the member table of the base
		/// CustomSizeDialogFragment.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType name the Java class and managed type that
		/// virtual-versus-non-virtual dispatch is measured against. Both come from _members, so
		/// they describe the same class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wrapping constructor the runtime uses when the Java object already exists. transfer says
		/// whether the wrapper takes over javaReference; for example, TransferLocalRef makes the
		/// wrapper responsible for releasing that local reference.
		/// </summary>
		protected SignatureDialogFragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Member table for the Java class named by the JNI path. It caches method and field IDs
		/// per key such as "mColor.I", so only the first access pays for the JNI lookup. The type
		/// argument is the managed peer type that virtual calls are compared with.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members =  new global::Android.Runtime.XAPeerMembers ("com/pdftron/pdf/dialog/signature/SignatureDialogFragment", typeof (global::pdftron.PDF.Dialog.Signature.SignatureDialogFragment));

		/// <summary>
		/// Cached marshalling delegate for Java calls to addOnCreateSignatureListener. It stays
		/// null until its handler getter first runs, and after that it is kept and reused.
		/// </summary>
		static Delegate cb_addOnCreateSignatureListener_Lcom_pdftron_pdf_interfaces_OnCreateSignatureListener_;
#pragma warning disable 0169
		/// <summary>
		/// Named as the third argument of the Register attribute on AddOnCreateSignatureListener.
		/// The runtime asks for this delegate when a managed subclass needs the Java method routed
		/// back into managed code.
		/// </summary>
		static Delegate GetAddOnCreateSignatureListener_Lcom_pdftron_pdf_interfaces_OnCreateSignatureListener_Handler ()
		{
			// Builds the delegate only on first use. JNINativeWrapper.CreateDelegate wraps the
			// target so a managed exception is not thrown raw across the JNI boundary. The cast's
			// delegate type must match the n_ method's parameter list: environment pointer, this
			// pointer, one object reference, void result.
			if (cb_addOnCreateSignatureListener_Lcom_pdftron_pdf_interfaces_OnCreateSignatureListener_ == null)
				cb_addOnCreateSignatureListener_Lcom_pdftron_pdf_interfaces_OnCreateSignatureListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddOnCreateSignatureListener_Lcom_pdftron_pdf_interfaces_OnCreateSignatureListener_);
			return cb_addOnCreateSignatureListener_Lcom_pdftron_pdf_interfaces_OnCreateSignatureListener_;
		}

		/// <summary>
		/// Entry point from Java. It recovers the managed peer for native__this and a wrapper for
		/// the listener, then calls the virtual AddOnCreateSignatureListener so an override runs.
		/// DoNotTransfer is used because both references belong to the JNI caller and are valid
		/// only during this call.
		/// </summary>
		static void n_AddOnCreateSignatureListener_Lcom_pdftron_pdf_interfaces_OnCreateSignatureListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.Signature.SignatureDialogFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var listener = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Interfaces.IOnCreateSignatureListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.AddOnCreateSignatureListener (listener);
		}

		/// <summary>
		/// Cached delegate for onAnnotStyleDialogFragmentDismissed, created lazily in the same way
		/// as the one above.
		/// </summary>
		static Delegate cb_onAnnotStyleDialogFragmentDismissed_Lcom_pdftron_pdf_controls_AnnotStyleDialogFragment_;
#pragma warning restore 0169
		static Delegate GetOnAnnotStyleDialogFragmentDismissed_Lcom_pdftron_pdf_controls_AnnotStyleDialogFragment_Handler ()
		{
			if (cb_onAnnotStyleDialogFragmentDismissed_Lcom_pdftron_pdf_controls_AnnotStyleDialogFragment_ == null)
				cb_onAnnotStyleDialogFragmentDismissed_Lcom_pdftron_pdf_controls_AnnotStyleDialogFragment_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnAnnotStyleDialogFragmentDismissed_Lcom_pdftron_pdf_controls_AnnotStyleDialogFragment_);
			return cb_onAnnotStyleDialogFragmentDismissed_Lcom_pdftron_pdf_controls_AnnotStyleDialogFragment_;
		}

		/// <summary>
		/// Routes Java's onAnnotStyleDialogFragmentDismissed into the managed virtual method. A
		/// null style dialog reference reaches the managed method as null, because GetObject
		/// returns null for a zero handle.
		/// </summary>
		static void n_OnAnnotStyleDialogFragmentDismissed_Lcom_pdftron_pdf_controls_AnnotStyleDialogFragment_ (IntPtr jnienv, IntPtr native__this, IntPtr native_styleDialog)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.Signature.SignatureDialogFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var styleDialog = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.AnnotStyleDialogFragment> (native_styleDialog, JniHandleOwnership.DoNotTransfer);
			__this.OnAnnotStyleDialogFragmentDismissed (styleDialog);
		}

		/// <summary>
		/// Cached delegate for onCreateSignatureClicked. That method takes no arguments besides the
		/// environment and this, so its delegate type carries only two pointers.
		/// </summary>
		static Delegate cb_onCreateSignatureClicked;
#pragma warning disable 0169
		static Delegate GetOnCreateSignatureClickedHandler ()
		{
			if (cb_onCreateSignatureClicked == null)
				cb_onCreateSignatureClicked = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnCreateSignatureClicked);
			return cb_onCreateSignatureClicked;
		}

		/// <summary>
		/// Only the peer is resolved here, because the Java method has no parameters to convert.
		/// </summary>
		static void n_OnCreateSignatureClicked (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.Signature.SignatureDialogFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnCreateSignatureClicked ();
		}

		/// <summary>
		/// Cached delegate for onEditModeChanged. Its single jboolean argument arrives as a plain
		/// bool, so nothing has to be wrapped or released.
		/// </summary>
		static Delegate cb_onEditModeChanged_Z;
#pragma warning restore 0169
		static Delegate GetOnEditModeChanged_ZHandler ()
		{
			if (cb_onEditModeChanged_Z == null)
				cb_onEditModeChanged_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_OnEditModeChanged_Z);
			return cb_onEditModeChanged_Z;
		}

		/// <summary>
		/// Resolves the peer and passes isEdit straight through to the virtual OnEditModeChanged.
		/// </summary>
		static void n_OnEditModeChanged_Z (IntPtr jnienv, IntPtr native__this, bool isEdit)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.Signature.SignatureDialogFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnEditModeChanged (isEdit);
		}

		/// <summary>
		/// Cached delegate for onSignatureCreated(String, boolean).
		/// </summary>
		static Delegate cb_onSignatureCreated_Ljava_lang_String_Z;
#pragma warning restore 0169
		static Delegate GetOnSignatureCreated_Ljava_lang_String_ZHandler ()
		{
			if (cb_onSignatureCreated_Ljava_lang_String_Z == null)
				cb_onSignatureCreated_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZ_V) n_OnSignatureCreated_Ljava_lang_String_Z);
			return cb_onSignatureCreated_Ljava_lang_String_Z;
		}

		/// <summary>
		/// JNIEnv.GetString copies the Java string into a managed string. DoNotTransfer leaves the
		/// caller's reference untouched, so nothing has to be freed here.
		/// </summary>
		static void n_OnSignatureCreated_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_filepath, bool saveSignature)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.Signature.SignatureDialogFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string filepath = JNIEnv.GetString (native_filepath, JniHandleOwnership.DoNotTransfer);
			__this.OnSignatureCreated (filepath, saveSignature);
		}

		/// <summary>
		/// Cached delegate for onSignatureFromImage. Its delegate type reflects the mixed
		/// arguments: an object, an int, then another object.
		/// </summary>
		static Delegate cb_onSignatureFromImage_Landroid_graphics_PointF_ILjava_lang_Long_;
#pragma warning restore 0169
		static Delegate GetOnSignatureFromImage_Landroid_graphics_PointF_ILjava_lang_Long_Handler ()
		{
			if (cb_onSignatureFromImage_Landroid_graphics_PointF_ILjava_lang_Long_ == null)
				cb_onSignatureFromImage_Landroid_graphics_PointF_ILjava_lang_Long_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_V) n_OnSignatureFromImage_Landroid_graphics_PointF_ILjava_lang_Long_);
			return cb_onSignatureFromImage_Landroid_graphics_PointF_ILjava_lang_Long_;
		}

		/// <summary>
		/// targetPage arrives as a plain int. targetPoint and widget are wrapped from their
		/// references, and a null java.lang.Long reference for widget arrives as null.
		/// </summary>
		static void n_OnSignatureFromImage_Landroid_graphics_PointF_ILjava_lang_Long_ (IntPtr jnienv, IntPtr native__this, IntPtr native_targetPoint, int targetPage, IntPtr native_widget)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.Signature.SignatureDialogFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var targetPoint = global::Java.Lang.Object.GetObject<global::Android.Graphics.PointF> (native_targetPoint, JniHandleOwnership.DoNotTransfer);
			var widget = global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (native_widget, JniHandleOwnership.DoNotTransfer);
			__this.OnSignatureFromImage (targetPoint, targetPage, widget);
		}

		/// <summary>
		/// Cached delegate for the one-argument onSignatureSelected. The two Java overloads differ
		/// in JNI signature, so each overload needs its own cache and entry point.
		/// </summary>
		static Delegate cb_onSignatureSelected_Ljava_lang_String_;
#pragma warning restore 0169
		static Delegate GetOnSignatureSelected_Ljava_lang_String_Handler ()
		{
			if (cb_onSignatureSelected_Ljava_lang_String_ == null)
				cb_onSignatureSelected_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnSignatureSelected_Ljava_lang_String_);
			return cb_onSignatureSelected_Ljava_lang_String_;
		}

		/// <summary>
		/// Dispatches to the public one-argument OnSignatureSelected after copying the path string.
		/// </summary>
		static void n_OnSignatureSelected_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_filepath)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.Signature.SignatureDialogFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string filepath = JNIEnv.GetString (native_filepath, JniHandleOwnership.DoNotTransfer);
			__this.OnSignatureSelected (filepath);
		}

		/// <summary>
		/// Cached delegate for the two-argument onSignatureSelected(String, boolean).
		/// </summary>
		static Delegate cb_onSignatureSelected_Ljava_lang_String_Z;
#pragma warning restore 0169
		static Delegate GetOnSignatureSelected_Ljava_lang_String_ZHandler ()
		{
			if (cb_onSignatureSelected_Ljava_lang_String_Z == null)
				cb_onSignatureSelected_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZ_V) n_OnSignatureSelected_Ljava_lang_String_Z);
			return cb_onSignatureSelected_Ljava_lang_String_Z;
		}

		/// <summary>
		/// Dispatches to the protected two-argument overload, passing the saveSignature flag
		/// through unchanged.
		/// </summary>
		static void n_OnSignatureSelected_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_filepath, bool saveSignature)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.Signature.SignatureDialogFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string filepath = JNIEnv.GetString (native_filepath, JniHandleOwnership.DoNotTransfer);
			__this.OnSignatureSelected (filepath, saveSignature);
		}

		/// <summary>
		/// Cached delegate for Java calls to removeOnCreateSignatureListener.
		/// </summary>
		static Delegate cb_removeOnCreateSignatureListener_Lcom_pdftron_pdf_interfaces_OnCreateSignatureListener_;
#pragma warning restore 0169
		static Delegate GetRemoveOnCreateSignatureListener_Lcom_pdftron_pdf_interfaces_OnCreateSignatureListener_Handler ()
		{
			if (cb_removeOnCreateSignatureListener_Lcom_pdftron_pdf_interfaces_OnCreateSignatureListener_ == null)
				cb_removeOnCreateSignatureListener_Lcom_pdftron_pdf_interfaces_OnCreateSignatureListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RemoveOnCreateSignatureListener_Lcom_pdftron_pdf_interfaces_OnCreateSignatureListener_);
			return cb_removeOnCreateSignatureListener_Lcom_pdftron_pdf_interfaces_OnCreateSignatureListener_;
		}

		/// <summary>
		/// Wraps the listener reference and calls the virtual RemoveOnCreateSignatureListener,
		/// mirroring the add entry point.
		/// </summary>
		static void n_RemoveOnCreateSignatureListener_Lcom_pdftron_pdf_interfaces_OnCreateSignatureListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.Signature.SignatureDialogFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var listener = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Interfaces.IOnCreateSignatureListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.RemoveOnCreateSignatureListener (listener);
		}

		/// <summary>
		/// Cached delegate for Java calls to setOnDialogDismissListener.
		/// </summary>
		static Delegate cb_setOnDialogDismissListener_Lcom_pdftron_pdf_interfaces_OnDialogDismissListener_;
#pragma warning restore 0169
		static Delegate GetSetOnDialogDismissListener_Lcom_pdftron_pdf_interfaces_OnDialogDismissListener_Handler ()
		{
			if (cb_setOnDialogDismissListener_Lcom_pdftron_pdf_interfaces_OnDialogDismissListener_ == null)
				cb_setOnDialogDismissListener_Lcom_pdftron_pdf_interfaces_OnDialogDismissListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetOnDialogDismissListener_Lcom_pdftron_pdf_interfaces_OnDialogDismissListener_);
			return cb_setOnDialogDismissListener_Lcom_pdftron_pdf_interfaces_OnDialogDismissListener_;
		}

		/// <summary>
		/// Wraps the dismiss listener and forwards it to the virtual SetOnDialogDismissListener.
		/// </summary>
		static void n_SetOnDialogDismissListener_Lcom_pdftron_pdf_interfaces_OnDialogDismissListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.Signature.SignatureDialogFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var listener = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Interfaces.IOnDialogDismissListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.SetOnDialogDismissListener (listener);
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.dialog.signature']/class[@name='SignatureDialogFragment']/field[@name='mAnnotStyleProperties']"
		[Register ("mAnnotStyleProperties")]
		protected global::System.Collections.IDictionary MAnnotStyleProperties {
			// Reads and writes the Java field mAnnotStyleProperties, declared as
			// java.util.HashMap. The getter wraps the map object currently stored in the field in
			// a JavaDictionary, so its entries are read through JNI from that Java map.
			get {
				const string __id = "mAnnotStyleProperties.Ljava/util/HashMap;";
				// GetObjectValue returns a local reference. Passing TransferLocalRef hands it to
				// the wrapper, so it does not stay in the thread's local reference table.
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Android.Runtime.JavaDictionary.FromJniHandle (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "mAnnotStyleProperties.Ljava/util/HashMap;";
				// Converts the managed dictionary into a local reference to a Java map before it
				// is stored in the field.
				IntPtr native_value = global::Android.Runtime.JavaDictionary.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					// The local reference is freed in finally even if SetValue throws. The Java
					// field holds its own reference to the object, so deleting this one leaves the
					// stored value in place.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.dialog.signature']/class[@name='SignatureDialogFragment']/field[@name='mColor']"
		[Register ("mColor")]
		protected int MColor {
			get {
				const string __id = "mColor.I";
				return _members.InstanceFields.GetInt32Value (__id, this);
			}
			set {
				const string __id = "mColor.I";
				_members.InstanceFields.SetValue (__id, this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.dialog.signature']/class[@name='SignatureDialogFragment']/field[@name='mConfirmBtnStrRes']"
		[Register ("mConfirmBtnStrRes")]
		protected int MConfirmBtnStrRes {
			// The int field mConfirmBtnStrRes is accessed directly in the same way as mColor.
			get {
				const string __id = "mConfirmBtnStrRes.I";
				return _members.InstanceFields.GetInt32Value (__id, this);
			}
			set {
				const string __id = "mConfirmBtnStrRes.I";
				_members.InstanceFields.SetValue (__id, this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.dialog.signature']/class[@name='SignatureDialogFragment']/field[@name='mDialogMode']"
		[Register ("mDialogMode")]
		protected global::pdftron.PDF.Dialog.Signature.SignatureDialogFragment.DialogMode MDialogMode {
			// Holds a DialogMode enum constant in an object field. The getter wraps the returned
			// local reference, and the setter converts value to a local reference and frees it in
			// finally after storing.
			get {
				const string __id = "mDialogMode.Lcom/pdftron/pdf/dialog/signature/SignatureDialogFragment$DialogMode;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.Signature.SignatureDialogFragment.DialogMode> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "mDialogMode.Lcom/pdftron/pdf/dialog/signature/SignatureDialogFragment$DialogMode;";
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.dialog.signature']/class[@name='SignatureDialogFragment']/field[@name='mOnCreateSignatureListener']"
		[Register ("mOnCreateSignatureListener")]
		protected global::System.Collections.IList MOnCreateSignatureListener {
			// Field declared as java.util.List. JavaList wraps the list object in the field, so
			// calls on the returned IList act on that Java list through JNI.
			get {
				const string __id = "mOnCreateSignatureListener.Ljava/util/List;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Android.Runtime.JavaList.FromJniHandle (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "mOnCreateSignatureListener.Ljava/util/List;";
				IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.dialog.signature']/class[@name='SignatureDialogFragment']/field[@name='mOnDialogDismissListener']"
		[Register ("mOnDialogDismissListener")]
		protected global::pdftron.PDF.Interfaces.IOnDialogDismissListener MOnDialogDismissListener {
			// Writing this property stores the listener straight into the Java field. It bypasses
			// setOnDialogDismissListener and leaves weak_implementor_SetOnDialogDismissListener
			// untouched.
			get {
				const string __id = "mOnDialogDismissListener.Lcom/pdftron/pdf/interfaces/OnDialogDismissListener;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Interfaces.IOnDialogDismissListener> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "mOnDialogDismissListener.Lcom/pdftron/pdf/interfaces/OnDialogDismissListener;";
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.dialog.signature']/class[@name='SignatureDialogFragment']/field[@name='mPressureSensitive']"
		[Register ("mPressureSensitive")]
		protected bool MPressureSensitive {
			// Boolean field; Z is the JNI type code for boolean. The pattern repeats for the three
			// properties below.
			get {
				const string __id = "mPressureSensitive.Z";
				return _members.InstanceFields.GetBooleanValue (__id, this);
			}
			set {
				const string __id = "mPressureSensitive.Z";
				_members.InstanceFields.SetValue (__id, this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.dialog.signature']/class[@name='SignatureDialogFragment']/field[@name='mShowSavedSignatures']"
		[Register ("mShowSavedSignatures")]
		protected bool MShowSavedSignatures {
			// Boolean field mShowSavedSignatures, read and written directly in Java.
			get {
				const string __id = "mShowSavedSignatures.Z";
				return _members.InstanceFields.GetBooleanValue (__id, this);
			}
			set {
				const string __id = "mShowSavedSignatures.Z";
				_members.InstanceFields.SetValue (__id, this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.dialog.signature']/class[@name='SignatureDialogFragment']/field[@name='mShowSignatureFromImage']"
		[Register ("mShowSignatureFromImage")]
		protected bool MShowSignatureFromImage {
			// Boolean field mShowSignatureFromImage, read and written directly in Java.
			get {
				const string __id = "mShowSignatureFromImage.Z";
				return _members.InstanceFields.GetBooleanValue (__id, this);
			}
			set {
				const string __id = "mShowSignatureFromImage.Z";
				_members.InstanceFields.SetValue (__id, this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.dialog.signature']/class[@name='SignatureDialogFragment']/field[@name='mShowSignaturePresets']"
		[Register ("mShowSignaturePresets")]
		protected bool MShowSignaturePresets {
			// Boolean field mShowSignaturePresets, read and written directly in Java.
			get {
				const string __id = "mShowSignaturePresets.Z";
				return _members.InstanceFields.GetBooleanValue (__id, this);
			}
			set {
				const string __id = "mShowSignaturePresets.Z";
				_members.InstanceFields.SetValue (__id, this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.dialog.signature']/class[@name='SignatureDialogFragment']/field[@name='mStrokeWidth']"
		[Register ("mStrokeWidth")]
		protected float MStrokeWidth {
			// Float field; F is the JNI type code for float. Values pass as a 32-bit single with
			// no conversion.
			get {
				const string __id = "mStrokeWidth.F";
				return _members.InstanceFields.GetSingleValue (__id, this);
			}
			set {
				const string __id = "mStrokeWidth.F";
				_members.InstanceFields.SetValue (__id, this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.dialog.signature']/class[@name='SignatureDialogFragment']/field[@name='mTargetPage']"
		[Register ("mTargetPage")]
		protected int MTargetPage {
			// Int field mTargetPage, accessed directly like mColor.
			get {
				const string __id = "mTargetPage.I";
				return _members.InstanceFields.GetInt32Value (__id, this);
			}
			set {
				const string __id = "mTargetPage.I";
				_members.InstanceFields.SetValue (__id, this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.dialog.signature']/class[@name='SignatureDialogFragment']/field[@name='mTargetPointPage']"
		[Register ("mTargetPointPage")]
		protected global::Android.Graphics.PointF MTargetPointPage {
			// PointF object field. The getter wraps the local reference it receives, and the
			// setter frees its temporary local reference after storing.
			get {
				const string __id = "mTargetPointPage.Landroid/graphics/PointF;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.PointF> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "mTargetPointPage.Landroid/graphics/PointF;";
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.dialog.signature']/class[@name='SignatureDialogFragment']/field[@name='mTargetWidget']"
		[Register ("mTargetWidget")]
		protected global::Java.Lang.Long MTargetWidget {
			// Declared as java.lang.Long, an object reference rather than a primitive long, so the
			// field can hold null.
			get {
				const string __id = "mTargetWidget.Ljava/lang/Long;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "mTargetWidget.Ljava/lang/Long;";
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.dialog.signature']/class[@name='SignatureDialogFragment']/field[@name='mViewPager']"
		[Register ("mViewPager")]
		protected global::pdftron.PDF.Widget.CustomViewPager MViewPager {
			// Object field holding a CustomViewPager, using the same wrap-on-read and
			// free-after-write handling as the other object fields.
			get {
				const string __id = "mViewPager.Lcom/pdftron/pdf/widget/CustomViewPager;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.CustomViewPager> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "mViewPager.Lcom/pdftron/pdf/widget/CustomViewPager;";
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Weak reference to the implementor shared by the AnnotStyleDialogFragmentDismissed,
		/// SignatureCreated and SignatureFromImage events. Because it is weak, this field alone
		/// does not keep the implementor alive. Once the implementor is collected, the next
		/// subscription builds and registers a new one.
		/// </summary>
		WeakReference weak_implementor_AddOnCreateSignatureListener;
		[global::Android.Runtime.Register ("addOnCreateSignatureListener", "(Lcom/pdftron/pdf/interfaces/OnCreateSignatureListener;)V", "GetAddOnCreateSignatureListener_Lcom_pdftron_pdf_interfaces_OnCreateSignatureListener_Handler")]
		public virtual unsafe void AddOnCreateSignatureListener (global::pdftron.PDF.Interfaces.IOnCreateSignatureListener listener)
		{
			// Key into the member cache: the Java method name plus its JNI signature, which
			// returns void and takes one OnCreateSignatureListener.
			const string __id = "addOnCreateSignatureListener.(Lcom/pdftron/pdf/interfaces/OnCreateSignatureListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null listener is sent as a null JNI reference. Any other listener must also be
				// a Java.Lang.Object, or the cast throws InvalidCastException before the call is
				// made.
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				// When this object's runtime type is exactly this class, the Java call is virtual.
				// For a managed subclass it targets this class's Java method non-virtually, so an
				// override calling the base method does not loop back through Java into itself.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the listener wrapper reachable until the JNI call returns. Without it, a
				// finalizer could release the handle while Java is still using the raw value.
				GC.KeepAlive (listener);
			}
		}

		/// <summary>
		/// No-argument constructor. The base call is given a zero handle so that this body, not the
		/// base class, creates the Java object.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe SignatureDialogFragment () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Handle is already set when this runs while the runtime activates a managed peer for
			// a Java object that Java created itself. Returning keeps that object instead of
			// creating a second one.
			if (Handle != IntPtr.Zero)
				return;

			try {

				// Passing GetType() makes a managed subclass get its own Java counterpart class,
				// so Java calls reach the subclass overrides. SetHandle must take ownership of the
				// new reference before FinishCreateInstance, which works on this instance.
				var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Separate weak implementor for DialogDismiss, because that event registers through
		/// setOnDialogDismissListener rather than the add/remove pair.
		/// </summary>
		WeakReference weak_implementor_SetOnDialogDismissListener;

		/// <summary>
		/// Subscribing reuses the implementor in weak_implementor_AddOnCreateSignatureListener
		/// while it is alive and only attaches the handler. Otherwise EventHelper builds one with
		/// __CreateIOnCreateSignatureListenerImplementor, registers it through
		/// AddOnCreateSignatureListener and stores it weakly.
		/// </summary>
		public event global::System.EventHandler<global::pdftron.PDF.Interfaces.AnnotStyleDialogFragmentDismissedEventArgs> AnnotStyleDialogFragmentDismissed {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Interfaces.IOnCreateSignatureListener, global::pdftron.PDF.Interfaces.IOnCreateSignatureListenerImplementor>(
						ref weak_implementor_AddOnCreateSignatureListener,
						__CreateIOnCreateSignatureListenerImplementor,
						AddOnCreateSignatureListener,
						v => v.OnAnnotStyleDialogFragmentDismissedHandler += value);
			}
			// Unsubscribing detaches the handler. Once __IsEmpty reports the implementor empty,
			// EventHelper unregisters it through RemoveOnCreateSignatureListener and clears the
			// weak reference.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Interfaces.IOnCreateSignatureListener, global::pdftron.PDF.Interfaces.IOnCreateSignatureListenerImplementor>(
						ref weak_implementor_AddOnCreateSignatureListener,
						global::pdftron.PDF.Interfaces.IOnCreateSignatureListenerImplementor.__IsEmpty,
						RemoveOnCreateSignatureListener,
						v => v.OnAnnotStyleDialogFragmentDismissedHandler -= value);
			}
		}

		/// <summary>
		/// Marshals its argument the same way as AddOnCreateSignatureListener. It is also the
		/// unregister step the three create-signature event removers use.
		/// </summary>
		[global::Android.Runtime.Register ("removeOnCreateSignatureListener", "(Lcom/pdftron/pdf/interfaces/OnCreateSignatureListener;)V", "GetRemoveOnCreateSignatureListener_Lcom_pdftron_pdf_interfaces_OnCreateSignatureListener_Handler")]
		public virtual unsafe void RemoveOnCreateSignatureListener (global::pdftron.PDF.Interfaces.IOnCreateSignatureListener listener)
		{
			const string __id = "removeOnCreateSignatureListener.(Lcom/pdftron/pdf/interfaces/OnCreateSignatureListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (listener);
			}
		}

		/// <summary>
		/// Single-listener setter used by the DialogDismiss event. A null listener is sent as a
		/// null reference, and a listener that is not a Java.Lang.Object fails the cast.
		/// </summary>
		[global::Android.Runtime.Register ("setOnDialogDismissListener", "(Lcom/pdftron/pdf/interfaces/OnDialogDismissListener;)V", "GetSetOnDialogDismissListener_Lcom_pdftron_pdf_interfaces_OnDialogDismissListener_Handler")]
		public virtual unsafe void SetOnDialogDismissListener (global::pdftron.PDF.Interfaces.IOnDialogDismissListener listener)
		{
			const string __id = "setOnDialogDismissListener.(Lcom/pdftron/pdf/interfaces/OnDialogDismissListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (listener);
			}
		}

		/// <summary>
		/// Shares the implementor with the two other create-signature events. The first
		/// subscription to any of the three makes the AddOnCreateSignatureListener call, and later
		/// ones attach handlers while that implementor lives.
		/// </summary>
		public event global::System.EventHandler<global::pdftron.PDF.Interfaces.SignatureCreatedEventArgs> SignatureCreated {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Interfaces.IOnCreateSignatureListener, global::pdftron.PDF.Interfaces.IOnCreateSignatureListenerImplementor>(
						ref weak_implementor_AddOnCreateSignatureListener,
						__CreateIOnCreateSignatureListenerImplementor,
						AddOnCreateSignatureListener,
						v => v.OnSignatureCreatedHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Interfaces.IOnCreateSignatureListener, global::pdftron.PDF.Interfaces.IOnCreateSignatureListenerImplementor>(
						ref weak_implementor_AddOnCreateSignatureListener,
						global::pdftron.PDF.Interfaces.IOnCreateSignatureListenerImplementor.__IsEmpty,
						RemoveOnCreateSignatureListener,
						v => v.OnSignatureCreatedHandler -= value);
			}
		}

		/// <summary>
		/// Same shared-implementor pattern as SignatureCreated; handlers are attached to
		/// OnSignatureFromImageHandler.
		/// </summary>
		public event global::System.EventHandler<global::pdftron.PDF.Interfaces.SignatureFromImageEventArgs> SignatureFromImage {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Interfaces.IOnCreateSignatureListener, global::pdftron.PDF.Interfaces.IOnCreateSignatureListenerImplementor>(
						ref weak_implementor_AddOnCreateSignatureListener,
						__CreateIOnCreateSignatureListenerImplementor,
						AddOnCreateSignatureListener,
						v => v.OnSignatureFromImageHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Interfaces.IOnCreateSignatureListener, global::pdftron.PDF.Interfaces.IOnCreateSignatureListenerImplementor>(
						ref weak_implementor_AddOnCreateSignatureListener,
						global::pdftron.PDF.Interfaces.IOnCreateSignatureListenerImplementor.__IsEmpty,
						RemoveOnCreateSignatureListener,
						v => v.OnSignatureFromImageHandler -= value);
			}
		}

		/// <summary>
		/// Factory passed to EventHelper. It creates a fresh implementor with this fragment as its
		/// constructor argument, only when no live one is cached.
		/// </summary>
		global::pdftron.PDF.Interfaces.IOnCreateSignatureListenerImplementor __CreateIOnCreateSignatureListenerImplementor ()
		{
			return new global::pdftron.PDF.Interfaces.IOnCreateSignatureListenerImplementor (this);
		}

		/// <summary>
		/// Subscribing registers the dismiss implementor through SetOnDialogDismissListener the
		/// first time, or whenever the weakly held implementor has been collected.
		/// </summary>
		public event global::System.EventHandler DialogDismiss {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Interfaces.IOnDialogDismissListener, global::pdftron.PDF.Interfaces.IOnDialogDismissListenerImplementor>(
						ref weak_implementor_SetOnDialogDismissListener,
						__CreateIOnDialogDismissListenerImplementor,
						SetOnDialogDismissListener,
						v => v.Handler += value);
			}
			remove {
				// When the implementor becomes empty, the remover ignores its argument and calls
				// SetOnDialogDismissListener(null), sending null regardless of what listener was
				// set since.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Interfaces.IOnDialogDismissListener, global::pdftron.PDF.Interfaces.IOnDialogDismissListenerImplementor>(
						ref weak_implementor_SetOnDialogDismissListener,
						global::pdftron.PDF.Interfaces.IOnDialogDismissListenerImplementor.__IsEmpty,
						__v => SetOnDialogDismissListener (null),
						v => v.Handler -= value);
			}
		}

		/// <summary>
		/// Factory for the dismiss implementor, also constructed with this fragment as its
		/// argument.
		/// </summary>
		global::pdftron.PDF.Interfaces.IOnDialogDismissListenerImplementor __CreateIOnDialogDismissListenerImplementor ()
		{
			return new global::pdftron.PDF.Interfaces.IOnDialogDismissListenerImplementor (this);
		}

		/// <summary>
		/// Protected overload that carries the saveSignature flag. JNIEnv.NewString creates a Java
		/// string local reference, which is deleted in finally after the call returns or throws.
		/// </summary>
		[global::Android.Runtime.Register ("onSignatureSelected", "(Ljava/lang/String;Z)V", "GetOnSignatureSelected_Ljava_lang_String_ZHandler")]
		protected virtual unsafe void OnSignatureSelected (string filepath, bool saveSignature)
		{
			const string __id = "onSignatureSelected.(Ljava/lang/String;Z)V";
			var native_filepath = JNIEnv.NewString (filepath);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_filepath);
				__args [1] = new JniArgumentValue (saveSignature);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_filepath);
			}
		}
		/// <summary>
		/// A null styleDialog is sent as a null reference. The wrapper is kept alive until Java has
		/// finished with its handle.
		/// </summary>
		[global::Android.Runtime.Register ("onAnnotStyleDialogFragmentDismissed", "(Lcom/pdftron/pdf/controls/AnnotStyleDialogFragment;)V", "GetOnAnnotStyleDialogFragmentDismissed_Lcom_pdftron_pdf_controls_AnnotStyleDialogFragment_Handler")]
		public virtual unsafe void OnAnnotStyleDialogFragmentDismissed (global::pdftron.PDF.Controls.AnnotStyleDialogFragment styleDialog)
		{
			const string __id = "onAnnotStyleDialogFragmentDismissed.(Lcom/pdftron/pdf/controls/AnnotStyleDialogFragment;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((styleDialog == null) ? IntPtr.Zero : ((global::Java.Lang.Object) styleDialog).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (styleDialog);
			}
		}

		/// <summary>
		/// Takes no arguments, so a null argument pointer is passed and nothing needs releasing.
		/// </summary>
		[global::Android.Runtime.Register ("onCreateSignatureClicked", "()V", "GetOnCreateSignatureClickedHandler")]
		public virtual unsafe void OnCreateSignatureClicked ()
		{
			const string __id = "onCreateSignatureClicked.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// isEdit goes by value as a jboolean; there is no reference to create or free.
		/// </summary>
		[global::Android.Runtime.Register ("onEditModeChanged", "(Z)V", "GetOnEditModeChanged_ZHandler")]
		public virtual unsafe void OnEditModeChanged (bool isEdit)
		{
			const string __id = "onEditModeChanged.(Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (isEdit);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Same string handling as the protected OnSignatureSelected: a temporary Java string,
		/// freed in finally.
		/// </summary>
		[global::Android.Runtime.Register ("onSignatureCreated", "(Ljava/lang/String;Z)V", "GetOnSignatureCreated_Ljava_lang_String_ZHandler")]
		public virtual unsafe void OnSignatureCreated (string filepath, bool saveSignature)
		{
			const string __id = "onSignatureCreated.(Ljava/lang/String;Z)V";
			var native_filepath = JNIEnv.NewString (filepath);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_filepath);
				__args [1] = new JniArgumentValue (saveSignature);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_filepath);
			}
		}

		/// <summary>
		/// Arguments keep Java's order (PointF, int, Long). targetPage goes by value, and each
		/// object goes as its handle or as null. Both wrappers stay reachable until the call
		/// returns.
		/// </summary>
		[global::Android.Runtime.Register ("onSignatureFromImage", "(Landroid/graphics/PointF;ILjava/lang/Long;)V", "GetOnSignatureFromImage_Landroid_graphics_PointF_ILjava_lang_Long_Handler")]
		public virtual unsafe void OnSignatureFromImage (global::Android.Graphics.PointF targetPoint, int targetPage, global::Java.Lang.Long widget)
		{
			const string __id = "onSignatureFromImage.(Landroid/graphics/PointF;ILjava/lang/Long;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((targetPoint == null) ? IntPtr.Zero : ((global::Java.Lang.Object) targetPoint).Handle);
				__args [1] = new JniArgumentValue (targetPage);
				__args [2] = new JniArgumentValue ((widget == null) ? IntPtr.Zero : ((global::Java.Lang.Object) widget).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (targetPoint);
				GC.KeepAlive (widget);
			}
		}

		/// <summary>
		/// One-argument form: only the path string is marshalled, and its local reference is freed
		/// in finally.
		/// </summary>
		[global::Android.Runtime.Register ("onSignatureSelected", "(Ljava/lang/String;)V", "GetOnSignatureSelected_Ljava_lang_String_Handler")]
		public virtual unsafe void OnSignatureSelected (string filepath)
		{
			const string __id = "onSignatureSelected.(Ljava/lang/String;)V";
			var native_filepath = JNIEnv.NewString (filepath);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_filepath);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_filepath);
			}
		}
		// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.dialog.signature']/class[@name='SignatureDialogFragment.DialogMode']"
		[global::Android.Runtime.Register ("com/pdftron/pdf/dialog/signature/SignatureDialogFragment$DialogMode", DoNotGenerateAcw=true)]
		public sealed class DialogMode : global::Java.Lang.Enum {

			// Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.dialog.signature']/class[@name='SignatureDialogFragment.DialogMode']/field[@name='MODE_CREATE']"
			[Register ("MODE_CREATE")]
			public static SignatureDialogFragment.DialogMode ModeCreate {
				// Reads the static field MODE_CREATE through JNI on every access. The returned
				// wrapper takes ownership of the local reference.
				get {
					const string __id = "MODE_CREATE.Lcom/pdftron/pdf/dialog/signature/SignatureDialogFragment$DialogMode;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.Signature.SignatureDialogFragment.DialogMode> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.dialog.signature']/class[@name='SignatureDialogFragment.DialogMode']/field[@name='MODE_SAVED']"
			[Register ("MODE_SAVED")]
			public static SignatureDialogFragment.DialogMode ModeSaved {
				// Reads the static field MODE_SAVED through JNI on every access, wrapping the
				// result the same way.
				get {
					const string __id = "MODE_SAVED.Lcom/pdftron/pdf/dialog/signature/SignatureDialogFragment$DialogMode;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.Signature.SignatureDialogFragment.DialogMode> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Uses DialogMode's own _members, which inside this nested class hides the outer
			/// class's field of the same name.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Returns DialogMode's member table, so enum calls resolve against the nested Java
			/// class.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Dispatch class and type for DialogMode; both come from its own _members.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Internal, so code outside this assembly cannot make DialogMode wrappers directly.
			/// Instances come from ModeCreate, ModeSaved, ValueOf, Values, or the runtime wrapping
			/// a reference.
			/// </summary>
			internal DialogMode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Member table for the nested Java enum; $ is how the JVM names a nested class.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members =  new global::Android.Runtime.XAPeerMembers ("com/pdftron/pdf/dialog/signature/SignatureDialogFragment$DialogMode", typeof (global::pdftron.PDF.Dialog.Signature.SignatureDialogFragment.DialogMode));

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.dialog.signature']/class[@name='SignatureDialogFragment.DialogMode']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/pdftron/pdf/dialog/signature/SignatureDialogFragment$DialogMode;", "")]
			public static unsafe global::pdftron.PDF.Dialog.Signature.SignatureDialogFragment.DialogMode ValueOf (string name)
			{
				// Calls the enum's static valueOf. Per Java's enum contract, a name that matches
				// no constant raises IllegalArgumentException on the Java side.
				const string __id = "valueOf.(Ljava/lang/String;)Lcom/pdftron/pdf/dialog/signature/SignatureDialogFragment$DialogMode;";

				var native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// InvokeObjectMethod returns a local reference, and TransferLocalRef passes
					// its ownership to the returned wrapper.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.Signature.SignatureDialogFragment.DialogMode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Frees the temporary name string even when valueOf throws.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.dialog.signature']/class[@name='SignatureDialogFragment.DialogMode']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/pdftron/pdf/dialog/signature/SignatureDialogFragment$DialogMode;", "")]
			public static unsafe global::pdftron.PDF.Dialog.Signature.SignatureDialogFragment.DialogMode[] Values ()
			{
				// Calls the enum's static values(), which in Java returns a new array on each
				// call.
				const string __id = "values.()[Lcom/pdftron/pdf/dialog/signature/SignatureDialogFragment$DialogMode;";
				try {
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
					// JNIEnv.GetArray copies the Java array's elements into a managed DialogMode[]
					// and takes ownership of the array's local reference.
					return (DialogMode[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (DialogMode));
				} finally {
				}
			}

		}
	}
}
#pragma warning restore 1591
