/*
 * Exposes a Java color picker view, a LinearLayout subclass, to C#: each managed member forwards
 * to the Java method with the same signature through the shared _members table, and each paired
 * static n_ method with its cached delegate lets Java call back into a managed override.
 * Constructors create the Java peer only when no handle exists yet, then run the matching Java
 * constructor. The ColorChange, EditFavoriteColorDismissed and EditFavoriteItemSelected events
 * wrap .NET handlers in implementor objects that are held weakly, registered through the listener
 * setters on first add and cleared once they hold no handlers. The nested invoker calls a
 * Java-side listener from C#, and the implementor turns Java callbacks into events with this view
 * as the sender.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Controls {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='CustomColorPickerView']"
	[global::Android.Runtime.Register ("com/pdftron/pdf/controls/CustomColorPickerView", DoNotGenerateAcw=true)]
	public class CustomColorPickerView : global::Android.Widget.LinearLayout {

		/// <summary>
		/// Mirrors the Java static field named in the attribute; the string is a key name and is
		/// passed through unchanged.
		/// </summary>
		[Register ("KEY_FAVORITE_COLORS")]
		public const string KeyFavoriteColors = "favorite_colors";

		/// <summary>
		/// Key name for the recent-colors list, mirrored from the Java field named in the
		/// attribute.
		/// </summary>
		[Register ("KEY_RECENT_COLORS")]
		public const string KeyRecentColors = "recent_colors";

		/// <summary>
		/// Being a C# const, the value 12 is compiled into every caller, so callers keep the old
		/// number if the Java constant changes until they are rebuilt.
		/// </summary>
		[Register ("MAX_COLORS")]
		public const int MaxColors = 12;

		/// <summary>
		/// Single per-type table that every JNI call in this class goes through; it looks up
		/// methods by the "name.signature" strings below and caches the resolved IDs.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/controls/CustomColorPickerView", typeof (CustomColorPickerView));
		
		/// <summary>
		/// JNI class handle of the Java class, taken from the shared member table rather than
		/// looked up per call.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Lets the runtime route instance calls through this type's member table instead of a base
		/// class's.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, tells the runtime which Java class and managed type this
		/// wrapper binds, so calls on a managed subclass can be told apart from calls on this exact
		/// type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime when it wraps an already existing Java object; transfer says whether
		/// the wrapper takes over the passed reference or leaves it with the caller.
		/// </summary>
		protected CustomColorPickerView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='CustomColorPickerView']/constructor[@name='CustomColorPickerView' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe CustomColorPickerView (global::Android.Content.Context context)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means the Java peer already exists, for example when Java created
			// the object and the runtime is building its managed side, so a second Java object
			// must not be made.
			if (Handle != IntPtr.Zero)
				return;

			// Creation is split into two steps so the handle is attached to this wrapper before
			// the Java constructor runs, letting any callback made during construction find the
			// managed object.
			try {
				// The argument array lives on the stack and is only valid during this constructor.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null context is passed to Java as a null reference rather than being rejected
				// here.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// Passing the runtime type means a managed subclass gets its own Java-callable
				// class instead of the base Java class.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;)V", ((object) this).GetType (), __args);
				// The wrapper takes ownership of the local reference returned by the allocation
				// step.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;)V", this, __args);
			} finally {
				// Keeps the context wrapper from being collected while its raw handle is still in
				// use by the JNI call above.
				GC.KeepAlive (context);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='CustomColorPickerView']/constructor[@name='CustomColorPickerView' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet']]"
		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
		public unsafe CustomColorPickerView (global::Android.Content.Context context, global::Android.Util.IAttributeSet? attrs)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same guard as the single-argument constructor: skip creation when a peer is already
			// attached.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Two slots, in the order of the JNI signature: context, then attribute set.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// attrs is optional, and null reaches Java as a null reference.
				__args [1] = new JniArgumentValue ((attrs == null) ? IntPtr.Zero : ((global::Java.Lang.Object) attrs).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;)V", this, __args);
			} finally {
				// Both wrappers are kept alive until the Java constructor has returned, since only
				// their raw handles were put in the array.
				GC.KeepAlive (context);
				GC.KeepAlive (attrs);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='CustomColorPickerView']/constructor[@name='CustomColorPickerView' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet'] and parameter[3][@type='int']]"
		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", "")]
		public unsafe CustomColorPickerView (global::Android.Content.Context context, global::Android.Util.IAttributeSet? attrs, int defStyleAttr)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a Java peer is already bound to this wrapper.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Three slots in signature order; the last one is a plain int and needs no
				// reference handling.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue ((attrs == null) ? IntPtr.Zero : ((global::Java.Lang.Object) attrs).Handle);
				// defStyleAttr is passed through as is; its meaning is decided by the Java
				// constructor.
				__args [2] = new JniArgumentValue (defStyleAttr);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;I)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;I)V", this, __args);
			} finally {
				// Only the two object arguments need keep-alive; the int has no managed wrapper to
				// collect.
				GC.KeepAlive (context);
				GC.KeepAlive (attrs);
			}
		}

		/// <summary>
		/// Cached callback delegate, built once and kept in a static field so it stays referenced
		/// for as long as Java may call it.
		/// </summary>
		static Delegate? cb_getFavoriteColors;
#pragma warning disable 0169
		/// <summary>
		/// The runtime looks this method up by the name given in the property's Register attribute
		/// when a managed subclass overrides FavoriteColors, and binds the returned delegate as the
		/// Java-side implementation.
		/// </summary>
		static Delegate GetGetFavoriteColorsHandler ()
		{
			if (cb_getFavoriteColors == null)
				cb_getFavoriteColors = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetFavoriteColors);
			return cb_getFavoriteColors;
		}

		/// <summary>
		/// Entry point when Java calls getFavoriteColors on an object whose managed type overrides
		/// it: it resolves the managed wrapper for the Java reference and calls the virtual
		/// property.
		/// </summary>
		static IntPtr n_GetFavoriteColors (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the reference belongs to the Java caller, which frees it after
			// the call.
			pdftron.PDF.Controls.CustomColorPickerView __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Controls.CustomColorPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Converts the managed list to a new Java list reference, which is returned to Java
			// for it to own.
			return JavaList<string>.ToLocalJniHandle (__this.FavoriteColors);
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads the Java ArrayList of color strings as a managed list; subclasses may override it,
		/// and Java calls reach the override through the handler above.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.IList<string>? FavoriteColors {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='CustomColorPickerView']/method[@name='getFavoriteColors' and count(parameter)=0]"
			[Register ("getFavoriteColors", "()Ljava/util/ArrayList;", "GetGetFavoriteColorsHandler")]
			get {
				// Lookup key in the form "name.signature" that the member table uses to find and
				// cache the Java method ID.
				const string __id = "getFavoriteColors.()Ljava/util/ArrayList;";
				try {
					// For this exact type the call dispatches virtually in Java; on a managed
					// subclass the member table calls the Java implementation directly, so a
					// subclass calling base does not loop back into itself.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// The returned wrapper takes ownership of the local reference to the Java
					// list.
					return global::Android.Runtime.JavaList<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for Java-to-managed calls of addRecentColorSource, created on first
		/// request.
		/// </summary>
		static Delegate? cb_addRecentColorSource_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Returns the cached delegate, creating it on first use; referenced by name from the
		/// method's Register attribute.
		/// </summary>
		static Delegate GetAddRecentColorSource_Ljava_lang_String_Handler ()
		{
			if (cb_addRecentColorSource_Ljava_lang_String_ == null)
				cb_addRecentColorSource_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddRecentColorSource_Ljava_lang_String_);
			return cb_addRecentColorSource_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the Java string argument to a managed string before calling the virtual method,
		/// so a managed override receives ordinary .NET values.
		/// </summary>
		static void n_AddRecentColorSource_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_source)
		{
			pdftron.PDF.Controls.CustomColorPickerView __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Controls.CustomColorPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The Java string reference stays owned by the caller; only its contents are read.
			string? source = JNIEnv.GetString (native_source, JniHandleOwnership.DoNotTransfer);
			__this.AddRecentColorSource (source);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='CustomColorPickerView']/method[@name='addRecentColorSource' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("addRecentColorSource", "(Ljava/lang/String;)V", "GetAddRecentColorSource_Ljava_lang_String_Handler")]
		public virtual unsafe void AddRecentColorSource (string? source)
		{
			// Key "name.signature" for the member table's method lookup.
			const string __id = "addRecentColorSource.(Ljava/lang/String;)V";
			// Creates a Java string local reference that this method owns and must release.
			IntPtr native_source = JNIEnv.NewString (source);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_source);
				// Dispatch follows the same virtual or direct rule as the other calls through the
				// member table.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Released in finally so the local reference is freed even when the Java call
				// throws; without it, repeated calls could fill the JNI local reference table.
				JNIEnv.DeleteLocalRef (native_source);
			}
		}

		/// <summary>
		/// Cached delegate used when Java calls a managed override of deleteAllSelectedFavColors.
		/// </summary>
		static Delegate? cb_deleteAllSelectedFavColors;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds and caches the callback delegate named in the method's Register attribute.
		/// </summary>
		static Delegate GetDeleteAllSelectedFavColorsHandler ()
		{
			if (cb_deleteAllSelectedFavColors == null)
				cb_deleteAllSelectedFavColors = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_DeleteAllSelectedFavColors);
			return cb_deleteAllSelectedFavColors;
		}

		/// <summary>
		/// Resolves the managed wrapper for the Java object and calls the virtual method with no
		/// arguments.
		/// </summary>
		static void n_DeleteAllSelectedFavColors (IntPtr jnienv, IntPtr native__this)
		{
			pdftron.PDF.Controls.CustomColorPickerView __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Controls.CustomColorPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.DeleteAllSelectedFavColors ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='CustomColorPickerView']/method[@name='deleteAllSelectedFavColors' and count(parameter)=0]"
		[Register ("deleteAllSelectedFavColors", "()V", "GetDeleteAllSelectedFavColorsHandler")]
		public virtual unsafe void DeleteAllSelectedFavColors ()
		{
			// Lookup key for the Java method with no arguments and no return value.
			const string __id = "deleteAllSelectedFavColors.()V";
			try {
				// Passes null because the signature takes no arguments.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java calls into a managed override of editSelectedColor.
		/// </summary>
		static Delegate? cb_editSelectedColor;
#pragma warning disable 0169
		/// <summary>
		/// Creates the callback delegate once and returns the cached instance afterward.
		/// </summary>
		static Delegate GetEditSelectedColorHandler ()
		{
			if (cb_editSelectedColor == null)
				cb_editSelectedColor = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_EditSelectedColor);
			return cb_editSelectedColor;
		}

		/// <summary>
		/// Forwards a Java call to the managed virtual EditSelectedColor on the resolved wrapper.
		/// </summary>
		static void n_EditSelectedColor (IntPtr jnienv, IntPtr native__this)
		{
			pdftron.PDF.Controls.CustomColorPickerView __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Controls.CustomColorPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.EditSelectedColor ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='CustomColorPickerView']/method[@name='editSelectedColor' and count(parameter)=0]"
		[Register ("editSelectedColor", "()V", "GetEditSelectedColorHandler")]
		public virtual unsafe void EditSelectedColor ()
		{
			// Lookup key for the no-argument Java method.
			const string __id = "editSelectedColor.()V";
			try {
				// No arguments to marshal and no references to release, so the call is passed
				// straight through.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate whose field name keeps the Java method's spelling, onBackButonPressed.
		/// </summary>
		static Delegate? cb_onBackButonPressed;
#pragma warning disable 0169
		/// <summary>
		/// Creates and caches the delegate bound to n_OnBackButonPressed.
		/// </summary>
		static Delegate GetOnBackButonPressedHandler ()
		{
			if (cb_onBackButonPressed == null)
				cb_onBackButonPressed = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_OnBackButonPressed);
			return cb_onBackButonPressed;
		}

		/// <summary>
		/// Returns the managed override's bool to Java as the JNI boolean result.
		/// </summary>
		static bool n_OnBackButonPressed (IntPtr jnienv, IntPtr native__this)
		{
			pdftron.PDF.Controls.CustomColorPickerView __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Controls.CustomColorPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The result goes back to Java unchanged.
			return __this.OnBackButonPressed ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='CustomColorPickerView']/method[@name='onBackButonPressed' and count(parameter)=0]"
		[Register ("onBackButonPressed", "()Z", "GetOnBackButonPressedHandler")]
		public virtual unsafe bool OnBackButonPressed ()
		{
			// The "Z" in the signature is the JNI code for a boolean return.
			const string __id = "onBackButonPressed.()Z";
			try {
				// Returns the Java boolean as a C# bool; its meaning is decided by the Java
				// method.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java calls into a managed override of saveColors.
		/// </summary>
		static Delegate? cb_saveColors;
#pragma warning disable 0169
		/// <summary>
		/// Builds the saveColors callback delegate once and reuses it.
		/// </summary>
		static Delegate GetSaveColorsHandler ()
		{
			if (cb_saveColors == null)
				cb_saveColors = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_SaveColors);
			return cb_saveColors;
		}

		/// <summary>
		/// Resolves the managed wrapper and calls its virtual SaveColors.
		/// </summary>
		static void n_SaveColors (IntPtr jnienv, IntPtr native__this)
		{
			pdftron.PDF.Controls.CustomColorPickerView __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Controls.CustomColorPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SaveColors ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='CustomColorPickerView']/method[@name='saveColors' and count(parameter)=0]"
		[Register ("saveColors", "()V", "GetSaveColorsHandler")]
		public virtual unsafe void SaveColors ()
		{
			// Lookup key for the no-argument saveColors method.
			const string __id = "saveColors.()V";
			try {
				// Forwards the call with no arguments.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java calls into a managed override of setActivity.
		/// </summary>
		static Delegate? cb_setActivity_Landroidx_fragment_app_FragmentActivity_;
#pragma warning disable 0169
		/// <summary>
		/// Creates and caches the setActivity callback delegate on first use.
		/// </summary>
		static Delegate GetSetActivity_Landroidx_fragment_app_FragmentActivity_Handler ()
		{
			if (cb_setActivity_Landroidx_fragment_app_FragmentActivity_ == null)
				cb_setActivity_Landroidx_fragment_app_FragmentActivity_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetActivity_Landroidx_fragment_app_FragmentActivity_);
			return cb_setActivity_Landroidx_fragment_app_FragmentActivity_;
		}

		/// <summary>
		/// Wraps the Java activity reference in its managed type before calling the virtual method.
		/// </summary>
		static void n_SetActivity_Landroidx_fragment_app_FragmentActivity_ (IntPtr jnienv, IntPtr native__this, IntPtr native_activity)
		{
			pdftron.PDF.Controls.CustomColorPickerView __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Controls.CustomColorPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The null-forgiving operator only silences the compiler; a null Java reference is not
			// rejected here.
			global::AndroidX.Fragment.App.FragmentActivity activity = global::Java.Lang.Object.GetObject<global::AndroidX.Fragment.App.FragmentActivity> (native_activity, JniHandleOwnership.DoNotTransfer)!;
			__this.SetActivity (activity);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='CustomColorPickerView']/method[@name='setActivity' and count(parameter)=1 and parameter[1][@type='androidx.fragment.app.FragmentActivity']]"
		[Register ("setActivity", "(Landroidx/fragment/app/FragmentActivity;)V", "GetSetActivity_Landroidx_fragment_app_FragmentActivity_Handler")]
		public virtual unsafe void SetActivity (global::AndroidX.Fragment.App.FragmentActivity? activity)
		{
			// The lookup key names the AndroidX FragmentActivity type, so only that activity type
			// matches the signature.
			const string __id = "setActivity.(Landroidx/fragment/app/FragmentActivity;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null activity is sent to Java as a null reference.
				__args [0] = new JniArgumentValue ((activity == null) ? IntPtr.Zero : ((global::Java.Lang.Object) activity).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the activity wrapper alive until Java has received the raw handle.
				GC.KeepAlive (activity);
			}
		}

		/// <summary>
		/// Cached delegate for Java calls into a managed override of setColorsToFavorites.
		/// </summary>
		static Delegate? cb_setColorsToFavorites_Ljava_util_ArrayList_I;
#pragma warning disable 0169
		/// <summary>
		/// Builds the two-argument callback delegate once and returns the cached instance.
		/// </summary>
		static Delegate GetSetColorsToFavorites_Ljava_util_ArrayList_IHandler ()
		{
			if (cb_setColorsToFavorites_Ljava_util_ArrayList_I == null)
				cb_setColorsToFavorites_Ljava_util_ArrayList_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_SetColorsToFavorites_Ljava_util_ArrayList_I);
			return cb_setColorsToFavorites_Ljava_util_ArrayList_I;
		}

		/// <summary>
		/// Wraps the incoming Java ArrayList as a managed list and passes dialogMode through as a
		/// plain int.
		/// </summary>
		static void n_SetColorsToFavorites_Ljava_util_ArrayList_I (IntPtr jnienv, IntPtr native__this, IntPtr native_colors, int dialogMode)
		{
			pdftron.PDF.Controls.CustomColorPickerView __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Controls.CustomColorPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// DoNotTransfer leaves the list reference with the Java caller; the wrapper only reads
			// through it.
			global::System.Collections.Generic.IList<string>? colors = global::Android.Runtime.JavaList<string>.FromJniHandle (native_colors, JniHandleOwnership.DoNotTransfer);
			__this.SetColorsToFavorites (colors, dialogMode);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='CustomColorPickerView']/method[@name='setColorsToFavorites' and count(parameter)=2 and parameter[1][@type='java.util.ArrayList'] and parameter[2][@type='int']]"
		[Register ("setColorsToFavorites", "(Ljava/util/ArrayList;I)V", "GetSetColorsToFavorites_Ljava_util_ArrayList_IHandler")]
		public virtual unsafe void SetColorsToFavorites (global::System.Collections.Generic.IList<string>? colors, int dialogMode)
		{
			// Signature takes a java.util.ArrayList followed by an int.
			const string __id = "setColorsToFavorites.(Ljava/util/ArrayList;I)V";
			// Converts the managed list into a Java list local reference owned by this method.
			IntPtr native_colors = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (colors);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_colors);
				// dialogMode is passed as is; which values are valid is decided by the Java
				// method.
				__args [1] = new JniArgumentValue (dialogMode);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Frees the Java list reference after the call, including when the call throws.
				JNIEnv.DeleteLocalRef (native_colors);
				// Keeps the managed list alive until the conversion and the call have both
				// finished.
				GC.KeepAlive (colors);
			}
		}

		/// <summary>
		/// Cached delegate for Java calls into a managed override of setOnColorChangeListener.
		/// </summary>
		static Delegate? cb_setOnColorChangeListener_Lcom_pdftron_pdf_controls_ColorPickerView_OnColorChangeListener_;
#pragma warning disable 0169
		/// <summary>
		/// Creates and caches the delegate for the listener setter.
		/// </summary>
		static Delegate GetSetOnColorChangeListener_Lcom_pdftron_pdf_controls_ColorPickerView_OnColorChangeListener_Handler ()
		{
			if (cb_setOnColorChangeListener_Lcom_pdftron_pdf_controls_ColorPickerView_OnColorChangeListener_ == null)
				cb_setOnColorChangeListener_Lcom_pdftron_pdf_controls_ColorPickerView_OnColorChangeListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetOnColorChangeListener_Lcom_pdftron_pdf_controls_ColorPickerView_OnColorChangeListener_);
			return cb_setOnColorChangeListener_Lcom_pdftron_pdf_controls_ColorPickerView_OnColorChangeListener_;
		}

		/// <summary>
		/// Wraps the Java listener as the managed interface; the result may be null when Java
		/// passed null.
		/// </summary>
		static void n_SetOnColorChangeListener_Lcom_pdftron_pdf_controls_ColorPickerView_OnColorChangeListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			pdftron.PDF.Controls.CustomColorPickerView __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Controls.CustomColorPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			pdftron.PDF.Controls.ColorPickerView.IOnColorChangeListener? listener = global::Java.Lang.Object.GetObject<pdftron.PDF.Controls.ColorPickerView.IOnColorChangeListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.SetOnColorChangeListener (listener);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='CustomColorPickerView']/method[@name='setOnColorChangeListener' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.controls.ColorPickerView.OnColorChangeListener']]"
		[Register ("setOnColorChangeListener", "(Lcom/pdftron/pdf/controls/ColorPickerView$OnColorChangeListener;)V", "GetSetOnColorChangeListener_Lcom_pdftron_pdf_controls_ColorPickerView_OnColorChangeListener_Handler")]
		public virtual unsafe void SetOnColorChangeListener (pdftron.PDF.Controls.ColorPickerView.IOnColorChangeListener? listener)
		{
			// The signature names the nested OnColorChangeListener type of the sibling Java class
			// ColorPickerView.
			const string __id = "setOnColorChangeListener.(Lcom/pdftron/pdf/controls/ColorPickerView$OnColorChangeListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Null is passed on to Java, which the ColorChange event uses to unregister its
				// implementor.
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the listener wrapper alive across the call so its Java object is not
				// released early.
				GC.KeepAlive (listener);
			}
		}

		/// <summary>
		/// Cached delegate whose name keeps the Java method's lowercase "listener" spelling.
		/// </summary>
		static Delegate? cb_setOnEditFavoriteColorlistener_Lcom_pdftron_pdf_controls_CustomColorPickerView_OnEditFavoriteColorListener_;
#pragma warning disable 0169
		/// <summary>
		/// Creates and caches the callback delegate for the edit-favorite listener setter.
		/// </summary>
		static Delegate GetSetOnEditFavoriteColorlistener_Lcom_pdftron_pdf_controls_CustomColorPickerView_OnEditFavoriteColorListener_Handler ()
		{
			if (cb_setOnEditFavoriteColorlistener_Lcom_pdftron_pdf_controls_CustomColorPickerView_OnEditFavoriteColorListener_ == null)
				cb_setOnEditFavoriteColorlistener_Lcom_pdftron_pdf_controls_CustomColorPickerView_OnEditFavoriteColorListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetOnEditFavoriteColorlistener_Lcom_pdftron_pdf_controls_CustomColorPickerView_OnEditFavoriteColorListener_);
			return cb_setOnEditFavoriteColorlistener_Lcom_pdftron_pdf_controls_CustomColorPickerView_OnEditFavoriteColorListener_;
		}

		/// <summary>
		/// Wraps the Java listener reference as the managed interface before calling the virtual
		/// setter.
		/// </summary>
		static void n_SetOnEditFavoriteColorlistener_Lcom_pdftron_pdf_controls_CustomColorPickerView_OnEditFavoriteColorListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			pdftron.PDF.Controls.CustomColorPickerView __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Controls.CustomColorPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			pdftron.PDF.Controls.CustomColorPickerView.IOnEditFavoriteColorListener? listener = global::Java.Lang.Object.GetObject<pdftron.PDF.Controls.CustomColorPickerView.IOnEditFavoriteColorListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.SetOnEditFavoriteColorlistener (listener);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='CustomColorPickerView']/method[@name='setOnEditFavoriteColorlistener' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.controls.CustomColorPickerView.OnEditFavoriteColorListener']]"
		[Register ("setOnEditFavoriteColorlistener", "(Lcom/pdftron/pdf/controls/CustomColorPickerView$OnEditFavoriteColorListener;)V", "GetSetOnEditFavoriteColorlistener_Lcom_pdftron_pdf_controls_CustomColorPickerView_OnEditFavoriteColorListener_Handler")]
		public virtual unsafe void SetOnEditFavoriteColorlistener (pdftron.PDF.Controls.CustomColorPickerView.IOnEditFavoriteColorListener? listener)
		{
			// Lookup key for setOnEditFavoriteColorlistener, whose spelling must match the Java
			// method exactly.
			const string __id = "setOnEditFavoriteColorlistener.(Lcom/pdftron/pdf/controls/CustomColorPickerView$OnEditFavoriteColorListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null listener reaches Java as a null reference; both edit-favorite events rely
				// on this to unregister.
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the listener wrapper alive until Java holds its own reference.
				GC.KeepAlive (listener);
			}
		}

		/// <summary>
		/// Weak reference to the implementor currently registered for ColorChange, so this view
		/// does not keep it alive on its own.
		/// </summary>
		WeakReference? weak_implementor_SetOnColorChangeListener;

		/// <summary>
		/// Handlers are attached to one shared implementor; adding the first handler creates it and
		/// installs it with SetOnColorChangeListener.
		/// </summary>
		public event EventHandler<global::pdftron.PDF.Controls.ColorPickerView.ColorChangeEventArgs> ColorChange {
			add {
				// If the weak reference still holds a live implementor it is reused, otherwise a
				// new one is built with this view as sender and installed before the handler is
				// added.
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Controls.ColorPickerView.IOnColorChangeListener, global::pdftron.PDF.Controls.ColorPickerView.IOnColorChangeListenerImplementor> (
						ref weak_implementor_SetOnColorChangeListener, 
					() => new global::pdftron.PDF.Controls.ColorPickerView.IOnColorChangeListenerImplementor (this),
					(v) => SetOnColorChangeListener (v),
					(h) => h.Handler += value);
			}
			
			// Removing a handler detaches it, and once the implementor reports empty the Java
			// listener is set to null.
			remove {
				// __IsEmpty decides whether the Java listener is cleared after this removal.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Controls.ColorPickerView.IOnColorChangeListener, global::pdftron.PDF.Controls.ColorPickerView.IOnColorChangeListenerImplementor> (
						ref weak_implementor_SetOnColorChangeListener, 
					global::pdftron.PDF.Controls.ColorPickerView.IOnColorChangeListenerImplementor.__IsEmpty, 
					(__v) => SetOnColorChangeListener (null),
					(h) => h.Handler -= value);
			}
		}

		/// <summary>
		/// One weak reference shared by both edit-favorite events, so they are served by a single
		/// Java listener.
		/// </summary>
		WeakReference? weak_implementor_SetOnEditFavoriteColorlistener;

		/// <summary>
		/// Adds to the dismissed-handler field of the shared implementor; a handler attached to
		/// EditFavoriteItemSelected is kept when this one is added or removed.
		/// </summary>
		public event EventHandler EditFavoriteColorDismissed {
			add {
				// Reuses the live implementor created by either edit-favorite event, or creates
				// and installs a new one.
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Controls.CustomColorPickerView.IOnEditFavoriteColorListener, global::pdftron.PDF.Controls.CustomColorPickerView.IOnEditFavoriteColorListenerImplementor> (
						ref weak_implementor_SetOnEditFavoriteColorlistener, 
					() => new global::pdftron.PDF.Controls.CustomColorPickerView.IOnEditFavoriteColorListenerImplementor (this),
					(v) => SetOnEditFavoriteColorlistener (v),
					(h) => h.OnEditFavoriteColorDismissedHandler += value);
			}
			
			// The Java listener is only cleared when both edit-favorite handler fields are empty,
			// so removing this handler alone can leave it registered.
			remove {
				// The emptiness check covers both handler fields of the shared implementor.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Controls.CustomColorPickerView.IOnEditFavoriteColorListener, global::pdftron.PDF.Controls.CustomColorPickerView.IOnEditFavoriteColorListenerImplementor> (
						ref weak_implementor_SetOnEditFavoriteColorlistener, 
					global::pdftron.PDF.Controls.CustomColorPickerView.IOnEditFavoriteColorListenerImplementor.__IsEmpty, 
					(__v) => SetOnEditFavoriteColorlistener (null),
					(h) => h.OnEditFavoriteColorDismissedHandler -= value);
			}
		}

		/// <summary>
		/// Raised with the int passed to onEditFavoriteItemSelected, wrapped in
		/// EditFavoriteItemSelectedEventArgs.
		/// </summary>
		public event EventHandler<global::pdftron.PDF.Controls.CustomColorPickerView.EditFavoriteItemSelectedEventArgs> EditFavoriteItemSelected {
			add {
				// Shares the same weak reference and implementor as EditFavoriteColorDismissed.
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Controls.CustomColorPickerView.IOnEditFavoriteColorListener, global::pdftron.PDF.Controls.CustomColorPickerView.IOnEditFavoriteColorListenerImplementor> (
						ref weak_implementor_SetOnEditFavoriteColorlistener, 
					() => new global::pdftron.PDF.Controls.CustomColorPickerView.IOnEditFavoriteColorListenerImplementor (this),
					(v) => SetOnEditFavoriteColorlistener (v),
					(h) => h.OnEditFavoriteItemSelectedHandler += value);
			}
			
			// Detaches this handler and clears the Java listener only when neither edit-favorite
			// event has handlers left.
			remove {
				// Same emptiness check as the dismissed event, over both handler fields.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Controls.CustomColorPickerView.IOnEditFavoriteColorListener, global::pdftron.PDF.Controls.CustomColorPickerView.IOnEditFavoriteColorListenerImplementor> (
						ref weak_implementor_SetOnEditFavoriteColorlistener, 
					global::pdftron.PDF.Controls.CustomColorPickerView.IOnEditFavoriteColorListenerImplementor.__IsEmpty, 
					(__v) => SetOnEditFavoriteColorlistener (null),
					(h) => h.OnEditFavoriteItemSelectedHandler -= value);
			}
		}

		/// <summary>
		/// Cached delegate for Java calls into a managed override of
		/// setRecentColorLongPressListener.
		/// </summary>
		static Delegate? cb_setRecentColorLongPressListener_Landroid_widget_AdapterView_OnItemLongClickListener_;
#pragma warning disable 0169
		/// <summary>
		/// Creates and caches the long-press listener setter delegate on first use.
		/// </summary>
		static Delegate GetSetRecentColorLongPressListener_Landroid_widget_AdapterView_OnItemLongClickListener_Handler ()
		{
			if (cb_setRecentColorLongPressListener_Landroid_widget_AdapterView_OnItemLongClickListener_ == null)
				cb_setRecentColorLongPressListener_Landroid_widget_AdapterView_OnItemLongClickListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetRecentColorLongPressListener_Landroid_widget_AdapterView_OnItemLongClickListener_);
			return cb_setRecentColorLongPressListener_Landroid_widget_AdapterView_OnItemLongClickListener_;
		}

		/// <summary>
		/// Wraps the Java long-click listener as the managed AdapterView interface before the
		/// virtual call.
		/// </summary>
		static void n_SetRecentColorLongPressListener_Landroid_widget_AdapterView_OnItemLongClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			pdftron.PDF.Controls.CustomColorPickerView __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Controls.CustomColorPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Widget.AdapterView.IOnItemLongClickListener? listener = global::Java.Lang.Object.GetObject<global::Android.Widget.AdapterView.IOnItemLongClickListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.SetRecentColorLongPressListener (listener);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='CustomColorPickerView']/method[@name='setRecentColorLongPressListener' and count(parameter)=1 and parameter[1][@type='android.widget.AdapterView.OnItemLongClickListener']]"
		[Register ("setRecentColorLongPressListener", "(Landroid/widget/AdapterView$OnItemLongClickListener;)V", "GetSetRecentColorLongPressListener_Landroid_widget_AdapterView_OnItemLongClickListener_Handler")]
		public virtual unsafe void SetRecentColorLongPressListener (global::Android.Widget.AdapterView.IOnItemLongClickListener? listener)
		{
			// The signature uses the standard Android AdapterView.OnItemLongClickListener type.
			const string __id = "setRecentColorLongPressListener.(Landroid/widget/AdapterView$OnItemLongClickListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null listener is passed to Java as a null reference.
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the listener wrapper alive for the duration of the Java call.
				GC.KeepAlive (listener);
			}
		}

		/// <summary>
		/// Cached delegate for Java calls into a managed override of setSelectedColor.
		/// </summary>
		static Delegate? cb_setSelectedColor_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the setSelectedColor callback delegate once and caches it.
		/// </summary>
		static Delegate GetSetSelectedColor_Ljava_lang_String_Handler ()
		{
			if (cb_setSelectedColor_Ljava_lang_String_ == null)
				cb_setSelectedColor_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetSelectedColor_Ljava_lang_String_);
			return cb_setSelectedColor_Ljava_lang_String_;
		}

		/// <summary>
		/// Reads the Java string into a managed string before calling the virtual method.
		/// </summary>
		static void n_SetSelectedColor_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_colorStr)
		{
			pdftron.PDF.Controls.CustomColorPickerView __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Controls.CustomColorPickerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? colorStr = JNIEnv.GetString (native_colorStr, JniHandleOwnership.DoNotTransfer);
			__this.SetSelectedColor (colorStr);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='CustomColorPickerView']/method[@name='setSelectedColor' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setSelectedColor", "(Ljava/lang/String;)V", "GetSetSelectedColor_Ljava_lang_String_Handler")]
		public virtual unsafe void SetSelectedColor (string? colorStr)
		{
			// Lookup key for setSelectedColor taking one Java string.
			const string __id = "setSelectedColor.(Ljava/lang/String;)V";
			// Creates a Java string local reference that must be freed after the call.
			IntPtr native_colorStr = JNIEnv.NewString (colorStr);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_colorStr);
				// The color string is passed through unchanged; its format is decided by the Java
				// method.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Frees the Java string in finally so it is released even when the call throws.
				JNIEnv.DeleteLocalRef (native_colorStr);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='CustomColorPickerView.OnEditFavoriteColorListener']"
		[global::Android.Runtime.Register ("com/pdftron/pdf/controls/CustomColorPickerView$OnEditFavoriteColorListener", "", "pdftron.PDF.Controls.CustomColorPickerView/IOnEditFavoriteColorListenerInvoker")]
		public interface IOnEditFavoriteColorListener : IJavaObject, IJavaPeerable {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='CustomColorPickerView.OnEditFavoriteColorListener']/method[@name='onEditFavoriteColorDismissed' and count(parameter)=0]"
			[Register ("onEditFavoriteColorDismissed", "()V", "GetOnEditFavoriteColorDismissedHandler:pdftron.PDF.Controls.CustomColorPickerView/IOnEditFavoriteColorListenerInvoker, PDFViewCtrlTools")]
			void OnEditFavoriteColorDismissed ();

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='CustomColorPickerView.OnEditFavoriteColorListener']/method[@name='onEditFavoriteItemSelected' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("onEditFavoriteItemSelected", "(I)V", "GetOnEditFavoriteItemSelected_IHandler:pdftron.PDF.Controls.CustomColorPickerView/IOnEditFavoriteColorListenerInvoker, PDFViewCtrlTools")]
			void OnEditFavoriteItemSelected (int p0);
		}

		/// <summary>
		/// Shares the Java interface name with IOnEditFavoriteColorListener; the interface's
		/// Register attribute names this class as the wrapper for Java objects that implement the
		/// listener.
		/// </summary>
		[global::Android.Runtime.Register ("com/pdftron/pdf/controls/CustomColorPickerView$OnEditFavoriteColorListener", DoNotGenerateAcw=true)]
		internal class IOnEditFavoriteColorListenerInvoker : global::Java.Lang.Object, IOnEditFavoriteColorListener {

			/// <summary>
			/// Member table for the Java interface type, used here to obtain the interface class
			/// for the cast check.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/controls/CustomColorPickerView$OnEditFavoriteColorListener", typeof (IOnEditFavoriteColorListenerInvoker));

			/// <summary>
			/// JNI handle of the Java interface class, used by Validate for the instanceof check.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Returns the instance field class_ref below, which hides the outer class's static
			/// class_ref inside this nested type.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Global reference to the concrete Java class of the wrapped object, set in the
			/// constructor and released in Dispose.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Hides the inherited GetObject so callers get the result typed as the listener
			/// interface.
			/// </summary>
			public static new IOnEditFavoriteColorListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IOnEditFavoriteColorListener> (handle, transfer);
			}

			/// <summary>
			/// Runs before the base constructor, so a wrong Java object is rejected before any
			/// wrapper state exists.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				// Throws InvalidCastException naming the actual Java class when the object does
				// not implement the listener interface.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.pdftron.pdf.controls.CustomColorPickerView.OnEditFavoriteColorListener"));
				return handle;
			}

			/// <summary>
			/// Frees the class global reference and zeroes it, so a second Dispose does not delete
			/// the same reference twice.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Validate runs first inside the base constructor call; only then is the object's
			/// class looked up.
			/// </summary>
			public IOnEditFavoriteColorListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// Uses the object's runtime class rather than the interface, so method IDs are
				// looked up on the class that implements them.
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				// Promotes the class to a global reference, since a local reference becomes
				// invalid once this JNI frame ends.
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				// The local reference is no longer needed once the global one exists.
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Method ID cached per instance on the first call and zero until then.
			/// </summary>
			IntPtr id_onEditFavoriteColorDismissed;
			/// <summary>
			/// Cached delegate used when Java calls a managed implementation of
			/// onEditFavoriteColorDismissed.
			/// </summary>
			static Delegate? cb_onEditFavoriteColorDismissed;
#pragma warning disable 0169
			/// <summary>
			/// Named in the interface method's Register attribute; creates the callback delegate
			/// once.
			/// </summary>
			static Delegate GetOnEditFavoriteColorDismissedHandler ()
			{
				if (cb_onEditFavoriteColorDismissed == null)
					cb_onEditFavoriteColorDismissed = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnEditFavoriteColorDismissed);
				return cb_onEditFavoriteColorDismissed;
			}

			/// <summary>
			/// Resolves the managed object behind the Java reference, typed as the interface, and
			/// calls its implementation.
			/// </summary>
			static void n_OnEditFavoriteColorDismissed (IntPtr jnienv, IntPtr native__this)
			{
				pdftron.PDF.Controls.CustomColorPickerView.IOnEditFavoriteColorListener __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Controls.CustomColorPickerView.IOnEditFavoriteColorListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.OnEditFavoriteColorDismissed ();
			}
#pragma warning restore 0169

			/// <summary>
			/// Calls the Java listener's method on the wrapped object.
			/// </summary>
			public unsafe void OnEditFavoriteColorDismissed ()
			{
				// Looks up the method ID on first use, against the concrete class held in
				// class_ref.
				if (id_onEditFavoriteColorDismissed == IntPtr.Zero)
					id_onEditFavoriteColorDismissed = JNIEnv.GetMethodID (class_ref, "onEditFavoriteColorDismissed", "()V");
				// Nonvirtual lookup is not needed here; the call dispatches on the Java object
				// itself.
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onEditFavoriteColorDismissed);
			}

			/// <summary>
			/// Per-instance cache of the onEditFavoriteItemSelected method ID, zero until the first
			/// call.
			/// </summary>
			IntPtr id_onEditFavoriteItemSelected_I;
			/// <summary>
			/// Cached delegate for Java calls into a managed implementation of
			/// onEditFavoriteItemSelected.
			/// </summary>
			static Delegate? cb_onEditFavoriteItemSelected_I;
#pragma warning disable 0169
			/// <summary>
			/// Creates and caches the delegate that accepts one int argument.
			/// </summary>
			static Delegate GetOnEditFavoriteItemSelected_IHandler ()
			{
				if (cb_onEditFavoriteItemSelected_I == null)
					cb_onEditFavoriteItemSelected_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_OnEditFavoriteItemSelected_I);
				return cb_onEditFavoriteItemSelected_I;
			}

			/// <summary>
			/// Passes the int from Java straight to the managed implementation.
			/// </summary>
			static void n_OnEditFavoriteItemSelected_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				pdftron.PDF.Controls.CustomColorPickerView.IOnEditFavoriteColorListener __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Controls.CustomColorPickerView.IOnEditFavoriteColorListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.OnEditFavoriteItemSelected (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Calls the Java listener with the selected item value.
			/// </summary>
			public unsafe void OnEditFavoriteItemSelected (int p0)
			{
				// First call resolves and caches the method ID for the (I)V signature.
				if (id_onEditFavoriteItemSelected_I == IntPtr.Zero)
					id_onEditFavoriteItemSelected_I = JNIEnv.GetMethodID (class_ref, "onEditFavoriteItemSelected", "(I)V");
				// A single JValue slot on the stack carries the int argument.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onEditFavoriteItemSelected_I, __args);
			}
		}
		/// <summary>
		/// Carries the int that Java passed to onEditFavoriteItemSelected; it is stored as
		/// received.
		/// </summary>
		public class EditFavoriteItemSelectedEventArgs : global::System.EventArgs {

			/// <summary>
			/// Stores the value without checking its range.
			/// </summary>
			public EditFavoriteItemSelectedEventArgs (int p0)
			{
				this.p0 = p0;
			}

			int p0;
			/// <summary>
			/// Read-only access to the value given to the constructor.
			/// </summary>
			public int P0 {
				get { return p0; }
			}
		}

		/// <summary>
		/// Registers a Java-side class under this name whose calls are routed to the managed
		/// methods below.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/pdftron/pdf/controls/CustomColorPickerView_OnEditFavoriteColorListenerImplementor")]
		internal sealed class IOnEditFavoriteColorListenerImplementor : global::Java.Lang.Object, IOnEditFavoriteColorListener {

			/// <summary>
			/// The object reported as sender to every handler; the events pass the
			/// CustomColorPickerView itself.
			/// </summary>
			object sender;

			/// <summary>
			/// Allocates the Java object for this class with its no-argument constructor and hands
			/// the local reference to the base wrapper.
			/// </summary>
			public IOnEditFavoriteColorListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/pdftron/pdf/controls/CustomColorPickerView_OnEditFavoriteColorListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				// Runs the Java constructor once the handle is attached, then records the sender.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

			/// <summary>
			/// Invoked when Java calls onEditFavoriteColorDismissed; raises the dismissed handlers
			/// with empty EventArgs.
			/// </summary>
			public void OnEditFavoriteColorDismissed ()
			{
				// Copying the field to a local first means a handler removed between the check and
				// the call cannot cause a null invocation.
				var __h = OnEditFavoriteColorDismissedHandler;
				if (__h != null)
					__h (this.sender, new EventArgs ());
			}

			/// <summary>
			/// Invoked when Java calls onEditFavoriteItemSelected; wraps the int in the event args
			/// type before raising the handlers.
			/// </summary>
			public void OnEditFavoriteItemSelected (int p0)
			{
				// Same copy-then-check step as above, guarding against concurrent removal.
				var __h = OnEditFavoriteItemSelectedHandler;
				if (__h != null)
					__h (this.sender, new global::pdftron.PDF.Controls.CustomColorPickerView.EditFavoriteItemSelectedEventArgs (p0));
			}

			/// <summary>
			/// Multicast handler field filled by the EditFavoriteColorDismissed event; null when no
			/// handler is attached.
			/// </summary>
			public EventHandler OnEditFavoriteColorDismissedHandler;
			/// <summary>
			/// Multicast handler field filled by the EditFavoriteItemSelected event.
			/// </summary>
			public EventHandler<global::pdftron.PDF.Controls.CustomColorPickerView.EditFavoriteItemSelectedEventArgs> OnEditFavoriteItemSelectedHandler;
			/// <summary>
			/// True only when both handler fields are null, which is the point at which the events
			/// clear the Java listener.
			/// </summary>
			internal static bool __IsEmpty (global::pdftron.PDF.Controls.CustomColorPickerView.IOnEditFavoriteColorListenerImplementor value)
			{
				return value.OnEditFavoriteColorDismissedHandler == null && value.OnEditFavoriteItemSelectedHandler == null;
			}
		}
	}
}
