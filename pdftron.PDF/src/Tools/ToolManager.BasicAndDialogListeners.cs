/*
 * Bridges the tool manager's Java listener interfaces for annotation selection, dialog
 * interception and edge effects with .NET code, in both directions. Each invoker class wraps an
 * existing Java object. Its constructor checks the object's type and keeps a global reference to
 * the object's concrete class. Each of its methods looks up a JNI method ID on that class once,
 * packs the arguments into JValue slots and calls into Java. The static n_ methods work the other
 * way: they turn the raw handles of a Java call into managed peers and call the managed
 * implementation. The implementor classes are Java-visible objects that relay each callback to
 * EventHandler fields with a fixed sender, and for intercept callbacks the Handled flag of the
 * EventArgs becomes the boolean returned to Java.
 */
using System;
using System.ComponentModel;

using Android.Runtime;
using Java.Interop;
using Java.Lang;

using pdftronprivate.PDF;
using Android.OS;
using Android.App;
using Object = Java.Lang.Object;
using AndroidX.Fragment.App;
using pdftron.PDF.Tools;
using static pdftron.PDF.Tools.ToolManager;

// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']"
namespace pdftron.PDF.Tools
{
    public partial class ToolManager : global::Java.Lang.Object, global::pdftronprivate.PDF.PDFViewCtrl.IActionCompletedListener, global::pdftronprivate.PDF.PDFViewCtrl.IToolManager {

        /// <summary>
        /// Maps this class to the Java nested interface ToolManager$BasicAnnotationListener and
        /// sets DoNotGenerateAcw, so no Java wrapper class is produced for it. It only wraps Java
        /// objects that already implement the interface, so managed code can call them through
        /// IBasicAnnotationListener.
        /// </summary>
        [Register ("com/pdftron/pdf/tools/ToolManager$BasicAnnotationListener", DoNotGenerateAcw=true)]
        internal class IBasicAnnotationListenerInvoker : Java.Lang.Object, IBasicAnnotationListener {

            /// <summary>
            /// Peer member table keyed by the Java interface name. java_class_ref resolves the
            /// interface class from it, and Validate tests incoming handles against that class. It
            /// differs from class_ref, which holds the concrete class of the wrapped instance.
            /// </summary>
            static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/tools/ToolManager$BasicAnnotationListener", typeof (IBasicAnnotationListenerInvoker));

            static IntPtr java_class_ref {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
            public override global::Java.Interop.JniPeerMembers JniPeerMembers {
                get { return _members; }
            }

            [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
            protected override IntPtr ThresholdClass {
                // Returns the concrete class of the wrapped instance rather than the interface
                // class, so the base type resolves members against the object actually received.
                get { return class_ref; }
            }

            [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
            protected override global::System.Type ThresholdType {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Global reference to the runtime class of the wrapped Java object, created in the
            /// constructor and released in Dispose. Every method ID lookup below uses it, so it
            /// must be set before any interface method is called.
            /// </summary>
            IntPtr class_ref;

            // Metadata.xml XPath interface reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/interface[@name='ToolManager.BasicAnnotationListener']"
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Interface types are preserved in Replacement XML.")]
            public static IBasicAnnotationListener GetObject(IntPtr handle, JniHandleOwnership transfer)
            {
                // Resolves a handle to a managed object typed as the interface; transfer tells the
                // runtime whether to take over the incoming reference.
                return global::Java.Lang.Object.GetObject<ToolManager.IBasicAnnotationListener> (handle, transfer);
            }

            /// <summary>
            /// Runs inside the base constructor argument list, so a handle of the wrong type throws
            /// before the base takes ownership of it. A handle whose object implements the
            /// interface passes through unchanged.
            /// </summary>
            static IntPtr Validate (IntPtr handle)
            {
                // Checks against the interface class, so any Java class implementing
                // BasicAnnotationListener is accepted; the message reports the actual class name.
                if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                    throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                                JNIEnv.GetClassNameFromInstance (handle), "com.pdftron.pdf.tools.ToolManager.BasicAnnotationListener"));
                return handle;
            }

            /// <summary>
            /// Releases the class reference this wrapper owns, then lets the base release the
            /// object reference.
            /// </summary>
            protected override void Dispose (bool disposing)
            {
                if (class_ref != IntPtr.Zero)
                    JNIEnv.DeleteGlobalRef (class_ref);
                // Zeroing the field makes a second Dispose skip DeleteGlobalRef instead of
                // deleting the same reference twice.
                class_ref = IntPtr.Zero;
                base.Dispose (disposing);
            }

            public IBasicAnnotationListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
            {
                // GetObjectClass returns a local reference that is only valid during the current
                // JNI call. It is promoted to a global reference so it can be stored in a field,
                // and the local one is deleted right away so it does not hold a local reference
                // slot.
                IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
                class_ref = JNIEnv.NewGlobalRef (local_ref);
                JNIEnv.DeleteLocalRef (local_ref);
            }

            /// <summary>
            /// Caches the delegate that Java calls for onAnnotationSelected. It is static, so one
            /// delegate serves every instance and is created at most once.
            /// </summary>
            static Delegate? cb_onAnnotationSelected_Lcom_pdftron_pdf_Annot_I;
#pragma warning disable 0169
            [global::System.Obsolete]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode",
Justification = "Delegate is not trimmed, but we cannot currently limit this annotation to just Delegates.")]
            static Delegate GetOnAnnotationSelected_Lcom_pdftron_pdf_Annot_IHandler ()
            {
                // Lazy creation: the first request wraps n_OnAnnotationSelected with
                // JNINativeWrapper.CreateDelegate, and later requests return the stored delegate.
                if (cb_onAnnotationSelected_Lcom_pdftron_pdf_Annot_I == null)
                    cb_onAnnotationSelected_Lcom_pdftron_pdf_Annot_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_OnAnnotationSelected_Lcom_pdftron_pdf_Annot_I);
                return cb_onAnnotationSelected_Lcom_pdftron_pdf_Annot_I;
            }

            /// <summary>
            /// Entry point for a call from Java into a managed listener. jnienv and native__this
            /// identify the call and the Java object, native_annot is the annotation handle and
            /// pageNum arrives as a plain JNI int.
            /// </summary>
            [global::System.Obsolete]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode",
Justification = "Delegate is not trimmed, but we cannot currently limit this annotation to just Delegates.")]
            static void n_OnAnnotationSelected_Lcom_pdftron_pdf_Annot_I (IntPtr jnienv, IntPtr native__this, IntPtr native_annot, int pageNum)
            {
                // DoNotTransfer leaves the Java-side references with the caller, so the peers
                // obtained here do not delete them.
                global::pdftron.PDF.Tools.ToolManager.IBasicAnnotationListener? __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IBasicAnnotationListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                // A Java null annotation arrives as a zero handle and becomes a null annot. The !
                // on the next line only silences the nullable warning and does not stop null from
                // being passed on.
                global::pdftronprivate.PDF.Annot? annot = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annot> (native_annot, JniHandleOwnership.DoNotTransfer);
                __this.OnAnnotationSelected (annot!, pageNum);
            }
#pragma warning restore 0169

            /// <summary>
            /// Method ID for onAnnotationSelected on this instance's class. Zero means it has not
            /// been looked up yet; it is filled on the first call.
            /// </summary>
            IntPtr id_onAnnotationSelected_Lcom_pdftron_pdf_Annot_I;
			
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode",
    Justification = "Interface types are preserved in Replacement XML.")]
            public unsafe void OnAnnotationSelected (global::pdftronprivate.PDF.Annot? annot, int pageNum)
            {
                // The lookup uses the JNI signature: an Annot object and an int, returning void.
                // It is done once per invoker instance.
                if (id_onAnnotationSelected_Lcom_pdftron_pdf_Annot_I == IntPtr.Zero)
                    id_onAnnotationSelected_Lcom_pdftron_pdf_Annot_I = JNIEnv.GetMethodID (class_ref, "onAnnotationSelected", "(Lcom/pdftron/pdf/Annot;I)V");
                // Two stack-allocated argument slots, one for each parameter in signature order.
                // They are freed when the method returns.
                JValue* __args = stackalloc JValue [2];
                // A null annot is sent as a zero handle, which Java receives as null. A non-null
                // annot is cast to Java.Lang.Object to reach its Handle.
                __args [0] = new JValue (annot == null ? IntPtr.Zero : ((global::Java.Lang.Object)annot).Handle);
                __args [1] = new JValue (pageNum);
                JNIEnv.CallVoidMethod  (Handle, id_onAnnotationSelected_Lcom_pdftron_pdf_Annot_I, __args);
            }

            /// <summary>
            /// Cached static delegate for onAnnotationUnselected, which takes no arguments beyond
            /// the JNI environment and the target object.
            /// </summary>
            static Delegate? cb_onAnnotationUnselected;
#pragma warning disable 0169
            [global::System.Obsolete]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode",
Justification = "Delegate is not trimmed, but we cannot currently limit this annotation to just Delegates.")]
            static Delegate GetOnAnnotationUnselectedHandler ()
            {
                // Same lazy pattern as above, built on the two-pointer, void-return delegate type.
                if (cb_onAnnotationUnselected == null)
                    cb_onAnnotationUnselected = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnAnnotationUnselected);
                return cb_onAnnotationUnselected;
            }

            [global::System.Obsolete]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode",
Justification = "Delegate is not trimmed, but we cannot currently limit this annotation to just Delegates.")]
            static void n_OnAnnotationUnselected  (IntPtr jnienv, IntPtr native__this)
            {
                // Resolves the managed listener behind the Java object without taking ownership of
                // its reference, then forwards the call with no arguments.
                global::pdftron.PDF.Tools.ToolManager.IBasicAnnotationListener? __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IBasicAnnotationListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                __this.OnAnnotationUnselected ();
            }
#pragma warning restore 0169

            /// <summary>
            /// Per-instance method ID for onAnnotationUnselected; zero until the first call.
            /// </summary>
            IntPtr id_onAnnotationUnselected;
			
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode",
    Justification = "Interface types are preserved in Replacement XML.")]
            public unsafe void OnAnnotationUnselected ()
            {
                // Signature ()V: no parameters and a void result, so no JValue array is needed for
                // the call.
                if (id_onAnnotationUnselected == IntPtr.Zero)
                    id_onAnnotationUnselected = JNIEnv.GetMethodID (class_ref, "onAnnotationUnselected", "()V");
            JNIEnv.CallVoidMethod  (Handle, id_onAnnotationUnselected);
            }

            /// <summary>
            /// Cached static delegate for onInterceptAnnotationHandling. Its delegate type carries
            /// three object handles and a boolean result.
            /// </summary>
            static Delegate? cb_onInterceptAnnotationHandling_Lcom_pdftron_pdf_Annot_Landroid_os_Bundle_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_;
#pragma warning disable 0169
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode",
Justification = "Delegate is not trimmed, but we cannot currently limit this annotation to just Delegates.")]
            static Delegate GetOnInterceptAnnotationHandling_Lcom_pdftron_pdf_Annot_Landroid_os_Bundle_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_Handler ()
            {
                if (cb_onInterceptAnnotationHandling_Lcom_pdftron_pdf_Annot_Landroid_os_Bundle_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ == null)
                    cb_onInterceptAnnotationHandling_Lcom_pdftron_pdf_Annot_Landroid_os_Bundle_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_Z) n_OnInterceptAnnotationHandling_Lcom_pdftron_pdf_Annot_Landroid_os_Bundle_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_);
                return cb_onInterceptAnnotationHandling_Lcom_pdftron_pdf_Annot_Landroid_os_Bundle_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_;
            }

            /// <summary>
            /// Converts the annotation, bundle and tool mode handles to managed peers, each of
            /// which may be null, and passes the listener's answer back to Java as the JNI boolean.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode",
Justification = "Delegate is not trimmed, but we cannot currently limit this annotation to just Delegates.")]
            static bool n_OnInterceptAnnotationHandling_Lcom_pdftron_pdf_Annot_Landroid_os_Bundle_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_annot, IntPtr native_extra, IntPtr native_toolMode)
            {
                global::pdftron.PDF.Tools.ToolManager.IBasicAnnotationListener? __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IBasicAnnotationListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                global::pdftronprivate.PDF.Annot? annot = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annot> (native_annot, JniHandleOwnership.DoNotTransfer);
                global::Android.OS.Bundle? extra = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_extra, JniHandleOwnership.DoNotTransfer);
                global::pdftron.PDF.Tools.ToolManager.ToolMode? toolMode = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (native_toolMode, JniHandleOwnership.DoNotTransfer);
                // Each argument is handed over even when null, because ! only affects compile-time
                // checks. The listener must therefore cope with any of the three being null.
                bool __ret = __this.OnInterceptAnnotationHandling (annot!, extra!, toolMode!);
                return __ret;
            }
#pragma warning restore 0169

            /// <summary>
            /// Per-instance method ID for onInterceptAnnotationHandling, resolved on the first
            /// call.
            /// </summary>
            IntPtr id_onInterceptAnnotationHandling_Lcom_pdftron_pdf_Annot_Landroid_os_Bundle_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_;
			
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode",
    Justification = "Interface types are preserved in Replacement XML.")]
            public unsafe bool OnInterceptAnnotationHandling (global::pdftronprivate.PDF.Annot? annot, global::Android.OS.Bundle? extra, global::pdftron.PDF.Tools.ToolManager.ToolMode? toolMode)
            {
                // The signature names the nested Java class with $ (ToolManager$ToolMode) and ends
                // in Z, so the call must be made with CallBooleanMethod.
                if (id_onInterceptAnnotationHandling_Lcom_pdftron_pdf_Annot_Landroid_os_Bundle_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ == IntPtr.Zero)
                    id_onInterceptAnnotationHandling_Lcom_pdftron_pdf_Annot_Landroid_os_Bundle_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ = JNIEnv.GetMethodID (class_ref, "onInterceptAnnotationHandling", "(Lcom/pdftron/pdf/Annot;Landroid/os/Bundle;Lcom/pdftron/pdf/tools/ToolManager$ToolMode;)Z");
                // Three slots in the order annotation, bundle, tool mode; each null argument is
                // sent as a zero handle.
                JValue* __args = stackalloc JValue [3];
                __args [0] = new JValue (annot == null ? IntPtr.Zero : ((global::Java.Lang.Object)annot).Handle);
                __args [1] = new JValue (extra == null ? IntPtr.Zero : ((global::Java.Lang.Object)extra).Handle);
                __args [2] = new JValue (toolMode == null ? IntPtr.Zero : ((global::Java.Lang.Object)toolMode).Handle);
                // Returns the Java method's boolean unchanged.
                return JNIEnv.CallBooleanMethod  (Handle, id_onInterceptAnnotationHandling_Lcom_pdftron_pdf_Annot_Landroid_os_Bundle_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_, __args);
            }

            /// <summary>
            /// Cached static delegate for the AlertDialog overload of onInterceptDialog.
            /// </summary>
            static Delegate? cb_onInterceptDialog_Landroid_app_AlertDialog_;
#pragma warning disable 0169
            [global::System.Obsolete]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode",
Justification = "Delegate is not trimmed, but we cannot currently limit this annotation to just Delegates.")]
            static Delegate GetOnInterceptDialog_Landroid_app_AlertDialog_Handler ()
            {
                if (cb_onInterceptDialog_Landroid_app_AlertDialog_ == null)
                    cb_onInterceptDialog_Landroid_app_AlertDialog_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_OnInterceptDialog_Landroid_app_AlertDialog_);
                return cb_onInterceptDialog_Landroid_app_AlertDialog_;
            }

            /// <summary>
            /// Wraps the incoming dialog handle as an Android.App.AlertDialog peer and returns the
            /// listener's boolean to Java.
            /// </summary>
            [global::System.Obsolete]
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode",
Justification = "Delegate is not trimmed, but we cannot currently limit this annotation to just Delegates.")]
            static bool n_OnInterceptDialog_Landroid_app_AlertDialog_ (IntPtr jnienv, IntPtr native__this, IntPtr native_dialog)
            {
                global::pdftron.PDF.Tools.ToolManager.IBasicAnnotationListener? __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IBasicAnnotationListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                global::Android.App.AlertDialog? dialog = global::Java.Lang.Object.GetObject<global::Android.App.AlertDialog> (native_dialog, JniHandleOwnership.DoNotTransfer);
                bool __ret = __this.OnInterceptDialog (dialog!);
                return __ret;
            }
#pragma warning restore 0169

            /// <summary>
            /// Per-instance method ID for onInterceptDialog with an AlertDialog parameter. It is
            /// separate from the DialogFragment overload in the dialog listener.
            /// </summary>
            IntPtr id_onInterceptDialog_Landroid_app_AlertDialog_;
			
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode",
    Justification = "Interface types are preserved in Replacement XML.")]
            public unsafe bool OnInterceptDialog (global::Android.App.AlertDialog? dialog)
            {
                // The signature (Landroid/app/AlertDialog;)Z picks the AlertDialog overload, so
                // the same method name cannot resolve to the wrong method.
                if (id_onInterceptDialog_Landroid_app_AlertDialog_ == IntPtr.Zero)
                    id_onInterceptDialog_Landroid_app_AlertDialog_ = JNIEnv.GetMethodID (class_ref, "onInterceptDialog", "(Landroid/app/AlertDialog;)Z");
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (dialog == null ? IntPtr.Zero : ((global::Java.Lang.Object)dialog).Handle);
                return JNIEnv.CallBooleanMethod  (Handle, id_onInterceptDialog_Landroid_app_AlertDialog_, __args);
            }

        }

		// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/class[@name='ToolManager.AnnotationSelectedEventArgs']"
		public class AnnotationSelectedEventArgs : EventArgs {
			/// <summary>
			/// Carries the arguments of a selection callback. Both values are fixed by the
			/// constructor and exposed read-only, so a handler cannot change them.
			/// </summary>
			Annot? annot;
			public Annot? Annot {
				get { return annot; }
			}

			/// <summary>
			/// Page number exactly as received from the callback; it is stored without any range
			/// check.
			/// </summary>
			int pageNum;

			public int PageNum {
				get { return pageNum; }
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/class[@name='ToolManager.AnnotationSelectedEventArgs']/constructor[@name='ToolManager.AnnotationSelectedEventArgs' and count(parameter)=2 and parameter[1][@type='com.pdftron.pdf.Annot'] and parameter[2][@type='int']]"
			public AnnotationSelectedEventArgs (Annot? annot, int pageNum)
				: base ()
			{
				this.annot = annot;
				this.pageNum = pageNum;
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/class[@name='ToolManager.InterceptAnnotationHandlingEventArgs']"
		public class InterceptAnnotationHandlingEventArgs : EventArgs {
			/// <summary>
			/// The only settable member of this class. A handler writes it to report whether it
			/// consumed the event, and the implementor returns the final value to Java.
			/// </summary>
			bool handled;
			public bool Handled {
				get { return handled; }
				set { handled = value; }
			}

			/// <summary>
			/// Annotation, bundle and tool mode are stored as received, each possibly null, and
			/// cannot be replaced after construction.
			/// </summary>
			Annot? annot;
			public Annot? Annot {
				get { return annot; }
			}

			Bundle? extra;
			public Bundle? Extra {
				get { return extra; }
			}

			ToolMode? toolMode;
			public ToolMode? ToolMode {
				get { return toolMode; }
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/class[@name='ToolManager.InterceptAnnotationHandlingEventArgs']/constructor[@name='ToolManager.InterceptAnnotationHandlingEventArgs' and count(parameter)=4 and parameter[1][@type='boolean'] and parameter[2][@type='com.pdftron.pdf.Annot'] and parameter[3][@type='android.os.Bundle'] and parameter[4][@type='com.pdftron.pdf.tools.ToolManager.ToolMode']]"
			public InterceptAnnotationHandlingEventArgs (bool handled, Annot? annot, Bundle? extra, ToolMode? toolMode)
				: base ()
			{
				this.handled = handled;
				this.annot = annot;
				this.extra = extra;
				this.toolMode = toolMode;
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/class[@name='ToolManager.InterceptDialogEventArgs']"
		public class InterceptDialogEventArgs : EventArgs {
			/// <summary>
			/// Handled is writable so the handler can answer the dialog interception; the
			/// implementor reads it back once all subscribers have run.
			/// </summary>
			bool handled;
			public bool Handled {
				get { return handled; }
				set { handled = value; }
			}

			/// <summary>
			/// The intercepted dialog exactly as passed to the callback; it may be null.
			/// </summary>
			AlertDialog? dialog;
			public AlertDialog? Dialog {
				get { return dialog; }
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/class[@name='ToolManager.InterceptDialogEventArgs']/constructor[@name='ToolManager.InterceptDialogEventArgs' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='android.app.AlertDialog']]"
			public InterceptDialogEventArgs (bool handled, AlertDialog? dialog)
				: base ()
			{
				this.handled = handled;
				this.dialog = dialog;
			}
		}

		/// <summary>
		/// Maps this class to the Java class
		/// mono/com/pdftron/pdf/tools/ToolManager_BasicAnnotationListenerImplementor. Creating an
		/// instance therefore also creates a Java object that Java code can register as a listener.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/pdftron/pdf/tools/ToolManager_BasicAnnotationListenerImplementor")]
		sealed class IBasicAnnotationListenerImplementor : Java.Lang.Object, IBasicAnnotationListener {
			/// <summary>
			/// Object passed as sender to every handler call, fixed at construction.
			/// </summary>
			object sender;

			/// <summary>
			/// The Java object is allocated through StartCreateInstance with the no-argument
			/// constructor signature, and the resulting local reference is handed to the base with
			/// TransferLocalRef.
			/// </summary>
			public IBasicAnnotationListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/pdftron/pdf/tools/ToolManager_BasicAnnotationListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				// Runs the Java no-argument constructor on the allocated handle. The sender is
				// stored only after this call.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

			/// <summary>
			/// Handler for selection events; null means no subscriber, and the callback then does
			/// nothing.
			/// </summary>
			public global::System.EventHandler<global::pdftron.PDF.Tools.ToolManager.AnnotationSelectedEventArgs>? OnAnnotationSelectedHandler;
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification="Interface types are preserved in Replacement XML.")]
			public void OnAnnotationSelected (global::pdftronprivate.PDF.Annot? annot, int pageNum)
			{
				// Copying the field to a local first means a handler removed between the null
				// check and the call cannot cause a NullReferenceException.
				var __h = OnAnnotationSelectedHandler;
				if (__h != null)
					__h (sender, new global::pdftron.PDF.Tools.ToolManager.AnnotationSelectedEventArgs (annot, pageNum));
			}

			/// <summary>
			/// Handler for unselection. It receives a plain EventArgs because the callback has no
			/// data.
			/// </summary>
			public global::System.EventHandler? OnAnnotationUnselectedHandler;
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification="Interface types are preserved in Replacement XML.")]
			public void OnAnnotationUnselected ()
			{
				var __h = OnAnnotationUnselectedHandler;
				if (__h != null)
					__h (sender, new global::System.EventArgs ());
			}

			/// <summary>
			/// Handler for annotation interception. Its Handled result decides the boolean sent
			/// back to Java.
			/// </summary>
			public global::System.EventHandler<global::pdftron.PDF.Tools.ToolManager.InterceptAnnotationHandlingEventArgs>? OnInterceptAnnotationHandlingHandler;
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification="Interface types are preserved in Replacement XML.")]
			public bool OnInterceptAnnotationHandling (global::pdftronprivate.PDF.Annot? annot, global::Android.OS.Bundle? extra, global::pdftron.PDF.Tools.ToolManager.ToolMode? toolMode)
			{
				var __h = OnInterceptAnnotationHandlingHandler;
				// With no subscriber the callback reports false, meaning it did not intercept.
				if (__h == null)
					return false;
				// Handled starts as true. Example: a handler that never touches it makes the
				// method return true, one that sets Handled = false makes it return false, and
				// with no handler the result is false from the check above.
				var __e = new global::pdftron.PDF.Tools.ToolManager.InterceptAnnotationHandlingEventArgs (true, annot, extra, toolMode);
				__h (sender, __e);
				// With several subscribers they share the same args object, so the value written
				// by the last one that sets Handled wins.
				return __e.Handled;
			}

			/// <summary>
			/// Handler for AlertDialog interception, following the same default-true rule as
			/// annotation interception.
			/// </summary>
			public global::System.EventHandler<global::pdftron.PDF.Tools.ToolManager.InterceptDialogEventArgs>? OnInterceptDialogHandler;
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification="Interface types are preserved in Replacement XML.")]
			public bool OnInterceptDialog (global::Android.App.AlertDialog? dialog)
			{
				var __h = OnInterceptDialogHandler;
				if (__h == null)
					return false;
				// Like the annotation case: with a subscriber, Java receives true unless a handler
				// clears Handled.
				var __e = new global::pdftron.PDF.Tools.ToolManager.InterceptDialogEventArgs (true, dialog);
				__h (sender, __e);
				return __e.Handled;
			}

			/// <summary>
			/// Tells whether this implementor has no subscribers left. It returns true only when
			/// all four handler fields are null; with any single handler attached it returns false.
			/// </summary>
			internal static bool __IsEmpty (IBasicAnnotationListenerImplementor value)
			{
				return value.OnAnnotationSelectedHandler == null && value.OnAnnotationUnselectedHandler == null && value.OnInterceptAnnotationHandlingHandler == null && value.OnInterceptDialogHandler == null;
			}
		}

        /// <summary>
        /// Maps this class to the Java interface ToolManager$DialogListener and wraps existing Java
        /// implementations of it. Its structure and rules match the annotation listener invoker
        /// above.
        /// </summary>
        [Register ("com/pdftron/pdf/tools/ToolManager$DialogListener", DoNotGenerateAcw=true)]
        internal class IDialogListenerInvoker : Java.Lang.Object, IDialogListener {

            /// <summary>
            /// Peer member table for the DialogListener interface. Validate tests incoming handles
            /// against the class resolved from it.
            /// </summary>
            static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/tools/ToolManager$DialogListener", typeof (IDialogListenerInvoker));

            static IntPtr java_class_ref {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
            public override global::Java.Interop.JniPeerMembers JniPeerMembers {
                get { return _members; }
            }

            [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
            protected override IntPtr ThresholdClass {
                get { return class_ref; }
            }

            [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
            protected override global::System.Type ThresholdType {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Global reference to the wrapped object's concrete class. It is owned by this invoker
            /// and deleted in Dispose.
            /// </summary>
            IntPtr class_ref;

            // Metadata.xml XPath interface reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/interface[@name='ToolManager.DialogListener']"
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Interface types are preserved in Replacement XML.")]
            public static IDialogListener GetObject(IntPtr handle, JniHandleOwnership transfer)
            {
                return global::Java.Lang.Object.GetObject<ToolManager.IDialogListener> (handle, transfer);
            }

            /// <summary>
            /// Rejects any handle whose object does not implement DialogListener, before the base
            /// constructor runs.
            /// </summary>
            static IntPtr Validate (IntPtr handle)
            {
                if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                    throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                                JNIEnv.GetClassNameFromInstance (handle), "com.pdftron.pdf.tools.ToolManager.DialogListener"));
                return handle;
            }

            /// <summary>
            /// Deletes the class reference once and zeroes it, then disposes the base peer.
            /// </summary>
            protected override void Dispose (bool disposing)
            {
                if (class_ref != IntPtr.Zero)
                    JNIEnv.DeleteGlobalRef (class_ref);
                class_ref = IntPtr.Zero;
                base.Dispose (disposing);
            }

            /// <summary>
            /// Validate runs first through the base argument, and the class reference is then taken
            /// from the accepted object.
            /// </summary>
            public IDialogListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
            {
                IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
                class_ref = JNIEnv.NewGlobalRef (local_ref);
                JNIEnv.DeleteLocalRef (local_ref);
            }

			/// <summary>
			/// Cached static delegate for onInterceptDialog with a DialogFragment parameter.
			/// </summary>
			static Delegate? cb_onInterceptDialog_Landroidx_fragment_app_DialogFragment_;
#pragma warning disable 0169
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode",
Justification = "Delegate is not trimmed, but we cannot currently limit this annotation to just Delegates.")]
            static Delegate GetOnInterceptDialog_Landroidx_fragment_app_DialogFragment_Handler ()
            {
                if (cb_onInterceptDialog_Landroidx_fragment_app_DialogFragment_ == null)
                    cb_onInterceptDialog_Landroidx_fragment_app_DialogFragment_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_OnInterceptDialog_Landroidx_fragment_app_DialogFragment_);
                return cb_onInterceptDialog_Landroidx_fragment_app_DialogFragment_;
            }

            /// <summary>
            /// Java-to-managed entry point: p0 is the DialogFragment handle, which may be zero, and
            /// the listener's answer becomes the JNI boolean result.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode",
Justification = "Delegate is not trimmed, but we cannot currently limit this annotation to just Delegates.")]
            static bool n_OnInterceptDialog_Landroidx_fragment_app_DialogFragment_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                global::pdftron.PDF.Tools.ToolManager.IDialogListener? __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IDialogListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                global::AndroidX.Fragment.App.DialogFragment? p0 = global::Java.Lang.Object.GetObject<global::AndroidX.Fragment.App.DialogFragment> (native_p0, JniHandleOwnership.DoNotTransfer);
                bool __ret = __this.OnInterceptDialog (p0!);
                return __ret;
            }
#pragma warning restore 0169

            /// <summary>
            /// Per-instance method ID for onInterceptDialog(DialogFragment), zero until first use.
            /// </summary>
            IntPtr id_onInterceptDialog_Landroidx_fragment_app_DialogFragment_;
			
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode",
    Justification = "Interface types are preserved in Replacement XML.")]
            public unsafe bool OnInterceptDialog (global::AndroidX.Fragment.App.DialogFragment? p0)
            {
                // The signature names the AndroidX DialogFragment class, so this resolves to the
                // DialogFragment overload only.
                if (id_onInterceptDialog_Landroidx_fragment_app_DialogFragment_ == IntPtr.Zero)
                    id_onInterceptDialog_Landroidx_fragment_app_DialogFragment_ = JNIEnv.GetMethodID (class_ref, "onInterceptDialog", "(Landroidx/fragment/app/DialogFragment;)Z");
                // One slot; a null fragment becomes a zero handle, which Java sees as null.
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                return JNIEnv.CallBooleanMethod  (Handle, id_onInterceptDialog_Landroidx_fragment_app_DialogFragment_, __args);
            }

        }

		// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/class[@name='ToolManager.DialogEventArgs']"
		public class DialogEventArgs : EventArgs {
			/// <summary>
			/// Handled is the return channel to Java for the dialog listener; the handler may set
			/// it.
			/// </summary>
			bool handled;
			public bool Handled {
				get { return handled; }
				set { handled = value; }
			}

			/// <summary>
			/// The DialogFragment passed to the callback, fixed at construction; it may be null.
			/// </summary>
			global::AndroidX.Fragment.App.DialogFragment? p0;
			public global::AndroidX.Fragment.App.DialogFragment? P0 {
				get { return p0; }
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.pdftron.pdf.tools']/class[@name='ToolManager']/class[@name='ToolManager.DialogEventArgs']/constructor[@name='ToolManager.DialogEventArgs' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='androidx.fragment.app.DialogFragment']]"
			public DialogEventArgs (bool handled, global::AndroidX.Fragment.App.DialogFragment? p0)
				: base ()
			{
				this.handled = handled;
				this.p0 = p0;
			}
		}

		/// <summary>
		/// Maps this class to the Java class
		/// mono/com/pdftron/pdf/tools/ToolManager_DialogListenerImplementor, so Java sees each
		/// instance as a DialogListener.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/pdftron/pdf/tools/ToolManager_DialogListenerImplementor")]
		sealed class IDialogListenerImplementor : Java.Lang.Object, IDialogListener {
			/// <summary>
			/// Sender passed to Handler on each callback.
			/// </summary>
			object sender;

			/// <summary>
			/// Allocates the Java peer with the no-argument constructor and hands its local
			/// reference to the base; the Java constructor then runs in FinishCreateInstance.
			/// </summary>
			public IDialogListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/pdftron/pdf/tools/ToolManager_DialogListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

			/// <summary>
			/// The single subscriber slot for this listener, because DialogListener has one
			/// callback.
			/// </summary>
			public global::System.EventHandler<global::pdftron.PDF.Tools.ToolManager.DialogEventArgs>? Handler;
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification="Interface types are preserved in Replacement XML.")]
			public bool OnInterceptDialog (global::AndroidX.Fragment.App.DialogFragment? p0)
			{
				// The local copy keeps the null check and the call on the same delegate.
				var __h = Handler;
				if (__h == null)
					return false;
				// Handled defaults to true, so a subscribed handler that does nothing reports the
				// dialog as intercepted. Without a handler the result is false.
				var __e = new global::pdftron.PDF.Tools.ToolManager.DialogEventArgs (true, p0);
				__h (sender, __e);
				return __e.Handled;
			}

			/// <summary>
			/// True when no handler is attached, which is the only state in which this implementor
			/// has nothing to relay.
			/// </summary>
			internal static bool __IsEmpty (IDialogListenerImplementor value)
			{
				return value.Handler == null;
			}
		}

		[global::Android.Runtime.Register ("com/pdftron/pdf/tools/ToolManager$EdgeEffectListener", DoNotGenerateAcw=true)]
		internal partial class IEdgeEffectListenerInvoker : global::Java.Lang.Object, global::pdftron.PDF.Tools.ToolManager.IEdgeEffectListener {

			/// <summary>
			/// Interface class looked up from _members; Validate checks incoming handles against
			/// it.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				// Exposes the shared peer member table used by the runtime for this type.
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				// Concrete class of the wrapped instance, so member resolution follows the actual
				// object.
				get { return class_ref; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Global reference to the wrapped object's class, created in the constructor and
			/// cleared in Dispose.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Returns the managed peer for a handle as the edge effect interface, or null when
			/// nothing resolves.
			/// </summary>
			public static global::pdftron.PDF.Tools.ToolManager.IEdgeEffectListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IEdgeEffectListener> (handle, transfer);
			}

			/// <summary>
			/// Throws InvalidCastException when the object does not implement
			/// ToolManager$EdgeEffectListener; otherwise it returns the handle unchanged.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.pdftron.pdf.tools.ToolManager.EdgeEffectListener"));
				return handle;
			}

			/// <summary>
			/// Releases the class reference only when one is held, then zeroes it so a repeated
			/// Dispose skips the delete.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// After validation, the object's class is obtained as a local reference, promoted to a
			/// global one and the local reference deleted.
			/// </summary>
			public IEdgeEffectListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Cached static delegate for onPreDrawEdgeEffects, built on the delegate type with one
			/// object, two ints and a boolean result.
			/// </summary>
			static Delegate? cb_onPreDrawEdgeEffects_Landroid_graphics_Canvas_II;
#pragma warning disable 0169
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification="Delegate is not trimmed, but we cannot currently limit this annotation to just Delegates.")]
			static Delegate GetOnPreDrawEdgeEffects_Landroid_graphics_Canvas_IIHandler ()
			{
				if (cb_onPreDrawEdgeEffects_Landroid_graphics_Canvas_II == null)
					cb_onPreDrawEdgeEffects_Landroid_graphics_Canvas_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_Z) n_OnPreDrawEdgeEffects_Landroid_graphics_Canvas_II);
				return cb_onPreDrawEdgeEffects_Landroid_graphics_Canvas_II;
			}

			/// <summary>
			/// Receives a Canvas handle and two ints from Java, wraps the canvas without taking
			/// ownership and returns the listener's boolean.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification="Delegate is not trimmed, but we cannot currently limit this annotation to just Delegates.")]
			static bool n_OnPreDrawEdgeEffects_Landroid_graphics_Canvas_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
			{
				global::pdftron.PDF.Tools.ToolManager.IEdgeEffectListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IEdgeEffectListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Android.Graphics.Canvas? p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Canvas> (native_p0, JniHandleOwnership.DoNotTransfer);
				// The canvas may be null here; ! only silences the warning.
				bool __ret = __this.OnPreDrawEdgeEffects (p0!, p1, p2);
				return __ret;
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance method ID for onPreDrawEdgeEffects, looked up on first call.
			/// </summary>
			IntPtr id_onPreDrawEdgeEffects_Landroid_graphics_Canvas_II;
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification="Interface types are preserved in Replacement XML.")]
			public unsafe bool OnPreDrawEdgeEffects (global::Android.Graphics.Canvas? p0, int p1, int p2)
			{
				// Signature (Landroid/graphics/Canvas;II)Z: a Canvas, two ints and a boolean
				// result.
				if (id_onPreDrawEdgeEffects_Landroid_graphics_Canvas_II == IntPtr.Zero)
					id_onPreDrawEdgeEffects_Landroid_graphics_Canvas_II = JNIEnv.GetMethodID (class_ref, "onPreDrawEdgeEffects", "(Landroid/graphics/Canvas;II)Z");
				// Three slots in order: the canvas handle (zero for null), then the two int
				// values.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				return JNIEnv.CallBooleanMethod  (Handle, id_onPreDrawEdgeEffects_Landroid_graphics_Canvas_II, __args);
			}

			/// <summary>
			/// Cached static delegate for onPrePullEdgeEffects. It takes an int and a float and has
			/// no result.
			/// </summary>
			static Delegate? cb_onPrePullEdgeEffects_IF;
#pragma warning disable 0169
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification="Delegate is not trimmed, but we cannot currently limit this annotation to just Delegates.")]
			static Delegate GetOnPrePullEdgeEffects_IFHandler ()
			{
				// Created on first request from n_OnPrePullEdgeEffects_IF, then reused for later
				// requests.
				if (cb_onPrePullEdgeEffects_IF == null)
					cb_onPrePullEdgeEffects_IF = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIF_V) n_OnPrePullEdgeEffects_IF);
				return cb_onPrePullEdgeEffects_IF;
			}

			/// <summary>
			/// Forwards the int and float arguments from Java to the managed listener; there are no
			/// object handles to convert.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification="Delegate is not trimmed, but we cannot currently limit this annotation to just Delegates.")]
			static void n_OnPrePullEdgeEffects_IF (IntPtr jnienv, IntPtr native__this, int p0, float p1)
			{
				global::pdftron.PDF.Tools.ToolManager.IEdgeEffectListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IEdgeEffectListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.OnPrePullEdgeEffects (p0, p1);
			}
#pragma warning restore 0169

			IntPtr id_onPrePullEdgeEffects_IF;
			static Delegate? cb_onPreReleaseEdgeEffects;

			IntPtr id_onPreReleaseEdgeEffects;
		}
	}
}
