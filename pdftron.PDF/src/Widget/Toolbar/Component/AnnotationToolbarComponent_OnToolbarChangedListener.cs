/*
 * Carries the Java toolbar-changed callback, whose one argument is a string, between Java and
 * managed code in both directions. The invoker wraps a Java implementation that has no managed
 * peer. It checks the object's type, holds a global reference to its concrete class, and calls
 * onToolbarChanged through a method id it caches, turning the managed string into a Java string
 * for the call. When Java calls a managed implementation, the static handler delegate finds the
 * managed receiver and converts the Java string before forwarding it. The implementor is a managed
 * listener backed by its own Java class, and it raises each callback as an event whose
 * ToolbarChangedEventArgs carry the string and the stored sender.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Widget.Toolbar.Component {
    public partial class AnnotationToolbarComponent {

        // Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent.OnToolbarChangedListener']"
        [Register ("com/pdftron/pdf/widget/toolbar/component/AnnotationToolbarComponent$OnToolbarChangedListener", "", "pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent/IOnToolbarChangedListenerInvoker")]
        public partial interface IOnToolbarChangedListener : IJavaObject, IJavaPeerable {

            // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.widget.toolbar.component']/class[@name='AnnotationToolbarComponent.OnToolbarChangedListener']/method[@name='onToolbarChanged' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
            [Register ("onToolbarChanged", "(Ljava/lang/String;)V", "GetOnToolbarChanged_Ljava_lang_String_Handler:pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent/IOnToolbarChangedListenerInvoker, PDFViewCtrlTools")]
            void OnToolbarChanged (string? p0);

        }

        /// <summary>
        /// Wraps a Java object that implements OnToolbarChangedListener but has no managed peer.
        /// </summary>
        [global::Android.Runtime.Register ("com/pdftron/pdf/widget/toolbar/component/AnnotationToolbarComponent$OnToolbarChangedListener", DoNotGenerateAcw=true)]
        internal class IOnToolbarChangedListenerInvoker : global::Java.Lang.Object, IOnToolbarChangedListener {

            /// <summary>
            /// Handle of the interface class, read only by Validate to test incoming objects. It
            /// comes from _members, so it relies on the static initialiser having run.
            /// </summary>
            static IntPtr java_class_ref => _members.JniPeerType.PeerReference.Handle;

            [global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
            public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

            /// <summary>
            /// Global reference to the wrapped object's concrete class, against which method ids
            /// are resolved. This invoker owns it, and it is zero once Dispose has run.
            /// </summary>
            IntPtr class_ref;

            [global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
            protected override IntPtr ThresholdClass {
                // Gives the runtime the concrete class held in class_ref.
                get { return class_ref; }
            }

            [global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
            protected override global::System.Type ThresholdType {
                // The managed peer type recorded in _members.
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Hands off to Java.Lang.Object.GetObject, which reuses the peer registered for the
            /// handle or makes a new wrapper. The transfer value says whether the caller's
            /// reference passes to the result.
            /// </summary>
            public static IOnToolbarChangedListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
            {
                return global::Java.Lang.Object.GetObject<pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IOnToolbarChangedListener> (handle, transfer);
            }

            static IntPtr Validate (IntPtr handle)
            {
                // An object that does not implement the interface throws InvalidCastException
                // before any wrapper is created.
                if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                    throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                            JNIEnv.GetClassNameFromInstance (handle), "com.pdftron.pdf.widget.toolbar.component.AnnotationToolbarComponent.OnToolbarChangedListener"));
                return handle;
            }

            protected override void Dispose (bool disposing)
            {
                // The class reference is released once. A repeated Dispose skips the delete
                // because the value has been zeroed.
                if (this.class_ref != IntPtr.Zero)
                    JNIEnv.DeleteGlobalRef (this.class_ref);
                this.class_ref = IntPtr.Zero;
                base.Dispose (disposing);
            }

            public IOnToolbarChangedListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
            {
                // The local class reference is promoted to a global one so later calls can use it,
                // then deleted.
                IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
                this.class_ref = JNIEnv.NewGlobalRef (local_ref);
                JNIEnv.DeleteLocalRef (local_ref);
            }

            /// <summary>
            /// Delegate for the native entry point. It is static, so every instance shares it, and
            /// it is built only on first request.
            /// </summary>
            static Delegate? cb_onToolbarChanged_Ljava_lang_String_;
#pragma warning disable 0169
            /// <summary>
            /// Named in the Register attribute on the interface method, so the runtime calls it to
            /// get the entry point when a managed type implements onToolbarChanged.
            /// </summary>
            static Delegate GetOnToolbarChanged_Ljava_lang_String_Handler ()
            {
                if (cb_onToolbarChanged_Ljava_lang_String_ == null)
                    cb_onToolbarChanged_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnToolbarChanged_Ljava_lang_String_);
                return cb_onToolbarChanged_Ljava_lang_String_;
            }

            /// <summary>
            /// Entry when Java calls onToolbarChanged on a managed implementation. The receiver is
            /// looked up without taking ownership of Java's reference.
            /// </summary>
            static void n_OnToolbarChanged_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IOnToolbarChangedListener __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent.IOnToolbarChangedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                // The Java string is copied into a managed string. A Java null becomes null,
                // despite the null-forgiving operator.
                string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
                __this.OnToolbarChanged (p0);
            }
#pragma warning restore 0169

            /// <summary>
            /// Method id cached per instance. Zero means it has not been looked up yet.
            /// </summary>
            IntPtr id_onToolbarChanged_Ljava_lang_String_;
            public unsafe void OnToolbarChanged (string? p0)
            {
                if (id_onToolbarChanged_Ljava_lang_String_ == IntPtr.Zero)
                    id_onToolbarChanged_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onToolbarChanged", "(Ljava/lang/String;)V");
                // A Java string is created for the argument, and null gives Java null. Its local
                // reference is deleted once the call returns.
                IntPtr native_p0 = JNIEnv.NewString (p0);
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (native_p0);
                // The call must come before DeleteLocalRef, because deleting the reference first
                // would pass Java a string reference that is no longer valid.
                JNIEnv.CallVoidMethod  (Handle, id_onToolbarChanged_Ljava_lang_String_, __args);
                JNIEnv.DeleteLocalRef (native_p0);
            }

            /// <summary>
            /// Built from the Java interface name and this invoker type. Every static member above
            /// reads through it.
            /// </summary>
            static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/widget/toolbar/component/AnnotationToolbarComponent$OnToolbarChangedListener", typeof (IOnToolbarChangedListenerInvoker));
        }
    }

    public partial class AnnotationToolbarComponent {

        public partial class ToolbarChangedEventArgs : global::System.EventArgs {

            /// <summary>
            /// Holds the string Java passed. It is read-only for handlers.
            /// </summary>
            public ToolbarChangedEventArgs (string? p0)
            {
                this.p0 = p0;
            }

            string? p0;

            public string? P0 {
                get { return p0; }
            }
        }

        [global::Android.Runtime.Register ("mono/com/pdftron/pdf/widget/toolbar/component/AnnotationToolbarComponent_OnToolbarChangedListenerImplementor")]
        internal sealed partial class IOnToolbarChangedListenerImplementor : global::Java.Lang.Object, IOnToolbarChangedListener {

            /// <summary>
            /// Passed as the sender to every handler.
            /// </summary>
            object sender;

            /// <summary>
            /// StartCreateInstance makes the Java object from the implementor class and its
            /// no-argument constructor. The base then takes over the local reference, and the Java
            /// constructor runs only after the handle is bound to this instance.
            /// </summary>
            public IOnToolbarChangedListenerImplementor (object sender)
                : base (
                    global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/pdftron/pdf/widget/toolbar/component/AnnotationToolbarComponent_OnToolbarChangedListenerImplementor", "()V"),
                    JniHandleOwnership.TransferLocalRef)
            {
                global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle,  "()V");
                this.sender = sender;
            }

            #pragma warning disable 0649
            /// <summary>
            /// Multicast delegate holding the subscribed handlers, null when there are none.
            /// __IsEmpty tests it.
            /// </summary>
            public EventHandler<AnnotationToolbarComponent.ToolbarChangedEventArgs>? Handler;
            #pragma warning restore 0649

            public void OnToolbarChanged (string? p0)
            {
                // Copied to a local so that removal on another thread cannot null it between the
                // check and the call.
                var __h = Handler;
                // With no handler the callback does nothing. Handlers receive the stored sender
                // and a fresh args object on each call.
                if (__h != null)
                    __h (sender, new AnnotationToolbarComponent.ToolbarChangedEventArgs (p0));
            }

            internal static bool __IsEmpty (IOnToolbarChangedListenerImplementor value)
            {
                // Once no handler remains, the implementor is unregistered through
                // RemoveOnToolbarChangedListener.
                return value.Handler == null;
            }
        }
    }
}
