/*
 * Wraps a Java viewer configuration object as a managed peer of Java.Lang.Object that also
 * implements IParcelable. Each getter and setter forwards through the shared _members table to the
 * Java method named in its __id string, and wraps any Java object that comes back as a managed
 * peer. For each virtual member, a cached delegate and an n_ callback let Java call back into a
 * managed subclass override, so calls can flow in both directions. Instances come from the Context
 * or Parcel constructors or from GetDefaultConfig, and every setter returns a config object, so
 * calls can be chained.
 */
using Android.OS;
using Android.Runtime;
using Java.Interop;
using System;
namespace pdftron.PDF.Config {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']"
	[global::Android.Runtime.Register ("com/pdftron/pdf/config/PDFViewCtrlConfig", DoNotGenerateAcw=true)]
	public class PDFViewCtrlConfig : global::Java.Lang.Object, global::Android.OS.IParcelable {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/field[@name='MAX_RELATIVE_ZOOM_LIMIT']"
		[Register ("MAX_RELATIVE_ZOOM_LIMIT")]
		public const double MaxRelativeZoomLimit = 2.0E+1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/field[@name='MIN_RELATIVE_REF_ZOOM_DP']"
		[Register ("MIN_RELATIVE_REF_ZOOM_DP")]
		public const double MinRelativeRefZoomDp = 5.0E-1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/field[@name='MIN_RELATIVE_ZOOM_LIMIT']"
		[Register ("MIN_RELATIVE_ZOOM_LIMIT")]
		public const double MinRelativeZoomLimit = 1.0E+0;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/field[@name='CREATOR']"
		[Register ("CREATOR")]
		public static global::Android.OS.IParcelableCreator? Creator {
			get {
				// Each read looks up the Java static CREATOR field again through JNI and wraps the
				// reference it gets. TransferLocalRef hands that local reference to the wrapper,
				// which releases it rather than leaking it. A caller that reads Creator in a loop
				// pays one JNI field lookup per read, so keep the result if that cost matters.
				return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator> (_members.StaticFields.GetObjectValue ("CREATOR.Landroid/os/Parcelable$Creator;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// Shared by every member of this class. It resolves the JNI class once and caches the
		/// method and field IDs, keyed by the "name.signature" strings used below. The first
		/// argument must spell the Java class exactly, with slashes. typeof(PDFViewCtrlConfig)
		/// records the bound managed type, which the Invoke calls compare against an instance's
		/// real type to choose how to dispatch.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/config/PDFViewCtrlConfig", typeof (PDFViewCtrlConfig));

		/// <summary>
		/// Exposes the JNI class handle that _members resolved. The new modifier hides the member
		/// of the same name on the base class, so code that reads class_ref through this type gets
		/// this Java class rather than the base one.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Lets the Java.Lang.Object base class and the Java.Interop runtime reach this class's
		/// member table. Because it returns the static instance, all instances share one set of
		/// cached IDs. The attributes keep it out of the debugger view and editor completion
		/// without changing behaviour.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		/// <summary>
		/// Gives the base class the Java class at which this binding sits. The runtime compares an
		/// object's actual class against it when deciding whether a call can dispatch virtually or
		/// must target this class's own Java implementation.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed counterpart of ThresholdClass: the bound managed type, taken from _members. It
		/// must name this type and not a subclass, or the threshold check would treat subclasses as
		/// the bound type.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when a Java object that already exists has to appear in managed code, as when
		/// GetObject wraps the results of the setters and GetDefaultConfig below; that wrapping
		/// needs a constructor with exactly this signature. The transfer argument says whether the
		/// new peer takes ownership of javaReference or leaves it with the caller.
		/// </summary>
		protected PDFViewCtrlConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/constructor[@name='PDFViewCtrlConfig' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe PDFViewCtrlConfig (global::Android.Content.Context? context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means the Java object exists and this managed peer is
			// being attached to it, as when Java itself constructs an instance of a managed
			// subclass. Going on would allocate a second Java object and leave one of the two
			// without a peer.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// One JNI argument slot on the stack, matching the single parameter in the
				// "(Landroid/content/Context;)V" signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null context reaches Java as a null reference; nothing on the managed side
				// rejects it.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// Allocates the Java object. Passing GetType() lets a managed subclass get its own
				// Java counterpart class instead of the base Java class.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;)V", GetType (), __args);
				// The peer takes the new local reference and keeps a lasting reference of its own,
				// so the handle stays valid after this native frame ends. It is set before
				// FinishCreateInstance so that, while the Java constructor runs, callbacks on this
				// object can find this peer.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor that takes a Context on the object allocated above;
				// the signature string must be the same one given to StartCreateInstance.
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;)V", this, __args);
			} finally {
				// Keeps the Context peer reachable until the JNI calls return, so a collection
				// cannot release its handle while Java is still using the raw value copied into
				// __args.
				GC.KeepAlive (context);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/constructor[@name='PDFViewCtrlConfig' and count(parameter)=1 and parameter[1][@type='android.os.Parcel']]"
		[Register (".ctor", "(Landroid/os/Parcel;)V", "")]
		protected unsafe PDFViewCtrlConfig (global::Android.OS.Parcel? @in) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Protected, so only subclasses reach this constructor. It returns at once when Handle
			// is already set, for the same reason as the Context constructor.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The Parcel handle is the sole argument; a null @in becomes a Java null.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((@in == null) ? IntPtr.Zero : ((global::Java.Lang.Object) @in).Handle);
				// The "(Landroid/os/Parcel;)V" signature selects the Parcel overload of the Java
				// constructor. It has to match the string passed to FinishCreateInstance below, or
				// the allocation and the constructor call would name different methods.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/os/Parcel;)V", GetType (), __args);
				// Same ordering rule as in the Context constructor: adopt the handle first, then
				// finish construction.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/os/Parcel;)V", this, __args);
			} finally {
				// Keeps the Parcel peer alive across both JNI calls, as GC.KeepAlive does for the
				// Context above.
				GC.KeepAlive (@in);
			}
		}

		/// <summary>
		/// Holds the delegate for the Java-to-managed direction of getClientBackgroundColor. Being
		/// static, it also keeps the delegate from being collected while Java still holds its
		/// native entry point.
		/// </summary>
		static Delegate? cb_getClientBackgroundColor;
#pragma warning disable 0169
		/// <summary>
		/// Connector named as the third argument of the Register attribute on the getter. The
		/// runtime finds it by that name when it registers a managed subclass override, so renaming
		/// it breaks that registration.
		/// </summary>
		static Delegate GetGetClientBackgroundColorHandler ()
		{
			// Built on first request and reused afterwards. JNINativeWrapper.CreateDelegate wraps
			// n_GetClientBackgroundColor so that a managed exception is handed to Java as a Java
			// exception instead of unwinding across the JNI boundary.
			if (cb_getClientBackgroundColor == null)
				cb_getClientBackgroundColor = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetClientBackgroundColor);
			return cb_getClientBackgroundColor;
		}

		/// <summary>
		/// Native entry point that Java calls with its own this; the _JniMarshal_PP_I shape means a
		/// JNIEnv pointer and an object pointer in, a Java int out.
		/// </summary>
		static int n_GetClientBackgroundColor (IntPtr jnienv, IntPtr native__this)
		{
			// Finds or creates the managed peer for the Java this without taking ownership of the
			// reference the caller passed (DoNotTransfer). The ! assumes the lookup yields a peer.
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Reads through the virtual property, so a subclass override supplies the value that
			// Java sees.
			return __this.ClientBackgroundColor;
		}
#pragma warning restore 0169

		/// <summary>
		/// Returns the int from the Java getClientBackgroundColor(). The property is virtual and
		/// has its own connector, so a subclass can override it and Java callers will see the
		/// override.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		public virtual unsafe int ClientBackgroundColor {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='getClientBackgroundColor' and count(parameter)=0]"
			[Register ("getClientBackgroundColor", "()I", "GetGetClientBackgroundColorHandler")]
			get {
				const string __id = "getClientBackgroundColor.()I";
			
				// Dispatches virtually when this object's type is the bound type; for a managed
				// subclass it calls this class's Java method directly, so an override that reads
				// base.ClientBackgroundColor does not loop back into itself. The null argument
				// block means no arguments.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for the dark background colour callback, filled by the handler below the
		/// first time it is asked for.
		/// </summary>
		static Delegate? cb_getClientBackgroundColorDark;
#pragma warning disable 0169
		static Delegate GetGetClientBackgroundColorDarkHandler ()
		{
			// The null check makes creation lazy: the delegate is built only when the runtime
			// requests the connector, not when the class loads.
			if (cb_getClientBackgroundColorDark == null)
				cb_getClientBackgroundColorDark = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetClientBackgroundColorDark);
			return cb_getClientBackgroundColorDark;
		}

		static int n_GetClientBackgroundColorDark (IntPtr jnienv, IntPtr native__this)
		{
			// Maps the Java object to its managed peer; the virtual property then picks the
			// managed override if there is one.
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.ClientBackgroundColorDark;
		}
#pragma warning restore 0169

		/// <summary>
		/// Second int colour getter, mapped to Java getClientBackgroundColorDark(). No conversion
		/// is applied, so the value is exactly the int Java returns.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		public virtual unsafe int ClientBackgroundColorDark {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='getClientBackgroundColorDark' and count(parameter)=0]"
			[Register ("getClientBackgroundColorDark", "()I", "GetGetClientBackgroundColorDarkHandler")]
			get {
				const string __id = "getClientBackgroundColorDark.()I";
			
				// If the Java getter throws, the invoke call surfaces it as a managed exception
				// here.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed direction of getDeviceDensity.
		/// </summary>
		static Delegate? cb_getDeviceDensity;
#pragma warning disable 0169
		static Delegate GetGetDeviceDensityHandler ()
		{
			// _JniMarshal_PP_D is the callback shape that returns a Java double; it must agree
			// with the return type of n_GetDeviceDensity.
			if (cb_getDeviceDensity == null)
				cb_getDeviceDensity = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_D) n_GetDeviceDensity);
			return cb_getDeviceDensity;
		}

		/// <summary>
		/// Returns the double straight to Java; there is no rounding or range check on the managed
		/// side.
		/// </summary>
		static double n_GetDeviceDensity (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.DeviceDensity;
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads Java getDeviceDensity() as a double.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		public virtual unsafe double DeviceDensity {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='getDeviceDensity' and count(parameter)=0]"
			[Register ("getDeviceDensity", "()D", "GetGetDeviceDensityHandler")]
			get {
				// ()D is the JNI form of a no-argument method returning double. Changing the
				// property type would also mean changing this letter and the Invoke call below.
				const string __id = "getDeviceDensity.()D";
			
				// InvokeVirtualDoubleMethod returns the Java double unchanged as a C# double.
				var __rm = _members.InstanceMethods.InvokeVirtualDoubleMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for getDeviceDensityScaleFactor callbacks from Java.
		/// </summary>
		static Delegate? cb_getDeviceDensityScaleFactor;
#pragma warning disable 0169
		static Delegate GetGetDeviceDensityScaleFactorHandler ()
		{
			// Uses the int-returning callback shape, unlike the double one used for DeviceDensity.
			if (cb_getDeviceDensityScaleFactor == null)
				cb_getDeviceDensityScaleFactor = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetDeviceDensityScaleFactor);
			return cb_getDeviceDensityScaleFactor;
		}

		/// <summary>
		/// The int comes back from the managed property, override or not, and passes to Java as is.
		/// </summary>
		static int n_GetDeviceDensityScaleFactor (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.DeviceDensityScaleFactor;
		}
#pragma warning restore 0169

		/// <summary>
		/// An int, unlike DeviceDensity, which is a double. Each is fetched with its own JNI call,
		/// and the two values are not combined anywhere in this class.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		public virtual unsafe int DeviceDensityScaleFactor {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='getDeviceDensityScaleFactor' and count(parameter)=0]"
			[Register ("getDeviceDensityScaleFactor", "()I", "GetGetDeviceDensityScaleFactorHandler")]
			get {
				const string __id = "getDeviceDensityScaleFactor.()I";
			
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for the first boolean getter's callback.
		/// </summary>
		static Delegate? cb_isDirectionalScrollLockEnabled;
#pragma warning disable 0169
		static Delegate GetIsDirectionalScrollLockEnabledHandler ()
		{
			// _JniMarshal_PP_Z is the bool-returning callback shape and must match the return type
			// of n_IsDirectionalScrollLockEnabled.
			if (cb_isDirectionalScrollLockEnabled == null)
				cb_isDirectionalScrollLockEnabled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsDirectionalScrollLockEnabled);
			return cb_isDirectionalScrollLockEnabled;
		}

		/// <summary>
		/// The Java boolean is returned as a C# bool straight from the managed property.
		/// </summary>
		static bool n_IsDirectionalScrollLockEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsDirectionalScrollLockEnabled;
		}
#pragma warning restore 0169

		/// <summary>
		/// First of the boolean getters; each maps a Java isXxx() method to an IsXxx property with
		/// the same dispatch rules as the int getters. The property has no setter; the value is
		/// changed through SetDirectionalScrollLockEnabled, which returns a config object.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		public virtual unsafe bool IsDirectionalScrollLockEnabled {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='isDirectionalScrollLockEnabled' and count(parameter)=0]"
			[Register ("isDirectionalScrollLockEnabled", "()Z", "GetIsDirectionalScrollLockEnabledHandler")]
			get {
				// ()Z means no arguments and a Java boolean result.
				const string __id = "isDirectionalScrollLockEnabled.()Z";
			
				// InvokeVirtualBooleanMethod converts the JNI boolean to a C# bool.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for isHighlightFields callbacks; the field name follows the Java method
		/// name, not the C# property name.
		/// </summary>
		static Delegate? cb_isHighlightFields;
#pragma warning disable 0169
		static Delegate GetIsHighlightFieldsHandler ()
		{
			// Same lazy pattern: the delegate exists only after the connector below has been
			// called once.
			if (cb_isHighlightFields == null)
				cb_isHighlightFields = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsHighlightFields);
			return cb_isHighlightFields;
		}

		static bool n_IsHighlightFields (IntPtr jnienv, IntPtr native__this)
		{
			// The Java object reaching this callback is wrapped without transferring its
			// reference, so the caller's local reference stays the caller's to release.
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsHighlightFields;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only in C#; to change the value call SetHighlightFields. Each read is a fresh JNI
		/// call, nothing is cached on the managed side.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		public virtual unsafe bool IsHighlightFields {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='isHighlightFields' and count(parameter)=0]"
			[Register ("isHighlightFields", "()Z", "GetIsHighlightFieldsHandler")]
			get {
				// Method key for the Java isHighlightFields(), boolean result.
				const string __id = "isHighlightFields.()Z";
			
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for isImageSmoothing callbacks.
		/// </summary>
		static Delegate? cb_isImageSmoothing;
#pragma warning disable 0169
		static Delegate GetIsImageSmoothingHandler ()
		{
			// The cast to _JniMarshal_PP_Z picks the delegate type that the native registration
			// expects for a boolean result.
			if (cb_isImageSmoothing == null)
				cb_isImageSmoothing = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsImageSmoothing);
			return cb_isImageSmoothing;
		}

		static bool n_IsImageSmoothing (IntPtr jnienv, IntPtr native__this)
		{
			// Resolves the peer, then reads the possibly overridden property.
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsImageSmoothing;
		}
#pragma warning restore 0169

		/// <summary>
		/// Maps Java isImageSmoothing() to a bool. Subclasses may override it; the base call still
		/// reaches the Java implementation directly.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		public virtual unsafe bool IsImageSmoothing {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='isImageSmoothing' and count(parameter)=0]"
			[Register ("isImageSmoothing", "()Z", "GetIsImageSmoothingHandler")]
			get {
				// Method key for isImageSmoothing, no arguments, boolean result.
				const string __id = "isImageSmoothing.()Z";
			
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for isMaintainZoomEnabled callbacks.
		/// </summary>
		static Delegate? cb_isMaintainZoomEnabled;
#pragma warning disable 0169
		static Delegate GetIsMaintainZoomEnabledHandler ()
		{
			// Created on the first connector request and kept for the life of the process.
			if (cb_isMaintainZoomEnabled == null)
				cb_isMaintainZoomEnabled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsMaintainZoomEnabled);
			return cb_isMaintainZoomEnabled;
		}

		static bool n_IsMaintainZoomEnabled (IntPtr jnienv, IntPtr native__this)
		{
			// Turns the Java this into the managed peer before the override runs.
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsMaintainZoomEnabled;
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads Java isMaintainZoomEnabled(); the matching write is SetMaintainZoomEnabled,
		/// further down.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		public virtual unsafe bool IsMaintainZoomEnabled {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='isMaintainZoomEnabled' and count(parameter)=0]"
			[Register ("isMaintainZoomEnabled", "()Z", "GetIsMaintainZoomEnabledHandler")]
			get {
				// The method name inside this key is the Java one, isMaintainZoomEnabled, not the
				// C# property name.
				const string __id = "isMaintainZoomEnabled.()Z";
			
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for isQuickScaleEnabled callbacks.
		/// </summary>
		static Delegate? cb_isQuickScaleEnabled;
#pragma warning disable 0169
		static Delegate GetIsQuickScaleEnabledHandler ()
		{
			// Lazy creation, as for the other getters; the wrapper also marshals managed
			// exceptions back to Java.
			if (cb_isQuickScaleEnabled == null)
				cb_isQuickScaleEnabled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsQuickScaleEnabled);
			return cb_isQuickScaleEnabled;
		}

		static bool n_IsQuickScaleEnabled (IntPtr jnienv, IntPtr native__this)
		{
			// The peer lookup does not take the Java reference; DoNotTransfer leaves it with the
			// JNI caller.
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsQuickScaleEnabled;
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads Java isQuickScaleEnabled(); the setter that pairs with it takes a parameter named
		/// enabled rather than one named after the property.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		public virtual unsafe bool IsQuickScaleEnabled {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='isQuickScaleEnabled' and count(parameter)=0]"
			[Register ("isQuickScaleEnabled", "()Z", "GetIsQuickScaleEnabledHandler")]
			get {
				// Key for isQuickScaleEnabled with the ()Z signature.
				const string __id = "isQuickScaleEnabled.()Z";
			
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for isThumbnailGenerateAtRuntime callbacks.
		/// </summary>
		static Delegate? cb_isThumbnailGenerateAtRuntime;
#pragma warning disable 0169
		static Delegate GetIsThumbnailGenerateAtRuntimeHandler ()
		{
			// Same null-then-create step; the delegate type fixes the boolean return.
			if (cb_isThumbnailGenerateAtRuntime == null)
				cb_isThumbnailGenerateAtRuntime = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsThumbnailGenerateAtRuntime);
			return cb_isThumbnailGenerateAtRuntime;
		}

		static bool n_IsThumbnailGenerateAtRuntime (IntPtr jnienv, IntPtr native__this)
		{
			// Peer lookup for the Java this, as in the other callbacks.
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsThumbnailGenerateAtRuntime;
		}
#pragma warning restore 0169

		/// <summary>
		/// First of three thumbnail booleans; each is a separate JNI call, so reading all three
		/// costs three round trips into Java.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		public virtual unsafe bool IsThumbnailGenerateAtRuntime {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='isThumbnailGenerateAtRuntime' and count(parameter)=0]"
			[Register ("isThumbnailGenerateAtRuntime", "()Z", "GetIsThumbnailGenerateAtRuntimeHandler")]
			get {
				// Key for isThumbnailGenerateAtRuntime, no arguments.
				const string __id = "isThumbnailGenerateAtRuntime.()Z";
			
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for isThumbnailUseDiskCache callbacks.
		/// </summary>
		static Delegate? cb_isThumbnailUseDiskCache;
#pragma warning disable 0169
		static Delegate GetIsThumbnailUseDiskCacheHandler ()
		{
			// Built once; later requests return the same delegate.
			if (cb_isThumbnailUseDiskCache == null)
				cb_isThumbnailUseDiskCache = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsThumbnailUseDiskCache);
			return cb_isThumbnailUseDiskCache;
		}

		static bool n_IsThumbnailUseDiskCache (IntPtr jnienv, IntPtr native__this)
		{
			// Resolves the managed peer that answers this callback.
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsThumbnailUseDiskCache;
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads Java isThumbnailUseDiskCache(). ThumbnailMaxAbsoluteCacheSize and
		/// ThumbnailMaxPercentageCacheSize are read separately; nothing here relates them.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		public virtual unsafe bool IsThumbnailUseDiskCache {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='isThumbnailUseDiskCache' and count(parameter)=0]"
			[Register ("isThumbnailUseDiskCache", "()Z", "GetIsThumbnailUseDiskCacheHandler")]
			get {
				// Key for isThumbnailUseDiskCache with a boolean result.
				const string __id = "isThumbnailUseDiskCache.()Z";
			
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for isThumbnailUseEmbedded callbacks.
		/// </summary>
		static Delegate? cb_isThumbnailUseEmbedded;
#pragma warning disable 0169
		static Delegate GetIsThumbnailUseEmbeddedHandler ()
		{
			// Lazy creation keyed on the null field.
			if (cb_isThumbnailUseEmbedded == null)
				cb_isThumbnailUseEmbedded = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsThumbnailUseEmbedded);
			return cb_isThumbnailUseEmbedded;
		}

		static bool n_IsThumbnailUseEmbedded (IntPtr jnienv, IntPtr native__this)
		{
			// Peer lookup without taking ownership of the Java reference.
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsThumbnailUseEmbedded;
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads Java isThumbnailUseEmbedded(); paired with SetThumbnailUseEmbedded.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		public virtual unsafe bool IsThumbnailUseEmbedded {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='isThumbnailUseEmbedded' and count(parameter)=0]"
			[Register ("isThumbnailUseEmbedded", "()Z", "GetIsThumbnailUseEmbeddedHandler")]
			get {
				// Key for isThumbnailUseEmbedded, ()Z.
				const string __id = "isThumbnailUseEmbedded.()Z";
			
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for isUrlExtraction callbacks.
		/// </summary>
		static Delegate? cb_isUrlExtraction;
#pragma warning disable 0169
		static Delegate GetIsUrlExtractionHandler ()
		{
			// Creates the wrapped delegate the first time the runtime asks for it.
			if (cb_isUrlExtraction == null)
				cb_isUrlExtraction = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsUrlExtraction);
			return cb_isUrlExtraction;
		}

		static bool n_IsUrlExtraction (IntPtr jnienv, IntPtr native__this)
		{
			// Peer lookup, then the virtual property answers.
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsUrlExtraction;
		}
#pragma warning restore 0169

		/// <summary>
		/// Last boolean getter, mapped to Java isUrlExtraction(); the matching write is
		/// SetUrlExtraction, just before WriteToParcel.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		public virtual unsafe bool IsUrlExtraction {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='isUrlExtraction' and count(parameter)=0]"
			[Register ("isUrlExtraction", "()Z", "GetIsUrlExtractionHandler")]
			get {
				// Key for isUrlExtraction, no arguments, boolean result.
				const string __id = "isUrlExtraction.()Z";
			
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for getMinimumRefZoomForMaximumZoomLimit callbacks.
		/// </summary>
		static Delegate? cb_getMinimumRefZoomForMaximumZoomLimit;
#pragma warning disable 0169
		static Delegate GetGetMinimumRefZoomForMaximumZoomLimitHandler ()
		{
			// Double-returning callback shape, as for DeviceDensity.
			if (cb_getMinimumRefZoomForMaximumZoomLimit == null)
				cb_getMinimumRefZoomForMaximumZoomLimit = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_D) n_GetMinimumRefZoomForMaximumZoomLimit);
			return cb_getMinimumRefZoomForMaximumZoomLimit;
		}

		static double n_GetMinimumRefZoomForMaximumZoomLimit (IntPtr jnienv, IntPtr native__this)
		{
			// Resolves the peer and hands the double from the property to Java unchanged.
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.MinimumRefZoomForMaximumZoomLimit;
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads the Java double. The managed side never compares it with MinRelativeRefZoomDp,
		/// MinRelativeZoomLimit or MaxRelativeZoomLimit; those constants are only exposed here, not
		/// applied.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		public virtual unsafe double MinimumRefZoomForMaximumZoomLimit {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='getMinimumRefZoomForMaximumZoomLimit' and count(parameter)=0]"
			[Register ("getMinimumRefZoomForMaximumZoomLimit", "()D", "GetGetMinimumRefZoomForMaximumZoomLimitHandler")]
			get {
				// ()D key for getMinimumRefZoomForMaximumZoomLimit.
				const string __id = "getMinimumRefZoomForMaximumZoomLimit.()D";
			
				var __rm = _members.InstanceMethods.InvokeVirtualDoubleMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for getPageHorizontalColumnSpacing callbacks.
		/// </summary>
		static Delegate? cb_getPageHorizontalColumnSpacing;
#pragma warning disable 0169
		static Delegate GetGetPageHorizontalColumnSpacingHandler ()
		{
			// Int-returning callback shape, created on first request.
			if (cb_getPageHorizontalColumnSpacing == null)
				cb_getPageHorizontalColumnSpacing = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetPageHorizontalColumnSpacing);
			return cb_getPageHorizontalColumnSpacing;
		}

		static int n_GetPageHorizontalColumnSpacing (IntPtr jnienv, IntPtr native__this)
		{
			// Peer lookup before the virtual property runs.
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.PageHorizontalColumnSpacing;
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads the Java int; any unit or sign convention belongs to the Java side, as this code
		/// passes the value through untouched.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		public virtual unsafe int PageHorizontalColumnSpacing {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='getPageHorizontalColumnSpacing' and count(parameter)=0]"
			[Register ("getPageHorizontalColumnSpacing", "()I", "GetGetPageHorizontalColumnSpacingHandler")]
			get {
				const string __id = "getPageHorizontalColumnSpacing.()I";
			
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for getPageHorizontalPadding callbacks.
		/// </summary>
		static Delegate? cb_getPageHorizontalPadding;
#pragma warning disable 0169
		static Delegate GetGetPageHorizontalPaddingHandler ()
		{
			// Same lazy int callback creation.
			if (cb_getPageHorizontalPadding == null)
				cb_getPageHorizontalPadding = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetPageHorizontalPadding);
			return cb_getPageHorizontalPadding;
		}

		static int n_GetPageHorizontalPadding (IntPtr jnienv, IntPtr native__this)
		{
			// Resolves the peer for the Java this.
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.PageHorizontalPadding;
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads Java getPageHorizontalPadding() as an int; its vertical counterpart is
		/// PageVerticalPadding.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		public virtual unsafe int PageHorizontalPadding {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='getPageHorizontalPadding' and count(parameter)=0]"
			[Register ("getPageHorizontalPadding", "()I", "GetGetPageHorizontalPaddingHandler")]
			get {
				const string __id = "getPageHorizontalPadding.()I";
			
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for the first getter that returns a Java object rather than a primitive.
		/// </summary>
		static Delegate? cb_getPagePreferredViewMode;
#pragma warning disable 0169
		static Delegate GetGetPagePreferredViewModeHandler ()
		{
			// _JniMarshal_PP_L is the object-returning shape: the callback hands Java a JNI
			// reference, not a value.
			if (cb_getPagePreferredViewMode == null)
				cb_getPagePreferredViewMode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPagePreferredViewMode);
			return cb_getPagePreferredViewMode;
		}

		/// <summary>
		/// Object-returning callback; its result must be a JNI handle Java can own, not a managed
		/// reference.
		/// </summary>
		static IntPtr n_GetPagePreferredViewMode (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// JNIEnv.ToLocalJniHandle gives Java a fresh local reference to the peer's Java
			// object, or IntPtr.Zero when the property returns null; that local reference belongs
			// to Java's frame.
			return JNIEnv.ToLocalJniHandle (__this.PagePreferredViewMode);
		}
#pragma warning restore 0169

		/// <summary>
		/// Returns a PageViewModes peer wrapping a Java PDFViewCtrl$PageViewMode object; the $ in
		/// the signature marks a nested Java class.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		public virtual unsafe global::pdftronprivate.PDF.PDFViewCtrl.PageViewModes PagePreferredViewMode {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='getPagePreferredViewMode' and count(parameter)=0]"
			[Register ("getPagePreferredViewMode", "()Lcom/pdftron/pdf/PDFViewCtrl$PageViewMode;", "GetGetPagePreferredViewModeHandler")]
			get {
				// The signature's return part names the nested Java type after the L and ends with
				// a semicolon; both must be exact for the lookup to succeed.
				const string __id = "getPagePreferredViewMode.()Lcom/pdftron/pdf/PDFViewCtrl$PageViewMode;";
			
				// InvokeVirtualObjectMethod returns a JniObjectReference holding a local reference
				// to the result.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// GetObject reuses an existing peer for that Java object or makes a new one, and
				// with TransferLocalRef releases the local reference. A null Java result yields
				// null even though the return type is not marked nullable.
				return global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.PDFViewCtrl.PageViewModes> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Delegate cache for getPageRefViewMode callbacks.
		/// </summary>
		static Delegate? cb_getPageRefViewMode;
#pragma warning disable 0169
		static Delegate GetGetPageRefViewModeHandler ()
		{
			// Object-returning callback shape, built lazily like PagePreferredViewMode's.
			if (cb_getPageRefViewMode == null)
				cb_getPageRefViewMode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPageRefViewMode);
			return cb_getPageRefViewMode;
		}

		static IntPtr n_GetPageRefViewMode (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Converts the override's PageViewModes result into a local handle for Java; null maps
			// to IntPtr.Zero.
			return JNIEnv.ToLocalJniHandle (__this.PageRefViewMode);
		}
#pragma warning restore 0169

		/// <summary>
		/// Second PageViewModes getter, mapped to Java getPageRefViewMode(); same type and wrapping
		/// as PagePreferredViewMode.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		public virtual unsafe global::pdftronprivate.PDF.PDFViewCtrl.PageViewModes PageRefViewMode {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='getPageRefViewMode' and count(parameter)=0]"
			[Register ("getPageRefViewMode", "()Lcom/pdftron/pdf/PDFViewCtrl$PageViewMode;", "GetGetPageRefViewModeHandler")]
			get {
				// Same return signature as the preferred mode getter; only the method name
				// differs.
				const string __id = "getPageRefViewMode.()Lcom/pdftron/pdf/PDFViewCtrl$PageViewMode;";
			
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Wraps the result and releases the local reference; repeated reads can give back
				// the same peer if Java returns the same object.
				return global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.PDFViewCtrl.PageViewModes> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Delegate cache for getPageVerticalColumnSpacing callbacks.
		/// </summary>
		static Delegate? cb_getPageVerticalColumnSpacing;
#pragma warning disable 0169
		static Delegate GetGetPageVerticalColumnSpacingHandler ()
		{
			// Int callback shape, created once.
			if (cb_getPageVerticalColumnSpacing == null)
				cb_getPageVerticalColumnSpacing = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetPageVerticalColumnSpacing);
			return cb_getPageVerticalColumnSpacing;
		}

		static int n_GetPageVerticalColumnSpacing (IntPtr jnienv, IntPtr native__this)
		{
			// Peer lookup for the Java this.
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.PageVerticalColumnSpacing;
		}
#pragma warning restore 0169

		/// <summary>
		/// Vertical counterpart of PageHorizontalColumnSpacing, read as a Java int.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		public virtual unsafe int PageVerticalColumnSpacing {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='getPageVerticalColumnSpacing' and count(parameter)=0]"
			[Register ("getPageVerticalColumnSpacing", "()I", "GetGetPageVerticalColumnSpacingHandler")]
			get {
				const string __id = "getPageVerticalColumnSpacing.()I";
			
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for getPageVerticalPadding callbacks.
		/// </summary>
		static Delegate? cb_getPageVerticalPadding;
#pragma warning disable 0169
		static Delegate GetGetPageVerticalPaddingHandler ()
		{
			// Lazy int callback creation.
			if (cb_getPageVerticalPadding == null)
				cb_getPageVerticalPadding = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetPageVerticalPadding);
			return cb_getPageVerticalPadding;
		}

		static int n_GetPageVerticalPadding (IntPtr jnienv, IntPtr native__this)
		{
			// Resolves the peer before reading the property.
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.PageVerticalPadding;
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads Java getPageVerticalPadding() as an int.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		public virtual unsafe int PageVerticalPadding {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='getPageVerticalPadding' and count(parameter)=0]"
			[Register ("getPageVerticalPadding", "()I", "GetGetPageVerticalPaddingHandler")]
			get {
				const string __id = "getPageVerticalPadding.()I";
			
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for getPageViewMode callbacks.
		/// </summary>
		static Delegate? cb_getPageViewMode;
#pragma warning disable 0169
		static Delegate GetGetPageViewModeHandler ()
		{
			// Object-returning shape, as for the other two view mode getters.
			if (cb_getPageViewMode == null)
				cb_getPageViewMode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPageViewMode);
			return cb_getPageViewMode;
		}

		static IntPtr n_GetPageViewMode (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The property's result becomes a new local reference for Java, or a null handle.
			return JNIEnv.ToLocalJniHandle (__this.PageViewMode);
		}
#pragma warning restore 0169

		/// <summary>
		/// Third PageViewModes getter, mapped to Java getPageViewMode(). The three view mode
		/// getters read separate Java methods, and this code does not relate them.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		public virtual unsafe global::pdftronprivate.PDF.PDFViewCtrl.PageViewModes PageViewMode {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='getPageViewMode' and count(parameter)=0]"
			[Register ("getPageViewMode", "()Lcom/pdftron/pdf/PDFViewCtrl$PageViewMode;", "GetGetPageViewModeHandler")]
			get {
				// Return signature identical to the other two view mode keys.
				const string __id = "getPageViewMode.()Lcom/pdftron/pdf/PDFViewCtrl$PageViewMode;";
			
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Wraps the returned Java object and releases its local reference.
				return global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.PDFViewCtrl.PageViewModes> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Delegate cache for getRenderedContentCacheSize callbacks.
		/// </summary>
		static Delegate? cb_getRenderedContentCacheSize;
#pragma warning disable 0169
		static Delegate GetGetRenderedContentCacheSizeHandler ()
		{
			// _JniMarshal_PP_J is the shape for a Java long result, 64 bits wide.
			if (cb_getRenderedContentCacheSize == null)
				cb_getRenderedContentCacheSize = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_GetRenderedContentCacheSize);
			return cb_getRenderedContentCacheSize;
		}

		static long n_GetRenderedContentCacheSize (IntPtr jnienv, IntPtr native__this)
		{
			// Resolves the peer and returns the 64-bit value as is.
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.RenderedContentCacheSize;
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads Java getRenderedContentCacheSize() as a long, so values above int range are kept
		/// intact.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		public virtual unsafe long RenderedContentCacheSize {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='getRenderedContentCacheSize' and count(parameter)=0]"
			[Register ("getRenderedContentCacheSize", "()J", "GetGetRenderedContentCacheSizeHandler")]
			get {
				// ()J: J is the JNI letter for long, not L, which marks an object type.
				const string __id = "getRenderedContentCacheSize.()J";
			
				// InvokeVirtualInt64Method returns the Java long as a C# long.
				var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for getThumbnailMaxAbsoluteCacheSize callbacks.
		/// </summary>
		static Delegate? cb_getThumbnailMaxAbsoluteCacheSize;
#pragma warning disable 0169
		static Delegate GetGetThumbnailMaxAbsoluteCacheSizeHandler ()
		{
			// Long-returning callback shape, created on first request.
			if (cb_getThumbnailMaxAbsoluteCacheSize == null)
				cb_getThumbnailMaxAbsoluteCacheSize = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_GetThumbnailMaxAbsoluteCacheSize);
			return cb_getThumbnailMaxAbsoluteCacheSize;
		}

		static long n_GetThumbnailMaxAbsoluteCacheSize (IntPtr jnienv, IntPtr native__this)
		{
			// Peer lookup, then the possibly overridden property.
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.ThumbnailMaxAbsoluteCacheSize;
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads the Java long; it sits beside ThumbnailMaxPercentageCacheSize, a double, and the
		/// two are read independently.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		public virtual unsafe long ThumbnailMaxAbsoluteCacheSize {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='getThumbnailMaxAbsoluteCacheSize' and count(parameter)=0]"
			[Register ("getThumbnailMaxAbsoluteCacheSize", "()J", "GetGetThumbnailMaxAbsoluteCacheSizeHandler")]
			get {
				// ()J key for getThumbnailMaxAbsoluteCacheSize.
				const string __id = "getThumbnailMaxAbsoluteCacheSize.()J";
			
				var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for getThumbnailMaxPercentageCacheSize callbacks.
		/// </summary>
		static Delegate? cb_getThumbnailMaxPercentageCacheSize;
#pragma warning disable 0169
		static Delegate GetGetThumbnailMaxPercentageCacheSizeHandler ()
		{
			// Double-returning callback shape.
			if (cb_getThumbnailMaxPercentageCacheSize == null)
				cb_getThumbnailMaxPercentageCacheSize = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_D) n_GetThumbnailMaxPercentageCacheSize);
			return cb_getThumbnailMaxPercentageCacheSize;
		}

		static double n_GetThumbnailMaxPercentageCacheSize (IntPtr jnienv, IntPtr native__this)
		{
			// Resolves the peer for the Java this.
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.ThumbnailMaxPercentageCacheSize;
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads a Java double; whether it is a fraction or a percent number is not settled here,
		/// as the value passes through unscaled.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		public virtual unsafe double ThumbnailMaxPercentageCacheSize {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='getThumbnailMaxPercentageCacheSize' and count(parameter)=0]"
			[Register ("getThumbnailMaxPercentageCacheSize", "()D", "GetGetThumbnailMaxPercentageCacheSizeHandler")]
			get {
				// ()D key for getThumbnailMaxPercentageCacheSize.
				const string __id = "getThumbnailMaxPercentageCacheSize.()D";
			
				var __rm = _members.InstanceMethods.InvokeVirtualDoubleMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for getThumbnailMaxSideLength callbacks.
		/// </summary>
		static Delegate? cb_getThumbnailMaxSideLength;
#pragma warning disable 0169
		static Delegate GetGetThumbnailMaxSideLengthHandler ()
		{
			// Int callback shape, built lazily.
			if (cb_getThumbnailMaxSideLength == null)
				cb_getThumbnailMaxSideLength = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetThumbnailMaxSideLength);
			return cb_getThumbnailMaxSideLength;
		}

		static int n_GetThumbnailMaxSideLength (IntPtr jnienv, IntPtr native__this)
		{
			// Peer lookup before the property read.
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.ThumbnailMaxSideLength;
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads Java getThumbnailMaxSideLength() as an int.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		public virtual unsafe int ThumbnailMaxSideLength {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='getThumbnailMaxSideLength' and count(parameter)=0]"
			[Register ("getThumbnailMaxSideLength", "()I", "GetGetThumbnailMaxSideLengthHandler")]
			get {
				const string __id = "getThumbnailMaxSideLength.()I";
			
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for describeContents, part of the Parcelable contract.
		/// </summary>
		static Delegate? cb_describeContents;
#pragma warning disable 0169
		static Delegate GetDescribeContentsHandler ()
		{
			// Int-returning shape, as describeContents returns a Java int.
			if (cb_describeContents == null)
				cb_describeContents = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_DescribeContents);
			return cb_describeContents;
		}

		static int n_DescribeContents (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Calls the managed method, so a subclass override of DescribeContents answers Java's
			// describeContents().
			return __this.DescribeContents ();
		}
#pragma warning restore 0169

		/// <summary>
		/// IParcelable member that forwards to Java describeContents(). Virtual, so a subclass can
		/// override it; the base call still reaches the Java implementation.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='describeContents' and count(parameter)=0]"
		[Register ("describeContents", "()I", "GetDescribeContentsHandler")]
		public virtual unsafe int DescribeContents ()
		{
			const string __id = "describeContents.()I";
			
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			return __rm;
		}


		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='getDefaultConfig' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("getDefaultConfig", "(Landroid/content/Context;)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;", "")]
		public static unsafe global::pdftron.PDF.Config.PDFViewCtrlConfig GetDefaultConfig (global::Android.Content.Context? context)
		{
			// Static call, so there is no virtual dispatch or subclass handling: it always runs
			// the Java static getDefaultConfig.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null context reaches Java as a null reference.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// StaticMethods resolves the static method ID once and caches it under this key.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getDefaultConfig.(Landroid/content/Context;)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;", __args);
				// Wraps the Java config that comes back; if that Java object already has a peer,
				// GetObject may return the existing one.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Keeps the Context peer alive until the static call has returned.
				GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// Delegate cache for the first setter's Java-to-managed direction.
		/// </summary>
		static Delegate? cb_setClientBackgroundColor_I;
#pragma warning disable 0169
		static Delegate GetSetClientBackgroundColor_IHandler ()
		{
			// _JniMarshal_PPI_L: JNIEnv, this, one int argument, and an object result.
			if (cb_setClientBackgroundColor_I == null)
				cb_setClientBackgroundColor_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetClientBackgroundColor_I);
			return cb_setClientBackgroundColor_I;
		}

		/// <summary>
		/// Java calls this when a subclass overrides SetClientBackgroundColor; the int argument
		/// arrives already converted.
		/// </summary>
		static IntPtr n_SetClientBackgroundColor_I (IntPtr jnienv, IntPtr native__this, int clientBackgroundColor)
		{
			// Finds the managed peer without taking the caller's reference.
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The override's result goes back to Java as a new local reference; a null result
			// becomes a Java null.
			return JNIEnv.ToLocalJniHandle (__this.SetClientBackgroundColor (clientBackgroundColor));
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java setClientBackgroundColor(int) and wraps what it returns. This code does not
		/// check whether the returned object is this one, so callers should use the returned peer.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='setClientBackgroundColor' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setClientBackgroundColor", "(I)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;", "GetSetClientBackgroundColor_IHandler")]
		public virtual unsafe global::pdftron.PDF.Config.PDFViewCtrlConfig SetClientBackgroundColor (int clientBackgroundColor)
		{
			// (I)L...; means one int argument and a config result; the argument letter must match
			// the JniArgumentValue built below.
			const string __id = "setClientBackgroundColor.(I)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;";
			
			// One stack slot for the int. stackalloc memory lasts until the method returns, which
			// covers the synchronous call.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (clientBackgroundColor);
			// Same virtual-or-direct dispatch as the getters, this time with the argument block.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// Wraps the returned Java object and releases the local reference; a null from Java
			// comes back as null.
			return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		/// <summary>
		/// Delegate cache for the dark colour setter's callback.
		/// </summary>
		static Delegate? cb_setClientBackgroundColorDark_I;
#pragma warning disable 0169
		static Delegate GetSetClientBackgroundColorDark_IHandler ()
		{
			// Int-in, object-out callback shape, created on first request.
			if (cb_setClientBackgroundColorDark_I == null)
				cb_setClientBackgroundColorDark_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetClientBackgroundColorDark_I);
			return cb_setClientBackgroundColorDark_I;
		}

		static IntPtr n_SetClientBackgroundColorDark_I (IntPtr jnienv, IntPtr native__this, int clientBackgroundColorDark)
		{
			// Resolves the peer before calling the possibly overridden setter.
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Hands the setter's result back to Java as a local reference.
			return JNIEnv.ToLocalJniHandle (__this.SetClientBackgroundColorDark (clientBackgroundColorDark));
		}
#pragma warning restore 0169

		/// <summary>
		/// Java setClientBackgroundColorDark(int); the value is passed through without checks.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='setClientBackgroundColorDark' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setClientBackgroundColorDark", "(I)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;", "GetSetClientBackgroundColorDark_IHandler")]
		public virtual unsafe global::pdftron.PDF.Config.PDFViewCtrlConfig SetClientBackgroundColorDark (int clientBackgroundColorDark)
		{
			// Signature (I)L...; as for the light colour setter.
			const string __id = "setClientBackgroundColorDark.(I)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;";
			
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (clientBackgroundColorDark);
			// Calls through _members, which resolves this method ID on first use and caches it.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		/// <summary>
		/// Delegate cache for setDeviceDensity callbacks.
		/// </summary>
		static Delegate? cb_setDeviceDensity_D;
#pragma warning disable 0169
		static Delegate GetSetDeviceDensity_DHandler ()
		{
			// _JniMarshal_PPD_L: a double argument and an object result.
			if (cb_setDeviceDensity_D == null)
				cb_setDeviceDensity_D = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPD_L) n_SetDeviceDensity_D);
			return cb_setDeviceDensity_D;
		}

		/// <summary>
		/// The double from Java is passed unchanged to the managed setter.
		/// </summary>
		static IntPtr n_SetDeviceDensity_D (IntPtr jnienv, IntPtr native__this, double deviceDensity)
		{
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.SetDeviceDensity (deviceDensity));
		}
#pragma warning restore 0169

		/// <summary>
		/// Java setDeviceDensity(double); no range check happens here, so zero or negative values
		/// reach Java as given.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='setDeviceDensity' and count(parameter)=1 and parameter[1][@type='double']]"
		[Register ("setDeviceDensity", "(D)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;", "GetSetDeviceDensity_DHandler")]
		public virtual unsafe global::pdftron.PDF.Config.PDFViewCtrlConfig SetDeviceDensity (double deviceDensity)
		{
			// (D) marks the single double argument.
			const string __id = "setDeviceDensity.(D)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;";
			
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// JniArgumentValue stores the double in the slot, as JNI expects for a D parameter.
			__args [0] = new JniArgumentValue (deviceDensity);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		/// <summary>
		/// Delegate cache for setDeviceDensityScaleFactor callbacks.
		/// </summary>
		static Delegate? cb_setDeviceDensityScaleFactor_I;
#pragma warning disable 0169
		static Delegate GetSetDeviceDensityScaleFactor_IHandler ()
		{
			// Int argument shape, unlike the double used by SetDeviceDensity.
			if (cb_setDeviceDensityScaleFactor_I == null)
				cb_setDeviceDensityScaleFactor_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetDeviceDensityScaleFactor_I);
			return cb_setDeviceDensityScaleFactor_I;
		}

		static IntPtr n_SetDeviceDensityScaleFactor_I (IntPtr jnienv, IntPtr native__this, int deviceDensityScaleFactor)
		{
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the managed setter's result to Java as a local handle.
			return JNIEnv.ToLocalJniHandle (__this.SetDeviceDensityScaleFactor (deviceDensityScaleFactor));
		}
#pragma warning restore 0169

		/// <summary>
		/// Java setDeviceDensityScaleFactor(int); kept separate from SetDeviceDensity, and neither
		/// setter adjusts the other value here.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='setDeviceDensityScaleFactor' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setDeviceDensityScaleFactor", "(I)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;", "GetSetDeviceDensityScaleFactor_IHandler")]
		public virtual unsafe global::pdftron.PDF.Config.PDFViewCtrlConfig SetDeviceDensityScaleFactor (int deviceDensityScaleFactor)
		{
			// (I) for the int argument.
			const string __id = "setDeviceDensityScaleFactor.(I)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;";
			
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (deviceDensityScaleFactor);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		/// <summary>
		/// Delegate cache for the first boolean setter's callback.
		/// </summary>
		static Delegate? cb_setDirectionalScrollLockEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetDirectionalScrollLockEnabled_ZHandler ()
		{
			// _JniMarshal_PPZ_L: a Java boolean argument and an object result.
			if (cb_setDirectionalScrollLockEnabled_Z == null)
				cb_setDirectionalScrollLockEnabled_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_SetDirectionalScrollLockEnabled_Z);
			return cb_setDirectionalScrollLockEnabled_Z;
		}

		/// <summary>
		/// Java's boolean arrives as a C# bool.
		/// </summary>
		static IntPtr n_SetDirectionalScrollLockEnabled_Z (IntPtr jnienv, IntPtr native__this, bool directionalScrollLockEnabled)
		{
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.SetDirectionalScrollLockEnabled (directionalScrollLockEnabled));
		}
#pragma warning restore 0169

		/// <summary>
		/// Java setDirectionalScrollLockEnabled(boolean); the property
		/// IsDirectionalScrollLockEnabled reads it back.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='setDirectionalScrollLockEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setDirectionalScrollLockEnabled", "(Z)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;", "GetSetDirectionalScrollLockEnabled_ZHandler")]
		public virtual unsafe global::pdftron.PDF.Config.PDFViewCtrlConfig SetDirectionalScrollLockEnabled (bool directionalScrollLockEnabled)
		{
			// (Z) marks the boolean argument.
			const string __id = "setDirectionalScrollLockEnabled.(Z)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;";
			
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// JniArgumentValue turns the bool into a JNI boolean for the call.
			__args [0] = new JniArgumentValue (directionalScrollLockEnabled);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		/// <summary>
		/// Delegate cache for setHighlightFields callbacks.
		/// </summary>
		static Delegate? cb_setHighlightFields_Z;
#pragma warning disable 0169
		static Delegate GetSetHighlightFields_ZHandler ()
		{
			// Boolean-argument shape, built lazily.
			if (cb_setHighlightFields_Z == null)
				cb_setHighlightFields_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_SetHighlightFields_Z);
			return cb_setHighlightFields_Z;
		}

		static IntPtr n_SetHighlightFields_Z (IntPtr jnienv, IntPtr native__this, bool highlightFields)
		{
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Calls the managed setter, which may be an override, and returns its result to Java.
			return JNIEnv.ToLocalJniHandle (__this.SetHighlightFields (highlightFields));
		}
#pragma warning restore 0169

		/// <summary>
		/// Java setHighlightFields(boolean); read back through IsHighlightFields.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='setHighlightFields' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setHighlightFields", "(Z)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;", "GetSetHighlightFields_ZHandler")]
		public virtual unsafe global::pdftron.PDF.Config.PDFViewCtrlConfig SetHighlightFields (bool highlightFields)
		{
			// (Z) key for setHighlightFields.
			const string __id = "setHighlightFields.(Z)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;";
			
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (highlightFields);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		/// <summary>
		/// Delegate cache for setImageSmoothing callbacks.
		/// </summary>
		static Delegate? cb_setImageSmoothing_Z;
#pragma warning disable 0169
		static Delegate GetSetImageSmoothing_ZHandler ()
		{
			// Same boolean-argument callback shape.
			if (cb_setImageSmoothing_Z == null)
				cb_setImageSmoothing_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_SetImageSmoothing_Z);
			return cb_setImageSmoothing_Z;
		}

		static IntPtr n_SetImageSmoothing_Z (IntPtr jnienv, IntPtr native__this, bool imageSmoothing)
		{
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns whatever the managed setter returned, as a local JNI reference.
			return JNIEnv.ToLocalJniHandle (__this.SetImageSmoothing (imageSmoothing));
		}
#pragma warning restore 0169

		/// <summary>
		/// Java setImageSmoothing(boolean); IsImageSmoothing reads it back.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='setImageSmoothing' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setImageSmoothing", "(Z)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;", "GetSetImageSmoothing_ZHandler")]
		public virtual unsafe global::pdftron.PDF.Config.PDFViewCtrlConfig SetImageSmoothing (bool imageSmoothing)
		{
			// (Z) key for setImageSmoothing.
			const string __id = "setImageSmoothing.(Z)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;";
			
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (imageSmoothing);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		/// <summary>
		/// Delegate cache for setMaintainZoomEnabled callbacks.
		/// </summary>
		static Delegate? cb_setMaintainZoomEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetMaintainZoomEnabled_ZHandler ()
		{
			// Boolean-argument shape, created on first request.
			if (cb_setMaintainZoomEnabled_Z == null)
				cb_setMaintainZoomEnabled_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_SetMaintainZoomEnabled_Z);
			return cb_setMaintainZoomEnabled_Z;
		}

		static IntPtr n_SetMaintainZoomEnabled_Z (IntPtr jnienv, IntPtr native__this, bool maintainZoomEnabled)
		{
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Result goes back to Java as a local reference, or null.
			return JNIEnv.ToLocalJniHandle (__this.SetMaintainZoomEnabled (maintainZoomEnabled));
		}
#pragma warning restore 0169

		/// <summary>
		/// Java setMaintainZoomEnabled(boolean), read back by IsMaintainZoomEnabled.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='setMaintainZoomEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setMaintainZoomEnabled", "(Z)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;", "GetSetMaintainZoomEnabled_ZHandler")]
		public virtual unsafe global::pdftron.PDF.Config.PDFViewCtrlConfig SetMaintainZoomEnabled (bool maintainZoomEnabled)
		{
			// (Z) key for setMaintainZoomEnabled.
			const string __id = "setMaintainZoomEnabled.(Z)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;";
			
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (maintainZoomEnabled);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		/// <summary>
		/// Delegate cache for setMinimumRefZoomForMaximumZoomLimit callbacks.
		/// </summary>
		static Delegate? cb_setMinimumRefZoomForMaximumZoomLimit_D;
#pragma warning disable 0169
		static Delegate GetSetMinimumRefZoomForMaximumZoomLimit_DHandler ()
		{
			// Double argument, object result.
			if (cb_setMinimumRefZoomForMaximumZoomLimit_D == null)
				cb_setMinimumRefZoomForMaximumZoomLimit_D = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPD_L) n_SetMinimumRefZoomForMaximumZoomLimit_D);
			return cb_setMinimumRefZoomForMaximumZoomLimit_D;
		}

		static IntPtr n_SetMinimumRefZoomForMaximumZoomLimit_D (IntPtr jnienv, IntPtr native__this, double minimumRefZoomForMaximumZoomLimit)
		{
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Passes the double unchanged to the managed setter and returns its result to Java.
			return JNIEnv.ToLocalJniHandle (__this.SetMinimumRefZoomForMaximumZoomLimit (minimumRefZoomForMaximumZoomLimit));
		}
#pragma warning restore 0169

		/// <summary>
		/// Java setMinimumRefZoomForMaximumZoomLimit(double). No clamping against the zoom
		/// constants happens here; the value is sent as given.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='setMinimumRefZoomForMaximumZoomLimit' and count(parameter)=1 and parameter[1][@type='double']]"
		[Register ("setMinimumRefZoomForMaximumZoomLimit", "(D)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;", "GetSetMinimumRefZoomForMaximumZoomLimit_DHandler")]
		public virtual unsafe global::pdftron.PDF.Config.PDFViewCtrlConfig SetMinimumRefZoomForMaximumZoomLimit (double minimumRefZoomForMaximumZoomLimit)
		{
			// (D) key; the long method name must match the Java method exactly.
			const string __id = "setMinimumRefZoomForMaximumZoomLimit.(D)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;";
			
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (minimumRefZoomForMaximumZoomLimit);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		/// <summary>
		/// Delegate cache for setPageHorizontalColumnSpacing callbacks.
		/// </summary>
		static Delegate? cb_setPageHorizontalColumnSpacing_I;
#pragma warning disable 0169
		static Delegate GetSetPageHorizontalColumnSpacing_IHandler ()
		{
			// Int-argument callback shape.
			if (cb_setPageHorizontalColumnSpacing_I == null)
				cb_setPageHorizontalColumnSpacing_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetPageHorizontalColumnSpacing_I);
			return cb_setPageHorizontalColumnSpacing_I;
		}

		static IntPtr n_SetPageHorizontalColumnSpacing_I (IntPtr jnienv, IntPtr native__this, int pageHorizontalColumnSpacing)
		{
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the managed setter's result as a local handle.
			return JNIEnv.ToLocalJniHandle (__this.SetPageHorizontalColumnSpacing (pageHorizontalColumnSpacing));
		}
#pragma warning restore 0169

		/// <summary>
		/// Java setPageHorizontalColumnSpacing(int); negative values are not rejected here.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='setPageHorizontalColumnSpacing' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setPageHorizontalColumnSpacing", "(I)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;", "GetSetPageHorizontalColumnSpacing_IHandler")]
		public virtual unsafe global::pdftron.PDF.Config.PDFViewCtrlConfig SetPageHorizontalColumnSpacing (int pageHorizontalColumnSpacing)
		{
			// (I) key for setPageHorizontalColumnSpacing.
			const string __id = "setPageHorizontalColumnSpacing.(I)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;";
			
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (pageHorizontalColumnSpacing);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		/// <summary>
		/// Delegate cache for setPageHorizontalPadding callbacks.
		/// </summary>
		static Delegate? cb_setPageHorizontalPadding_I;
#pragma warning disable 0169
		static Delegate GetSetPageHorizontalPadding_IHandler ()
		{
			// Int argument, object result.
			if (cb_setPageHorizontalPadding_I == null)
				cb_setPageHorizontalPadding_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetPageHorizontalPadding_I);
			return cb_setPageHorizontalPadding_I;
		}

		static IntPtr n_SetPageHorizontalPadding_I (IntPtr jnienv, IntPtr native__this, int pageHorizontalPadding)
		{
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the setter result to Java.
			return JNIEnv.ToLocalJniHandle (__this.SetPageHorizontalPadding (pageHorizontalPadding));
		}
#pragma warning restore 0169

		/// <summary>
		/// Java setPageHorizontalPadding(int), read back by PageHorizontalPadding.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='setPageHorizontalPadding' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setPageHorizontalPadding", "(I)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;", "GetSetPageHorizontalPadding_IHandler")]
		public virtual unsafe global::pdftron.PDF.Config.PDFViewCtrlConfig SetPageHorizontalPadding (int pageHorizontalPadding)
		{
			// (I) key for setPageHorizontalPadding.
			const string __id = "setPageHorizontalPadding.(I)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;";
			
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (pageHorizontalPadding);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		/// <summary>
		/// Delegate cache for the first setter that takes a Java object argument.
		/// </summary>
		static Delegate? cb_setPagePreferredViewMode_Lcom_pdftron_pdf_PDFViewCtrl_PageViewMode_;
#pragma warning disable 0169
		static Delegate GetSetPagePreferredViewMode_Lcom_pdftron_pdf_PDFViewCtrl_PageViewMode_Handler ()
		{
			// _JniMarshal_PPL_L: an object argument and an object result, both passed as JNI
			// handles.
			if (cb_setPagePreferredViewMode_Lcom_pdftron_pdf_PDFViewCtrl_PageViewMode_ == null)
				cb_setPagePreferredViewMode_Lcom_pdftron_pdf_PDFViewCtrl_PageViewMode_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetPagePreferredViewMode_Lcom_pdftron_pdf_PDFViewCtrl_PageViewMode_);
			return cb_setPagePreferredViewMode_Lcom_pdftron_pdf_PDFViewCtrl_PageViewMode_;
		}

		static IntPtr n_SetPagePreferredViewMode_Lcom_pdftron_pdf_PDFViewCtrl_PageViewMode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_pagePreferredViewMode)
		{
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the incoming PageViewModes handle without taking ownership; a null handle
			// gives a null argument.
			global::pdftronprivate.PDF.PDFViewCtrl.PageViewModes? pagePreferredViewMode = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.PDFViewCtrl.PageViewModes> (native_pagePreferredViewMode, JniHandleOwnership.DoNotTransfer);
			// Calls the managed setter, possibly overridden, and returns its result as a local
			// handle.
			return JNIEnv.ToLocalJniHandle (__this.SetPagePreferredViewMode (pagePreferredViewMode));
		}
#pragma warning restore 0169

		/// <summary>
		/// Java setPagePreferredViewMode(PageViewMode). Because the argument is an object, the body
		/// uses a literal signature and a try/finally instead of an __id constant.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='setPagePreferredViewMode' and count(parameter)=1 and parameter[1][@type='PDFViewCtrl.PageViewMode']]"
		[Register ("setPagePreferredViewMode", "(Lcom/pdftron/pdf/PDFViewCtrl$PageViewMode;)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;", "GetSetPagePreferredViewMode_Lcom_pdftron_pdf_PDFViewCtrl_PageViewMode_Handler")]
		public virtual unsafe global::pdftron.PDF.Config.PDFViewCtrlConfig SetPagePreferredViewMode (global::pdftronprivate.PDF.PDFViewCtrl.PageViewModes? pagePreferredViewMode)
		{
			// The try block exists so the finally below runs even if the JNI call throws.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null mode is sent as a Java null; otherwise the peer's handle is copied into
				// the slot.
				__args [0] = new JniArgumentValue ((pagePreferredViewMode == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pagePreferredViewMode).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setPagePreferredViewMode.(Lcom/pdftron/pdf/PDFViewCtrl$PageViewMode;)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;", this, __args);
				// Wraps the returned config, releasing the local reference.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Keeps the mode peer alive until Java is done with the raw handle copied into
				// __args.
				GC.KeepAlive (pagePreferredViewMode);
			}
		}

		/// <summary>
		/// Delegate cache for setPageRefViewMode callbacks.
		/// </summary>
		static Delegate? cb_setPageRefViewMode_Lcom_pdftron_pdf_PDFViewCtrl_PageViewMode_;
#pragma warning disable 0169
		static Delegate GetSetPageRefViewMode_Lcom_pdftron_pdf_PDFViewCtrl_PageViewMode_Handler ()
		{
			// Object argument and object result, same shape as the preferred mode setter.
			if (cb_setPageRefViewMode_Lcom_pdftron_pdf_PDFViewCtrl_PageViewMode_ == null)
				cb_setPageRefViewMode_Lcom_pdftron_pdf_PDFViewCtrl_PageViewMode_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetPageRefViewMode_Lcom_pdftron_pdf_PDFViewCtrl_PageViewMode_);
			return cb_setPageRefViewMode_Lcom_pdftron_pdf_PDFViewCtrl_PageViewMode_;
		}

		static IntPtr n_SetPageRefViewMode_Lcom_pdftron_pdf_PDFViewCtrl_PageViewMode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_pageRefViewMode)
		{
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Turns the Java mode handle into its managed peer, or null.
			global::pdftronprivate.PDF.PDFViewCtrl.PageViewModes? pageRefViewMode = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.PDFViewCtrl.PageViewModes> (native_pageRefViewMode, JniHandleOwnership.DoNotTransfer);
			// Returns the setter result to Java as a local reference.
			return JNIEnv.ToLocalJniHandle (__this.SetPageRefViewMode (pageRefViewMode));
		}
#pragma warning restore 0169

		/// <summary>
		/// Java setPageRefViewMode(PageViewMode); read back by PageRefViewMode.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='setPageRefViewMode' and count(parameter)=1 and parameter[1][@type='PDFViewCtrl.PageViewMode']]"
		[Register ("setPageRefViewMode", "(Lcom/pdftron/pdf/PDFViewCtrl$PageViewMode;)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;", "GetSetPageRefViewMode_Lcom_pdftron_pdf_PDFViewCtrl_PageViewMode_Handler")]
		public virtual unsafe global::pdftron.PDF.Config.PDFViewCtrlConfig SetPageRefViewMode (global::pdftronprivate.PDF.PDFViewCtrl.PageViewModes? pageRefViewMode)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Null becomes a Java null; a non-null mode passes its handle.
				__args [0] = new JniArgumentValue ((pageRefViewMode == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pageRefViewMode).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setPageRefViewMode.(Lcom/pdftron/pdf/PDFViewCtrl$PageViewMode;)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;", this, __args);
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Keeps the argument's peer reachable through the call.
				GC.KeepAlive (pageRefViewMode);
			}
		}

		/// <summary>
		/// Delegate cache for setPageVerticalColumnSpacing callbacks.
		/// </summary>
		static Delegate? cb_setPageVerticalColumnSpacing_I;
#pragma warning disable 0169
		static Delegate GetSetPageVerticalColumnSpacing_IHandler ()
		{
			// Int-argument shape.
			if (cb_setPageVerticalColumnSpacing_I == null)
				cb_setPageVerticalColumnSpacing_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetPageVerticalColumnSpacing_I);
			return cb_setPageVerticalColumnSpacing_I;
		}

		static IntPtr n_SetPageVerticalColumnSpacing_I (IntPtr jnienv, IntPtr native__this, int pageVerticalColumnSpacing)
		{
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the setter result as a local handle.
			return JNIEnv.ToLocalJniHandle (__this.SetPageVerticalColumnSpacing (pageVerticalColumnSpacing));
		}
#pragma warning restore 0169

		/// <summary>
		/// Java setPageVerticalColumnSpacing(int), the vertical counterpart of
		/// SetPageHorizontalColumnSpacing.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='setPageVerticalColumnSpacing' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setPageVerticalColumnSpacing", "(I)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;", "GetSetPageVerticalColumnSpacing_IHandler")]
		public virtual unsafe global::pdftron.PDF.Config.PDFViewCtrlConfig SetPageVerticalColumnSpacing (int pageVerticalColumnSpacing)
		{
			// (I) key for setPageVerticalColumnSpacing.
			const string __id = "setPageVerticalColumnSpacing.(I)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;";
			
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (pageVerticalColumnSpacing);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		/// <summary>
		/// Delegate cache for setPageVerticalPadding callbacks.
		/// </summary>
		static Delegate? cb_setPageVerticalPadding_I;
#pragma warning disable 0169
		static Delegate GetSetPageVerticalPadding_IHandler ()
		{
			// Int argument, object result.
			if (cb_setPageVerticalPadding_I == null)
				cb_setPageVerticalPadding_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetPageVerticalPadding_I);
			return cb_setPageVerticalPadding_I;
		}

		static IntPtr n_SetPageVerticalPadding_I (IntPtr jnienv, IntPtr native__this, int pageVerticalPadding)
		{
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the managed setter's result to Java.
			return JNIEnv.ToLocalJniHandle (__this.SetPageVerticalPadding (pageVerticalPadding));
		}
#pragma warning restore 0169

		/// <summary>
		/// Java setPageVerticalPadding(int), read back by PageVerticalPadding.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='setPageVerticalPadding' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setPageVerticalPadding", "(I)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;", "GetSetPageVerticalPadding_IHandler")]
		public virtual unsafe global::pdftron.PDF.Config.PDFViewCtrlConfig SetPageVerticalPadding (int pageVerticalPadding)
		{
			// (I) key for setPageVerticalPadding.
			const string __id = "setPageVerticalPadding.(I)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;";
			
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (pageVerticalPadding);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		/// <summary>
		/// Delegate cache for setPageViewMode callbacks.
		/// </summary>
		static Delegate? cb_setPageViewMode_Lcom_pdftron_pdf_PDFViewCtrl_PageViewMode_;
#pragma warning disable 0169
		static Delegate GetSetPageViewMode_Lcom_pdftron_pdf_PDFViewCtrl_PageViewMode_Handler ()
		{
			// Object-argument shape, as for the other view mode setters.
			if (cb_setPageViewMode_Lcom_pdftron_pdf_PDFViewCtrl_PageViewMode_ == null)
				cb_setPageViewMode_Lcom_pdftron_pdf_PDFViewCtrl_PageViewMode_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetPageViewMode_Lcom_pdftron_pdf_PDFViewCtrl_PageViewMode_);
			return cb_setPageViewMode_Lcom_pdftron_pdf_PDFViewCtrl_PageViewMode_;
		}

		static IntPtr n_SetPageViewMode_Lcom_pdftron_pdf_PDFViewCtrl_PageViewMode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_pageViewMode)
		{
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the Java mode handle without taking ownership.
			global::pdftronprivate.PDF.PDFViewCtrl.PageViewModes? pageViewMode = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.PDFViewCtrl.PageViewModes> (native_pageViewMode, JniHandleOwnership.DoNotTransfer);
			// Returns the result of the managed setter as a local handle.
			return JNIEnv.ToLocalJniHandle (__this.SetPageViewMode (pageViewMode));
		}
#pragma warning restore 0169

		/// <summary>
		/// Java setPageViewMode(PageViewMode); read back by PageViewMode.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='setPageViewMode' and count(parameter)=1 and parameter[1][@type='PDFViewCtrl.PageViewMode']]"
		[Register ("setPageViewMode", "(Lcom/pdftron/pdf/PDFViewCtrl$PageViewMode;)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;", "GetSetPageViewMode_Lcom_pdftron_pdf_PDFViewCtrl_PageViewMode_Handler")]
		public virtual unsafe global::pdftron.PDF.Config.PDFViewCtrlConfig SetPageViewMode (global::pdftronprivate.PDF.PDFViewCtrl.PageViewModes? pageViewMode)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null pageViewMode becomes a Java null.
				__args [0] = new JniArgumentValue ((pageViewMode == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pageViewMode).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setPageViewMode.(Lcom/pdftron/pdf/PDFViewCtrl$PageViewMode;)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;", this, __args);
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Keeps the pageViewMode peer alive until the call returns.
				GC.KeepAlive (pageViewMode);
			}
		}

		/// <summary>
		/// Delegate cache for setQuickScaleEnabled callbacks.
		/// </summary>
		static Delegate? cb_setQuickScaleEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetQuickScaleEnabled_ZHandler ()
		{
			// Boolean-argument shape.
			if (cb_setQuickScaleEnabled_Z == null)
				cb_setQuickScaleEnabled_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_SetQuickScaleEnabled_Z);
			return cb_setQuickScaleEnabled_Z;
		}

		static IntPtr n_SetQuickScaleEnabled_Z (IntPtr jnienv, IntPtr native__this, bool enabled)
		{
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Passes enabled to the managed setter and returns its result to Java.
			return JNIEnv.ToLocalJniHandle (__this.SetQuickScaleEnabled (enabled));
		}
#pragma warning restore 0169

		/// <summary>
		/// Java setQuickScaleEnabled(boolean); IsQuickScaleEnabled reads it back.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='setQuickScaleEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setQuickScaleEnabled", "(Z)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;", "GetSetQuickScaleEnabled_ZHandler")]
		public virtual unsafe global::pdftron.PDF.Config.PDFViewCtrlConfig SetQuickScaleEnabled (bool enabled)
		{
			// (Z) key for setQuickScaleEnabled.
			const string __id = "setQuickScaleEnabled.(Z)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;";
			
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (enabled);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		/// <summary>
		/// Delegate cache for setRenderedContentCacheSize callbacks.
		/// </summary>
		static Delegate? cb_setRenderedContentCacheSize_J;
#pragma warning disable 0169
		static Delegate GetSetRenderedContentCacheSize_JHandler ()
		{
			// _JniMarshal_PPJ_L: a 64-bit long argument and an object result.
			if (cb_setRenderedContentCacheSize_J == null)
				cb_setRenderedContentCacheSize_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_L) n_SetRenderedContentCacheSize_J);
			return cb_setRenderedContentCacheSize_J;
		}

		static IntPtr n_SetRenderedContentCacheSize_J (IntPtr jnienv, IntPtr native__this, long renderedContentCacheSize)
		{
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The long passes unchanged to the managed setter.
			return JNIEnv.ToLocalJniHandle (__this.SetRenderedContentCacheSize (renderedContentCacheSize));
		}
#pragma warning restore 0169

		/// <summary>
		/// Java setRenderedContentCacheSize(long); zero and negative values are not checked here.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='setRenderedContentCacheSize' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("setRenderedContentCacheSize", "(J)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;", "GetSetRenderedContentCacheSize_JHandler")]
		public virtual unsafe global::pdftron.PDF.Config.PDFViewCtrlConfig SetRenderedContentCacheSize (long renderedContentCacheSize)
		{
			// (J) marks the long argument.
			const string __id = "setRenderedContentCacheSize.(J)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;";
			
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The slot holds the full 64-bit value, so large sizes are not truncated.
			__args [0] = new JniArgumentValue (renderedContentCacheSize);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		/// <summary>
		/// Delegate cache for setThumbnailGenerateAtRuntime callbacks.
		/// </summary>
		static Delegate? cb_setThumbnailGenerateAtRuntime_Z;
#pragma warning disable 0169
		static Delegate GetSetThumbnailGenerateAtRuntime_ZHandler ()
		{
			// Boolean-argument shape.
			if (cb_setThumbnailGenerateAtRuntime_Z == null)
				cb_setThumbnailGenerateAtRuntime_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_SetThumbnailGenerateAtRuntime_Z);
			return cb_setThumbnailGenerateAtRuntime_Z;
		}

		static IntPtr n_SetThumbnailGenerateAtRuntime_Z (IntPtr jnienv, IntPtr native__this, bool thumbnailGenerateAtRuntime)
		{
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the setter result as a local handle.
			return JNIEnv.ToLocalJniHandle (__this.SetThumbnailGenerateAtRuntime (thumbnailGenerateAtRuntime));
		}
#pragma warning restore 0169

		/// <summary>
		/// Java setThumbnailGenerateAtRuntime(boolean), read back by IsThumbnailGenerateAtRuntime.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='setThumbnailGenerateAtRuntime' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setThumbnailGenerateAtRuntime", "(Z)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;", "GetSetThumbnailGenerateAtRuntime_ZHandler")]
		public virtual unsafe global::pdftron.PDF.Config.PDFViewCtrlConfig SetThumbnailGenerateAtRuntime (bool thumbnailGenerateAtRuntime)
		{
			// (Z) key for setThumbnailGenerateAtRuntime.
			const string __id = "setThumbnailGenerateAtRuntime.(Z)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;";
			
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (thumbnailGenerateAtRuntime);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		/// <summary>
		/// Delegate cache for setThumbnailMaxAbsoluteCacheSize callbacks.
		/// </summary>
		static Delegate? cb_setThumbnailMaxAbsoluteCacheSize_J;
#pragma warning disable 0169
		static Delegate GetSetThumbnailMaxAbsoluteCacheSize_JHandler ()
		{
			// Long argument, object result.
			if (cb_setThumbnailMaxAbsoluteCacheSize_J == null)
				cb_setThumbnailMaxAbsoluteCacheSize_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_L) n_SetThumbnailMaxAbsoluteCacheSize_J);
			return cb_setThumbnailMaxAbsoluteCacheSize_J;
		}

		static IntPtr n_SetThumbnailMaxAbsoluteCacheSize_J (IntPtr jnienv, IntPtr native__this, long thumbnailMaxAbsoluteCacheSize)
		{
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the managed setter's result to Java.
			return JNIEnv.ToLocalJniHandle (__this.SetThumbnailMaxAbsoluteCacheSize (thumbnailMaxAbsoluteCacheSize));
		}
#pragma warning restore 0169

		/// <summary>
		/// Java setThumbnailMaxAbsoluteCacheSize(long); read back by ThumbnailMaxAbsoluteCacheSize.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='setThumbnailMaxAbsoluteCacheSize' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("setThumbnailMaxAbsoluteCacheSize", "(J)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;", "GetSetThumbnailMaxAbsoluteCacheSize_JHandler")]
		public virtual unsafe global::pdftron.PDF.Config.PDFViewCtrlConfig SetThumbnailMaxAbsoluteCacheSize (long thumbnailMaxAbsoluteCacheSize)
		{
			// (J) key for setThumbnailMaxAbsoluteCacheSize.
			const string __id = "setThumbnailMaxAbsoluteCacheSize.(J)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;";
			
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (thumbnailMaxAbsoluteCacheSize);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		/// <summary>
		/// Delegate cache for setThumbnailMaxPercentageCacheSize callbacks.
		/// </summary>
		static Delegate? cb_setThumbnailMaxPercentageCacheSize_D;
#pragma warning disable 0169
		static Delegate GetSetThumbnailMaxPercentageCacheSize_DHandler ()
		{
			// Double argument, object result.
			if (cb_setThumbnailMaxPercentageCacheSize_D == null)
				cb_setThumbnailMaxPercentageCacheSize_D = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPD_L) n_SetThumbnailMaxPercentageCacheSize_D);
			return cb_setThumbnailMaxPercentageCacheSize_D;
		}

		static IntPtr n_SetThumbnailMaxPercentageCacheSize_D (IntPtr jnienv, IntPtr native__this, double thumbnailMaxPercentageCacheSize)
		{
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Passes the double through and returns the setter result.
			return JNIEnv.ToLocalJniHandle (__this.SetThumbnailMaxPercentageCacheSize (thumbnailMaxPercentageCacheSize));
		}
#pragma warning restore 0169

		/// <summary>
		/// Java setThumbnailMaxPercentageCacheSize(double); the value is not scaled or bounded
		/// here.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='setThumbnailMaxPercentageCacheSize' and count(parameter)=1 and parameter[1][@type='double']]"
		[Register ("setThumbnailMaxPercentageCacheSize", "(D)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;", "GetSetThumbnailMaxPercentageCacheSize_DHandler")]
		public virtual unsafe global::pdftron.PDF.Config.PDFViewCtrlConfig SetThumbnailMaxPercentageCacheSize (double thumbnailMaxPercentageCacheSize)
		{
			// (D) key for setThumbnailMaxPercentageCacheSize.
			const string __id = "setThumbnailMaxPercentageCacheSize.(D)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;";
			
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (thumbnailMaxPercentageCacheSize);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		/// <summary>
		/// Delegate cache for setThumbnailMaxSideLength callbacks.
		/// </summary>
		static Delegate? cb_setThumbnailMaxSideLength_I;
#pragma warning disable 0169
		static Delegate GetSetThumbnailMaxSideLength_IHandler ()
		{
			// Int-argument shape.
			if (cb_setThumbnailMaxSideLength_I == null)
				cb_setThumbnailMaxSideLength_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetThumbnailMaxSideLength_I);
			return cb_setThumbnailMaxSideLength_I;
		}

		static IntPtr n_SetThumbnailMaxSideLength_I (IntPtr jnienv, IntPtr native__this, int thumbnailMaxSideLength)
		{
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the result of the managed setter.
			return JNIEnv.ToLocalJniHandle (__this.SetThumbnailMaxSideLength (thumbnailMaxSideLength));
		}
#pragma warning restore 0169

		/// <summary>
		/// Java setThumbnailMaxSideLength(int), read back by ThumbnailMaxSideLength.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='setThumbnailMaxSideLength' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setThumbnailMaxSideLength", "(I)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;", "GetSetThumbnailMaxSideLength_IHandler")]
		public virtual unsafe global::pdftron.PDF.Config.PDFViewCtrlConfig SetThumbnailMaxSideLength (int thumbnailMaxSideLength)
		{
			// (I) key for setThumbnailMaxSideLength.
			const string __id = "setThumbnailMaxSideLength.(I)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;";
			
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (thumbnailMaxSideLength);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		/// <summary>
		/// Delegate cache for setThumbnailUseDiskCache callbacks.
		/// </summary>
		static Delegate? cb_setThumbnailUseDiskCache_Z;
#pragma warning disable 0169
		static Delegate GetSetThumbnailUseDiskCache_ZHandler ()
		{
			// Boolean-argument shape.
			if (cb_setThumbnailUseDiskCache_Z == null)
				cb_setThumbnailUseDiskCache_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_SetThumbnailUseDiskCache_Z);
			return cb_setThumbnailUseDiskCache_Z;
		}

		static IntPtr n_SetThumbnailUseDiskCache_Z (IntPtr jnienv, IntPtr native__this, bool thumbnailUseDiskCache)
		{
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the setter result to Java.
			return JNIEnv.ToLocalJniHandle (__this.SetThumbnailUseDiskCache (thumbnailUseDiskCache));
		}
#pragma warning restore 0169

		/// <summary>
		/// Java setThumbnailUseDiskCache(boolean), read back by IsThumbnailUseDiskCache.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='setThumbnailUseDiskCache' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setThumbnailUseDiskCache", "(Z)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;", "GetSetThumbnailUseDiskCache_ZHandler")]
		public virtual unsafe global::pdftron.PDF.Config.PDFViewCtrlConfig SetThumbnailUseDiskCache (bool thumbnailUseDiskCache)
		{
			// (Z) key for setThumbnailUseDiskCache.
			const string __id = "setThumbnailUseDiskCache.(Z)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;";
			
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (thumbnailUseDiskCache);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		/// <summary>
		/// Delegate cache for setThumbnailUseEmbedded callbacks.
		/// </summary>
		static Delegate? cb_setThumbnailUseEmbedded_Z;
#pragma warning disable 0169
		static Delegate GetSetThumbnailUseEmbedded_ZHandler ()
		{
			// Boolean-argument shape.
			if (cb_setThumbnailUseEmbedded_Z == null)
				cb_setThumbnailUseEmbedded_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_SetThumbnailUseEmbedded_Z);
			return cb_setThumbnailUseEmbedded_Z;
		}

		static IntPtr n_SetThumbnailUseEmbedded_Z (IntPtr jnienv, IntPtr native__this, bool thumbnailUseEmbedded)
		{
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the setter result as a local handle.
			return JNIEnv.ToLocalJniHandle (__this.SetThumbnailUseEmbedded (thumbnailUseEmbedded));
		}
#pragma warning restore 0169

		/// <summary>
		/// Java setThumbnailUseEmbedded(boolean), read back by IsThumbnailUseEmbedded.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='setThumbnailUseEmbedded' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setThumbnailUseEmbedded", "(Z)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;", "GetSetThumbnailUseEmbedded_ZHandler")]
		public virtual unsafe global::pdftron.PDF.Config.PDFViewCtrlConfig SetThumbnailUseEmbedded (bool thumbnailUseEmbedded)
		{
			// (Z) key for setThumbnailUseEmbedded.
			const string __id = "setThumbnailUseEmbedded.(Z)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;";
			
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (thumbnailUseEmbedded);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		/// <summary>
		/// Delegate cache for setUrlExtraction callbacks.
		/// </summary>
		static Delegate? cb_setUrlExtraction_Z;
#pragma warning disable 0169
		static Delegate GetSetUrlExtraction_ZHandler ()
		{
			// Boolean-argument shape, last of the setters.
			if (cb_setUrlExtraction_Z == null)
				cb_setUrlExtraction_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_SetUrlExtraction_Z);
			return cb_setUrlExtraction_Z;
		}

		static IntPtr n_SetUrlExtraction_Z (IntPtr jnienv, IntPtr native__this, bool urlExtraction)
		{
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the setter result to Java.
			return JNIEnv.ToLocalJniHandle (__this.SetUrlExtraction (urlExtraction));
		}
#pragma warning restore 0169

		/// <summary>
		/// Java setUrlExtraction(boolean), read back by IsUrlExtraction.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='setUrlExtraction' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setUrlExtraction", "(Z)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;", "GetSetUrlExtraction_ZHandler")]
		public virtual unsafe global::pdftron.PDF.Config.PDFViewCtrlConfig SetUrlExtraction (bool urlExtraction)
		{
			// (Z) key for setUrlExtraction.
			const string __id = "setUrlExtraction.(Z)Lcom/pdftron/pdf/config/PDFViewCtrlConfig;";
			
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (urlExtraction);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		/// <summary>
		/// Delegate cache for writeToParcel, the second IParcelable callback.
		/// </summary>
		static Delegate? cb_writeToParcel_Landroid_os_Parcel_I;
#pragma warning disable 0169
		static Delegate GetWriteToParcel_Landroid_os_Parcel_IHandler ()
		{
			// _JniMarshal_PPLI_V: an object and an int in, nothing returned.
			if (cb_writeToParcel_Landroid_os_Parcel_I == null)
				cb_writeToParcel_Landroid_os_Parcel_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_WriteToParcel_Landroid_os_Parcel_I);
			return cb_writeToParcel_Landroid_os_Parcel_I;
		}

		static void n_WriteToParcel_Landroid_os_Parcel_I (IntPtr jnienv, IntPtr native__this, IntPtr native_parcel, int native_i)
		{
			global::pdftron.PDF.Config.PDFViewCtrlConfig __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.PDFViewCtrlConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the Parcel handle without taking ownership; a null handle gives a null parcel.
			global::Android.OS.Parcel? parcel = global::Java.Lang.Object.GetObject<global::Android.OS.Parcel> (native_parcel, JniHandleOwnership.DoNotTransfer);
			// Casts the raw int flags from Java to ParcelableWriteFlags without checking them, so
			// unknown bits pass through.
			global::Android.OS.ParcelableWriteFlags i = (global::Android.OS.ParcelableWriteFlags) native_i;
			// Calls the managed WriteToParcel, which may be an override; there is no result to
			// send back.
			__this.WriteToParcel (parcel, i);
		}
#pragma warning restore 0169

		/// <summary>
		/// IParcelable member that forwards to Java writeToParcel(Parcel, int). A subclass override
		/// that calls base still reaches the Java implementation directly.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Some targets don't use the return value.")]
		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='PDFViewCtrlConfig']/method[@name='writeToParcel' and count(parameter)=2 and parameter[1][@type='android.os.Parcel'] and parameter[2][@type='int']]"
		[Register ("writeToParcel", "(Landroid/os/Parcel;I)V", "GetWriteToParcel_Landroid_os_Parcel_IHandler")]
		public virtual unsafe void WriteToParcel (global::Android.OS.Parcel? parcel, [global::Android.Runtime.GeneratedEnum] global::Android.OS.ParcelableWriteFlags i)
		{
			try {
				// Two slots: the Parcel handle, then the flags.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null parcel is sent to Java as a null reference.
				__args [0] = new JniArgumentValue ((parcel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) parcel).Handle);
				// The flags go back to Java as their plain int bits.
				__args [1] = new JniArgumentValue ((int) i);
				// A void call; any Java exception it raises comes back as a managed exception.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("writeToParcel.(Landroid/os/Parcel;I)V", this, __args);
			} finally {
				// Keeps the Parcel peer alive while Java writes into it.
				GC.KeepAlive (parcel);
			}
		}
	}
}
