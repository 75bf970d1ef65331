/*
 * Connects a Java tool-manager listener and a Java tool-mode enum to .NET code, with calls and
 * values crossing the JNI boundary in both directions. When Java calls the listener, the static n_
 * callbacks find the managed listener for the Java object, turn the raw arguments into managed
 * objects and call the interface method. When managed code calls a Java listener, the invoker
 * looks up and caches a JNI method ID from its class reference and calls the Java method directly.
 * The implementor is a Java-visible listener that turns each callback into a .NET event, carrying
 * the argument in an EventArgs object. ToolMode exposes each Java enum constant as a static
 * property that reads the matching Java static field every time it is accessed.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Tools {

	public partial class ToolManager : global::Java.Lang.Object, global::pdftronprivate.PDF.PDFViewCtrl.IActionCompletedListener, global::pdftronprivate.PDF.PDFViewCtrl.IToolManager {

		internal partial class IToolManagerChangedListenerInvoker : global::Java.Lang.Object, global::pdftron.PDF.Tools.ToolManager.IToolManagerChangedListener {

			/// <summary>
			/// Releases the JNI global reference to the Java class that the constructor created,
			/// then lets the base class release the peer handle itself.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				// The zero check together with the reset below means a second Dispose call skips
				// the delete, so the same global reference is never freed twice.
				if (this.class_ref != IntPtr.Zero) {
					JNIEnv.DeleteGlobalRef (this.class_ref);
					// Resetting to zero marks the class reference as gone; any later use then sees
					// a zero handle rather than a freed one.
					this.class_ref = IntPtr.Zero;
				}

				// The base call comes last, so the class reference is released while this peer's
				// own handle is still valid.
				base.Dispose (disposing);
			}

			/// <summary>
			/// Wraps an existing Java object that implements the listener interface; the transfer
			/// argument states whether this wrapper takes ownership of the incoming handle.
			/// </summary>
			public IToolManagerChangedListenerInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns only a local reference, which is valid just until the
				// current native frame ends.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				// Promoting the class to a global reference lets it outlive this call, because
				// both invoke methods below use class_ref later to look up method IDs; Dispose
				// frees it.
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				// Once the global copy exists the local reference is deleted, so it does not stay
				// in the limited JNI local reference table.
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Creates the native-callable delegate for the Java onDisabledToolModeChanged callback
			/// on first request and returns the same cached delegate after that.
			/// </summary>
			static Delegate GetOnDisabledToolModeChanged_Ljava_util_Set_Handler ()
			{
				// Lazy creation in a static field means at most one delegate is built per process
				// in the usual case, and the field keeps it reachable so the garbage collector
				// cannot free it while native code still holds a pointer to it.
				if (cb_onDisabledToolModeChanged_Ljava_util_Set_ == null)
					cb_onDisabledToolModeChanged_Ljava_util_Set_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnDisabledToolModeChanged_Ljava_util_Set_);
				return cb_onDisabledToolModeChanged_Ljava_util_Set_;
			}

			/// <summary>
			/// Java enters here when it calls onDisabledToolModeChanged; jnienv is the calling
			/// thread's JNI environment, native__this is the Java listener object and native_p0 is
			/// the java.util.Set argument.
			/// </summary>
			static void n_OnDisabledToolModeChanged_Ljava_util_Set_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				// Resolves the managed listener behind the Java object; DoNotTransfer leaves
				// ownership of the handle with the Java caller, so nothing here deletes it.
				global::pdftron.PDF.Tools.ToolManager.IToolManagerChangedListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IToolManagerChangedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Wraps the Java Set as a managed ICollection of ToolMode without taking ownership
				// of the incoming reference; elements are converted to ToolMode wrappers as they
				// are read.
				global::System.Collections.Generic.ICollection<global::pdftron.PDF.Tools.ToolManager.ToolMode>? p0 = global::Android.Runtime.JavaSet<global::pdftron.PDF.Tools.ToolManager.ToolMode>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
				// Forwards to the managed interface method; for an implementor this raises
				// OnDisabledToolModeChangedHandler, and for an invoker it calls straight back into
				// Java.
				__this.OnDisabledToolModeChanged (p0);
			}

			/// <summary>
			/// Same lazy, cached delegate creation as above, but for the onUndoRedoShownChanged
			/// callback, which uses the same three-pointer, void-returning shape.
			/// </summary>
			static Delegate GetOnUndoRedoShownChanged_Ljava_lang_Boolean_Handler ()
			{
				if (cb_onUndoRedoShownChanged_Ljava_lang_Boolean_ == null)
					cb_onUndoRedoShownChanged_Ljava_lang_Boolean_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnUndoRedoShownChanged_Ljava_lang_Boolean_);
				return cb_onUndoRedoShownChanged_Ljava_lang_Boolean_;
			}

			/// <summary>
			/// Java enters here for onUndoRedoShownChanged; native_p0 is a boxed java.lang.Boolean,
			/// not a primitive boolean, so it can be null.
			/// </summary>
			static void n_OnUndoRedoShownChanged_Ljava_lang_Boolean_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::pdftron.PDF.Tools.ToolManager.IToolManagerChangedListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IToolManagerChangedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The argument stays a Java Boolean object instead of being unboxed to a C# bool,
				// so a null from Java reaches the handler as null rather than as false.
				global::Java.Lang.Boolean? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnUndoRedoShownChanged (p0);
			}

			/// <summary>
			/// Calls the Java listener's onDisabledToolModeChanged with a Java Set built from the
			/// managed collection.
			/// </summary>
			public unsafe void OnDisabledToolModeChanged (global::System.Collections.Generic.ICollection<global::pdftron.PDF.Tools.ToolManager.ToolMode>? p0)
			{
				// The method ID is fetched only on the first call and cached; the descriptor
				// "(Ljava/util/Set;)V" means one Set parameter and a void return, and it must
				// match the Java method exactly or the lookup fails.
				if (id_onDisabledToolModeChanged_Ljava_util_Set_ == IntPtr.Zero)
					id_onDisabledToolModeChanged_Ljava_util_Set_ = JNIEnv.GetMethodID (class_ref, "onDisabledToolModeChanged", "(Ljava/util/Set;)V");
				// Builds a Java Set from the managed collection and returns a local reference that
				// this method owns and must delete.
				IntPtr local_p0 = JavaSet<global::pdftron.PDF.Tools.ToolManager.ToolMode>.ToLocalJniHandle (p0);
				// The try block makes sure the local reference from the conversion is deleted even
				// if the Java method throws.
				try {
					// One stack-allocated JValue holds the single argument, so no heap allocation
					// is needed for the argument array.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (local_p0);
					JNIEnv.CallVoidMethod (Handle, id_onDisabledToolModeChanged_Ljava_util_Set_, __args);
				} finally {
					// Deletes the converted Set's local reference; without this, repeated calls on
					// a long-lived native thread could fill the local reference table.
					JNIEnv.DeleteLocalRef (local_p0);
				}
			}

			/// <summary>
			/// Calls the Java listener's onUndoRedoShownChanged, passing the Boolean object through
			/// as it is.
			/// </summary>
			public unsafe void OnUndoRedoShownChanged (global::Java.Lang.Boolean? p0)
			{
				// Cached on first use like the Set method ID above; the descriptor states a
				// java.lang.Boolean parameter and a void return.
				if (id_onUndoRedoShownChanged_Ljava_lang_Boolean_ == IntPtr.Zero)
					id_onUndoRedoShownChanged_Ljava_lang_Boolean_ = JNIEnv.GetMethodID (class_ref, "onUndoRedoShownChanged", "(Ljava/lang/Boolean;)V");
				// A single JValue slot, matching the one parameter in the descriptor above.
				JValue* __args = stackalloc JValue [1];
				// The JValue takes the existing Java object's handle directly, so no new local
				// reference is created and nothing needs a finally block to clean up.
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (Handle, id_onUndoRedoShownChanged_Ljava_lang_Boolean_, __args);
			}

			/// <summary>
			/// Binds member lookups for this wrapper to the Java interface
			/// ToolManager$ToolManagerChangedListener.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/tools/ToolManager$ToolManagerChangedListener", typeof (IToolManagerChangedListenerInvoker));
		}
	}
}

namespace pdftron.PDF.Tools {

	public partial class ToolManager  {

		public partial class DisabledToolModeChangedEventArgs : global::System.EventArgs {

			/// <summary>
			/// Stores the new set of disabled tool modes for event handlers; P0 can be null at run
			/// time because the implementor passes on its nullable argument unchanged.
			/// </summary>
			public DisabledToolModeChangedEventArgs (global::System.Collections.Generic.ICollection<global::pdftron.PDF.Tools.ToolManager.ToolMode> p0)
			{
				P0 = p0;
			}

			/// <summary>
			/// The setter is private, so P0 is fixed by the constructor and handlers cannot replace
			/// it.
			/// </summary>
			public global::System.Collections.Generic.ICollection<global::pdftron.PDF.Tools.ToolManager.ToolMode> P0 { get; private set; }
		}

		public partial class UndoRedoShownChangedEventArgs : global::System.EventArgs {

			/// <summary>
			/// Carries the boxed Java Boolean from onUndoRedoShownChanged; as with the Set
			/// argument, it can be null when Java passes null.
			/// </summary>
			public UndoRedoShownChangedEventArgs (global::Java.Lang.Boolean p0)
			{
				P0 = p0;
			}

			/// <summary>
			/// Read-only for handlers; a handler that needs a C# bool must check for null first.
			/// </summary>
			public global::Java.Lang.Boolean P0 { get; private set; }
		}

		[global::Android.Runtime.Register ("mono/com/pdftron/pdf/tools/ToolManager_ToolManagerChangedListenerImplementor")]
		internal sealed partial class IToolManagerChangedListenerImplementor : global::Java.Lang.Object, IToolManagerChangedListener {

			/// <summary>
			/// The object passed as the sender argument of every event raised by this implementor,
			/// set once in the constructor.
			/// </summary>
			object sender;

			/// <summary>
			/// Creates the Java-side instance of the registered implementor class through its
			/// no-argument constructor before any managed field is set.
			/// </summary>
			public IToolManagerChangedListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/pdftron/pdf/tools/ToolManager_ToolManagerChangedListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				// FinishCreateInstance runs the Java constructor once the managed peer owns the
				// handle; StartCreateInstance must come first, and TransferLocalRef hands that
				// local reference to the base class.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				// Sender is set only after the Java object exists, so a callback that arrived
				// during construction would raise its event with a null sender.
				this.sender = sender;
			}

			/// <summary>
			/// Delegate field rather than an event, so code outside this class can combine or
			/// remove handlers on it directly.
			/// </summary>
			public global::System.EventHandler<global::pdftron.PDF.Tools.ToolManager.DisabledToolModeChangedEventArgs>? OnDisabledToolModeChangedHandler;
			/// <summary>
			/// Called when Java reports a change to the disabled tool modes; it raises the handler
			/// with the stored sender and the set wrapped in DisabledToolModeChangedEventArgs.
			/// </summary>
			public void OnDisabledToolModeChanged (global::System.Collections.Generic.ICollection<global::pdftron.PDF.Tools.ToolManager.ToolMode>? p0)
			{
				// Copying the field to a local first means a handler removed on another thread
				// between the null check and the call cannot cause a NullReferenceException.
				var __h = OnDisabledToolModeChangedHandler;
				// With no handler attached, the callback does nothing and no EventArgs object is
				// created.
				if (__h != null)
					__h (this.sender, new global::pdftron.PDF.Tools.ToolManager.DisabledToolModeChangedEventArgs (p0));
			}

			/// <summary>
			/// Delegate field for undo/redo visibility changes, handled in the same way as the
			/// disabled-mode field above.
			/// </summary>
			public global::System.EventHandler<global::pdftron.PDF.Tools.ToolManager.UndoRedoShownChangedEventArgs>? OnUndoRedoShownChangedHandler;
			/// <summary>
			/// Called when Java reports a change in whether undo and redo are shown; it raises the
			/// handler with the stored sender and the Boolean wrapped in
			/// UndoRedoShownChangedEventArgs.
			/// </summary>
			public void OnUndoRedoShownChanged (global::Java.Lang.Boolean? p0)
			{
				var __h = OnUndoRedoShownChangedHandler;
				if (__h != null)
					__h (this.sender, new global::pdftron.PDF.Tools.ToolManager.UndoRedoShownChangedEventArgs (p0));
			}

			/// <summary>
			/// Returns true only when neither event has a handler left; if either field is non-null
			/// the result is false.
			/// </summary>
			internal static bool __IsEmpty (global::pdftron.PDF.Tools.ToolManager.IToolManagerChangedListenerImplementor value)
			{
				// Both fields must be null, so removing the last handler from just one event still
				// leaves the implementor non-empty.
				return value.OnDisabledToolModeChangedHandler == null && value.OnUndoRedoShownChangedHandler == null;
			}
		}
		/// <summary>
		/// <para>An enum for each tool mode. </para>
		/// </summary>
		/// <java-name>
		/// com/pdftron/pdf/tools/ToolManager$ToolMode
		/// </java-name>
		[global::Android.Runtime.Register ("com/pdftron/pdf/tools/ToolManager$ToolMode", DoNotGenerateAcw=true)]
		public sealed partial class ToolMode : global::Java.Lang.Enum, global::pdftron.PDF.Tools.ToolManager.IToolModeBase {
			/// <summary>
			/// <para>Annotation editing mode </para>
			/// </summary>
			[global::Android.Runtime.Register ("ANNOT_EDIT")]
			public static global::pdftron.PDF.Tools.ToolManager.ToolMode AnnotEdit {
				// Each access reads the Java static field ANNOT_EDIT by name plus the type
				// descriptor after the dot; TransferLocalRef lets GetObject take and release the
				// returned local reference, so the caller gets a managed wrapper with no reference
				// to clean up.
				get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.StaticFields.GetObjectValue ("ANNOT_EDIT.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;").Handle, JniHandleOwnership.TransferLocalRef)!; }
			}

			/// <summary>
			/// <para>Shape annotation editing mode </para>
			/// </summary>
			[global::Android.Runtime.Register ("ANNOT_EDIT_ADVANCED_SHAPE")]
			public static global::pdftron.PDF.Tools.ToolManager.ToolMode AnnotEditAdvancedShape {
				// The field name string must match the Java enum constant exactly; a wrong name
				// only fails at run time, when the static field lookup throws, not at compile
				// time.
				get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.StaticFields.GetObjectValue ("ANNOT_EDIT_ADVANCED_SHAPE.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;").Handle, JniHandleOwnership.TransferLocalRef)!; }
			}

			/// <summary>
			/// <para>Line editing mode </para>
			/// </summary>
			[global::Android.Runtime.Register ("ANNOT_EDIT_LINE")]
			public static global::pdftron.PDF.Tools.ToolManager.ToolMode AnnotEditLine {
				// Nothing here caches the value, so every read of this property performs a fresh
				// JNI static field read.
				get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.StaticFields.GetObjectValue ("ANNOT_EDIT_LINE.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;").Handle, JniHandleOwnership.TransferLocalRef)!; }
			}

			/// <summary>
			/// <para>Rectangular group editing mode </para>
			/// </summary>
			[global::Android.Runtime.Register ("ANNOT_EDIT_RECT_GROUP")]
			public static global::pdftron.PDF.Tools.ToolManager.ToolMode AnnotEditRectGroup {
				// The trailing ! only silences nullable analysis; there is no run-time null check
				// on what GetObject returns.
				get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.StaticFields.GetObjectValue ("ANNOT_EDIT_RECT_GROUP.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;").Handle, JniHandleOwnership.TransferLocalRef)!; }
			}

			/// <summary>
			/// <para>Text markup editing mode </para>
			/// </summary>
			[global::Android.Runtime.Register ("ANNOT_EDIT_TEXT_MARKUP")]
			public static global::pdftron.PDF.Tools.ToolManager.ToolMode AnnotEditTextMarkup {
				// The descriptor part, Lcom/pdftron/pdf/tools/ToolManager$ToolMode;, is the same
				// for every property here because every constant has the enum's own type.
				get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.StaticFields.GetObjectValue ("ANNOT_EDIT_TEXT_MARKUP.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;").Handle, JniHandleOwnership.TransferLocalRef)!; }
			}

			/// <summary>
			/// <para>Area measure annotation creating mode </para>
			/// </summary>
			[global::Android.Runtime.Register ("AREA_MEASURE_CREATE")]
			public static global::pdftron.PDF.Tools.ToolManager.ToolMode AreaMeasureCreate {
				// Values such as this one are the element type of the collection passed to
				// OnDisabledToolModeChanged and carried in DisabledToolModeChangedEventArgs.P0.
				get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.StaticFields.GetObjectValue ("AREA_MEASURE_CREATE.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;").Handle, JniHandleOwnership.TransferLocalRef)!; }
			}

			/// <summary>
			/// <para>Arrow annotation creating mode </para>
			/// </summary>
			[global::Android.Runtime.Register ("ARROW_CREATE")]
			public static global::pdftron.PDF.Tools.ToolManager.ToolMode ArrowCreate {
				// Follows the same lookup as every other property here: field name ARROW_CREATE,
				// enum type descriptor and transfer of the local reference.
				get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.StaticFields.GetObjectValue ("ARROW_CREATE.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;").Handle, JniHandleOwnership.TransferLocalRef)!; }
			}

			/// <summary>
			/// <para>Callout annotation creating mode </para>
			/// </summary>
			[global::Android.Runtime.Register ("CALLOUT_CREATE")]
			public static global::pdftron.PDF.Tools.ToolManager.ToolMode CalloutCreate {
				get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.StaticFields.GetObjectValue ("CALLOUT_CREATE.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;").Handle, JniHandleOwnership.TransferLocalRef)!; }
			}

			/// <summary>
			/// <para>Cloud annotation creating mode </para>
			/// </summary>
			[global::Android.Runtime.Register ("CLOUD_CREATE")]
			public static global::pdftron.PDF.Tools.ToolManager.ToolMode CloudCreate {
				get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.StaticFields.GetObjectValue ("CLOUD_CREATE.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;").Handle, JniHandleOwnership.TransferLocalRef)!; }
			}

			/// <summary>
			/// <para>Digital signature mode </para>
			/// </summary>
			[global::Android.Runtime.Register ("DIGITAL_SIGNATURE")]
			public static global::pdftron.PDF.Tools.ToolManager.ToolMode DigitalSignature {
				// In code that reads a mode often, storing the result in a local avoids repeating
				// this JNI lookup on each access.
				get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.StaticFields.GetObjectValue ("DIGITAL_SIGNATURE.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;").Handle, JniHandleOwnership.TransferLocalRef)!; }
			}

			/// <summary>
			/// <para>File attachment annotation creating mode </para>
			/// </summary>
			[global::Android.Runtime.Register ("FILE_ATTACHMENT_CREATE")]
			public static global::pdftron.PDF.Tools.ToolManager.ToolMode FileAttachmentCreate {
				get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.StaticFields.GetObjectValue ("FILE_ATTACHMENT_CREATE.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;").Handle, JniHandleOwnership.TransferLocalRef)!; }
			}

			/// <summary>
			/// <para>Checkbox form creation mode</para>
			/// </summary>
			[global::Android.Runtime.Register ("FORM_CHECKBOX_CREATE")]
			public static global::pdftron.PDF.Tools.ToolManager.ToolMode FormCheckboxCreate {
				get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.StaticFields.GetObjectValue ("FORM_CHECKBOX_CREATE.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;").Handle, JniHandleOwnership.TransferLocalRef)!; }
			}

			/// <summary>
			/// <para>Combo box form creation mode</para>
			/// </summary>
			[global::Android.Runtime.Register ("FORM_COMBO_BOX_CREATE")]
			public static global::pdftron.PDF.Tools.ToolManager.ToolMode FormComboBoxCreate {
				get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.StaticFields.GetObjectValue ("FORM_COMBO_BOX_CREATE.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;").Handle, JniHandleOwnership.TransferLocalRef)!; }
			}

			/// <summary>
			/// <para>Form filling mode </para>
			/// </summary>
			[global::Android.Runtime.Register ("FORM_FILL")]
			public static global::pdftron.PDF.Tools.ToolManager.ToolMode FormFill {
				// Reads the FORM_FILL constant; the transfer rule is the same, so the returned
				// wrapper is the caller's to use with no extra reference handling.
				get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.StaticFields.GetObjectValue ("FORM_FILL.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;").Handle, JniHandleOwnership.TransferLocalRef)!; }
			}

			/// <summary>
			/// <para>List box form creation mode</para>
			/// </summary>
			[global::Android.Runtime.Register ("FORM_LIST_BOX_CREATE")]
			public static global::pdftron.PDF.Tools.ToolManager.ToolMode FormListBoxCreate {
				get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.StaticFields.GetObjectValue ("FORM_LIST_BOX_CREATE.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;").Handle, JniHandleOwnership.TransferLocalRef)!; }
			}

			/// <summary>
			/// <para>Radio group form creation mode</para>
			/// </summary>
			[global::Android.Runtime.Register ("FORM_RADIO_GROUP_CREATE")]
			public static global::pdftron.PDF.Tools.ToolManager.ToolMode FormRadioGroupCreate {
				get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.StaticFields.GetObjectValue ("FORM_RADIO_GROUP_CREATE.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;").Handle, JniHandleOwnership.TransferLocalRef)!; }
			}

			/// <summary>
			/// <para>Signature form creation mode</para>
			/// </summary>
			[global::Android.Runtime.Register ("FORM_SIGNATURE_CREATE")]
			public static global::pdftron.PDF.Tools.ToolManager.ToolMode FormSignatureCreate {
				get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.StaticFields.GetObjectValue ("FORM_SIGNATURE_CREATE.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;").Handle, JniHandleOwnership.TransferLocalRef)!; }
			}

			/// <summary>
			/// <para>Text field form creation mode</para>
			/// </summary>
			[global::Android.Runtime.Register ("FORM_TEXT_FIELD_CREATE")]
			public static global::pdftron.PDF.Tools.ToolManager.ToolMode FormTextFieldCreate {
				get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.StaticFields.GetObjectValue ("FORM_TEXT_FIELD_CREATE.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;").Handle, JniHandleOwnership.TransferLocalRef)!; }
			}

			/// <summary>
			/// <para>Free highlighter creating mode </para>
			/// </summary>
			[global::Android.Runtime.Register ("FREE_HIGHLIGHTER")]
			public static global::pdftron.PDF.Tools.ToolManager.ToolMode FreeHighlighter {
				// The property name and the string differ only in case and underscores; both the
				// Register attribute above and this string must name FREE_HIGHLIGHTER for the
				// binding to resolve.
				get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.StaticFields.GetObjectValue ("FREE_HIGHLIGHTER.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;").Handle, JniHandleOwnership.TransferLocalRef)!; }
			}

			/// <summary>
			/// <para>Date free text annotation creating mode </para>
			/// </summary>
			[global::Android.Runtime.Register ("FREE_TEXT_DATE_CREATE")]
			public static global::pdftron.PDF.Tools.ToolManager.ToolMode FreeTextDateCreate {
				get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.StaticFields.GetObjectValue ("FREE_TEXT_DATE_CREATE.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;").Handle, JniHandleOwnership.TransferLocalRef)!; }
			}

			/// <summary>
			/// <para>Spacing annotation creating mode </para>
			/// </summary>
			[global::Android.Runtime.Register ("FREE_TEXT_SPACING_CREATE")]
			public static global::pdftron.PDF.Tools.ToolManager.ToolMode FreeTextSpacingCreate {
				get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.StaticFields.GetObjectValue ("FREE_TEXT_SPACING_CREATE.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;").Handle, JniHandleOwnership.TransferLocalRef)!; }
			}

			/// <summary>
			/// <para>Ink annotation creating mode </para>
			/// </summary>
			[global::Android.Runtime.Register ("INK_CREATE")]
			public static global::pdftron.PDF.Tools.ToolManager.ToolMode InkCreate {
				get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.StaticFields.GetObjectValue ("INK_CREATE.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;").Handle, JniHandleOwnership.TransferLocalRef)!; }
			}

			/// <summary>
			/// <para>Ink eraser mode </para>
			/// </summary>
			[global::Android.Runtime.Register ("INK_ERASER")]
			public static global::pdftron.PDF.Tools.ToolManager.ToolMode InkEraser {
				get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.StaticFields.GetObjectValue ("INK_ERASER.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;").Handle, JniHandleOwnership.TransferLocalRef)!; }
			}

			/// <summary>
			/// <para>Line annotation creating mode </para>
			/// </summary>
			[global::Android.Runtime.Register ("LINE_CREATE")]
			public static global::pdftron.PDF.Tools.ToolManager.ToolMode LineCreate {
				get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.StaticFields.GetObjectValue ("LINE_CREATE.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;").Handle, JniHandleOwnership.TransferLocalRef)!; }
			}

			/// <summary>
			/// <para>Link action mode </para>
			/// </summary>
			[global::Android.Runtime.Register ("LINK_ACTION")]
			public static global::pdftron.PDF.Tools.ToolManager.ToolMode LinkAction {
				get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.StaticFields.GetObjectValue ("LINK_ACTION.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;").Handle, JniHandleOwnership.TransferLocalRef)!; }
			}

			/// <summary>
			/// <para>Oval annotation creating mode </para>
			/// </summary>
			[global::Android.Runtime.Register ("OVAL_CREATE")]
			public static global::pdftron.PDF.Tools.ToolManager.ToolMode OvalCreate {
				get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.StaticFields.GetObjectValue ("OVAL_CREATE.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;").Handle, JniHandleOwnership.TransferLocalRef)!; }
			}

			/// <summary>
			/// <para>Pan mode </para>
			/// </summary>
			[global::Android.Runtime.Register ("PAN")]
			public static global::pdftron.PDF.Tools.ToolManager.ToolMode Pan {
				// Reads the PAN constant through the same static field lookup; it is one of the
				// values that may appear in a disabled-modes set.
				get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.StaticFields.GetObjectValue ("PAN.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;").Handle, JniHandleOwnership.TransferLocalRef)!; }
			}

			/// <summary>
			/// <para>Perimeter measure annotation creating mode </para>
			/// </summary>
			[global::Android.Runtime.Register ("PERIMETER_MEASURE_CREATE")]
			public static global::pdftron.PDF.Tools.ToolManager.ToolMode PerimeterMeasureCreate {
				get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.StaticFields.GetObjectValue ("PERIMETER_MEASURE_CREATE.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;").Handle, JniHandleOwnership.TransferLocalRef)!; }
			}

			/// <summary>
			/// <para>Polygon annotation creating mode </para>
			/// </summary>
			[global::Android.Runtime.Register ("POLYGON_CREATE")]
			public static global::pdftron.PDF.Tools.ToolManager.ToolMode PolygonCreate {
				get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.StaticFields.GetObjectValue ("POLYGON_CREATE.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;").Handle, JniHandleOwnership.TransferLocalRef)!; }
			}

			/// <summary>
			/// <para>Polyline annotation creating mode </para>
			/// </summary>
			[global::Android.Runtime.Register ("POLYLINE_CREATE")]
			public static global::pdftron.PDF.Tools.ToolManager.ToolMode PolylineCreate {
				get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.StaticFields.GetObjectValue ("POLYLINE_CREATE.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;").Handle, JniHandleOwnership.TransferLocalRef)!; }
			}

			/// <summary>
			/// <para>Rectangular area measure annotation creating mode </para>
			/// </summary>
			[global::Android.Runtime.Register ("RECT_AREA_MEASURE_CREATE")]
			public static global::pdftron.PDF.Tools.ToolManager.ToolMode RectAreaMeasureCreate {
				get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.StaticFields.GetObjectValue ("RECT_AREA_MEASURE_CREATE.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;").Handle, JniHandleOwnership.TransferLocalRef)!; }
			}

			/// <summary>
			/// <para>Rectangle annotation creating mode </para>
			/// </summary>
			[global::Android.Runtime.Register ("RECT_CREATE")]
			public static global::pdftron.PDF.Tools.ToolManager.ToolMode RectCreate {
				get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.StaticFields.GetObjectValue ("RECT_CREATE.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;").Handle, JniHandleOwnership.TransferLocalRef)!; }
			}

			/// <summary>
			/// <para>Link annotation creating mode </para>
			/// </summary>
			[global::Android.Runtime.Register ("RECT_LINK")]
			public static global::pdftron.PDF.Tools.ToolManager.ToolMode RectLink {
				get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.StaticFields.GetObjectValue ("RECT_LINK.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;").Handle, JniHandleOwnership.TransferLocalRef)!; }
			}

			/// <summary>
			/// <para>Redaction annotation creating mode </para>
			/// </summary>
			[global::Android.Runtime.Register ("RECT_REDACTION")]
			public static global::pdftron.PDF.Tools.ToolManager.ToolMode RectRedaction {
				// If the Java enum drops or renames RECT_REDACTION, this getter throws when called
				// while the other properties keep working, because each field is looked up
				// separately.
				get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.StaticFields.GetObjectValue ("RECT_REDACTION.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;").Handle, JniHandleOwnership.TransferLocalRef)!; }
			}

			/// <summary>
			/// <para>Rich media mode </para>
			/// </summary>
			[global::Android.Runtime.Register ("RICH_MEDIA")]
			public static global::pdftron.PDF.Tools.ToolManager.ToolMode RichMedia {
				get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.StaticFields.GetObjectValue ("RICH_MEDIA.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;").Handle, JniHandleOwnership.TransferLocalRef)!; }
			}

			/// <summary>
			/// <para>Rubber stamper annotation creating mode </para>
			/// </summary>
			[global::Android.Runtime.Register ("RUBBER_STAMPER")]
			public static global::pdftron.PDF.Tools.ToolManager.ToolMode RubberStamper {
				get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.StaticFields.GetObjectValue ("RUBBER_STAMPER.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;").Handle, JniHandleOwnership.TransferLocalRef)!; }
			}

			/// <summary>
			/// <para>Ruler measure annotation creating mode </para>
			/// </summary>
			[global::Android.Runtime.Register ("RULER_CREATE")]
			public static global::pdftron.PDF.Tools.ToolManager.ToolMode RulerCreate {
				get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.StaticFields.GetObjectValue ("RULER_CREATE.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;").Handle, JniHandleOwnership.TransferLocalRef)!; }
			}

			/// <summary>
			/// <para>Signature mode </para>
			/// </summary>
			[global::Android.Runtime.Register ("SIGNATURE")]
			public static global::pdftron.PDF.Tools.ToolManager.ToolMode Signature {
				get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.StaticFields.GetObjectValue ("SIGNATURE.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;").Handle, JniHandleOwnership.TransferLocalRef)!; }
			}

			/// <summary>
			/// <para>SmartPen ink annotation creating mode </para>
			/// </summary>
			[global::Android.Runtime.Register ("SMART_PEN_INK")]
			public static global::pdftron.PDF.Tools.ToolManager.ToolMode SmartPenInk {
				// Reads SMART_PEN_INK; like the others, the lookup uses the enum's static field
				// table reached through _members.
				get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.StaticFields.GetObjectValue ("SMART_PEN_INK.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;").Handle, JniHandleOwnership.TransferLocalRef)!; }
			}

			/// <summary>
			/// <para>SmartPen text mark-up annotation creating mode </para>
			/// </summary>
			[global::Android.Runtime.Register ("SMART_PEN_TEXT_MARKUP")]
			public static global::pdftron.PDF.Tools.ToolManager.ToolMode SmartPenTextMarkup {
				get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.StaticFields.GetObjectValue ("SMART_PEN_TEXT_MARKUP.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;").Handle, JniHandleOwnership.TransferLocalRef)!; }
			}

			/// <summary>
			/// <para>Sound annotation creating mode </para>
			/// </summary>
			[global::Android.Runtime.Register ("SOUND_CREATE")]
			public static global::pdftron.PDF.Tools.ToolManager.ToolMode SoundCreate {
				get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.StaticFields.GetObjectValue ("SOUND_CREATE.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;").Handle, JniHandleOwnership.TransferLocalRef)!; }
			}

			/// <summary>
			/// <para>Stamper annotation creating mode </para>
			/// </summary>
			[global::Android.Runtime.Register ("STAMPER")]
			public static global::pdftron.PDF.Tools.ToolManager.ToolMode Stamper {
				get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.StaticFields.GetObjectValue ("STAMPER.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;").Handle, JniHandleOwnership.TransferLocalRef)!; }
			}

			/// <summary>
			/// <para>Text annotation creating mode </para>
			/// </summary>
			[global::Android.Runtime.Register ("TEXT_ANNOT_CREATE")]
			public static global::pdftron.PDF.Tools.ToolManager.ToolMode TextAnnotCreate {
				get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.StaticFields.GetObjectValue ("TEXT_ANNOT_CREATE.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;").Handle, JniHandleOwnership.TransferLocalRef)!; }
			}

			/// <summary>
			/// <para>Text creating mode </para>
			/// </summary>
			[global::Android.Runtime.Register ("TEXT_CREATE")]
			public static global::pdftron.PDF.Tools.ToolManager.ToolMode TextCreate {
				get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.StaticFields.GetObjectValue ("TEXT_CREATE.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;").Handle, JniHandleOwnership.TransferLocalRef)!; }
			}

			/// <summary>
			/// <para>Text highlight annotation creating mode </para>
			/// </summary>
			[global::Android.Runtime.Register ("TEXT_HIGHLIGHT")]
			public static global::pdftron.PDF.Tools.ToolManager.ToolMode TextHighlight {
				// TEXT_HIGHLIGHT and TEXT_HIGHLIGHTER are two separate Java fields with two
				// separate lookups, so a typo swapping the strings would return the wrong mode
				// without any error.
				get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.StaticFields.GetObjectValue ("TEXT_HIGHLIGHT.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;").Handle, JniHandleOwnership.TransferLocalRef)!; }
			}

			/// <summary>
			/// <para>Text highlighter annotation creating mode </para>
			/// </summary>
			[global::Android.Runtime.Register ("TEXT_HIGHLIGHTER")]
			public static global::pdftron.PDF.Tools.ToolManager.ToolMode TextHighlighter {
				get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.StaticFields.GetObjectValue ("TEXT_HIGHLIGHTER.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;").Handle, JniHandleOwnership.TransferLocalRef)!; }
			}

			/// <summary>
			/// <para>Text link annotation creating mode </para>
			/// </summary>
			[global::Android.Runtime.Register ("TEXT_LINK_CREATE")]
			public static global::pdftron.PDF.Tools.ToolManager.ToolMode TextLinkCreate {
				get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.StaticFields.GetObjectValue ("TEXT_LINK_CREATE.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;").Handle, JniHandleOwnership.TransferLocalRef)!; }
			}

			/// <summary>
			/// <para>Text redaction annotation creating mode </para>
			/// </summary>
			[global::Android.Runtime.Register ("TEXT_REDACTION")]
			public static global::pdftron.PDF.Tools.ToolManager.ToolMode TextRedaction {
				get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.StaticFields.GetObjectValue ("TEXT_REDACTION.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;").Handle, JniHandleOwnership.TransferLocalRef)!; }
			}

			/// <summary>
			/// <para>Text select tool mode </para>
			/// </summary>
			[global::Android.Runtime.Register ("TEXT_SELECT")]
			public static global::pdftron.PDF.Tools.ToolManager.ToolMode TextSelect {
				get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.StaticFields.GetObjectValue ("TEXT_SELECT.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;").Handle, JniHandleOwnership.TransferLocalRef)!; }
			}

			/// <summary>
			/// <para>Text squiggly annotation creating mode </para>
			/// </summary>
			[global::Android.Runtime.Register ("TEXT_SQUIGGLY")]
			public static global::pdftron.PDF.Tools.ToolManager.ToolMode TextSquiggly {
				get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.StaticFields.GetObjectValue ("TEXT_SQUIGGLY.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;").Handle, JniHandleOwnership.TransferLocalRef)!; }
			}

			/// <summary>
			/// <para>Text strikeout annotation creating mode </para>
			/// </summary>
			[global::Android.Runtime.Register ("TEXT_STRIKEOUT")]
			public static global::pdftron.PDF.Tools.ToolManager.ToolMode TextStrikeout {
				// Reads TEXT_STRIKEOUT through the same JNI static field lookup and ownership
				// transfer as every other ToolMode property in this class.
				get { return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.StaticFields.GetObjectValue ("TEXT_STRIKEOUT.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;").Handle, JniHandleOwnership.TransferLocalRef)!; }
			}
		}
	}
}
