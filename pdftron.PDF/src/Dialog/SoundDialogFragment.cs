/*
 * Exposes the Java dialog class com/pdftron/pdf/dialog/SoundDialogFragment to C# through JNI. Each
 * managed call packs its arguments into a stack-allocated JniArgumentValue array and invokes the
 * Java member by name and signature through the shared _members table. The two static NewInstance
 * overloads call the Java factory and wrap the returned reference as a managed peer. Listener
 * setting flows both ways: SetOnSoundRecordedListener forwards to Java, and the n_ callback routes
 * Java calls back into the managed method so C# overrides run. The SoundRecorded event sits on
 * top, keeping one implementor in a weak reference and installing it as the Java listener.
 */
using System;
using Android.Runtime;
using Java.Interop;
using pdftron.PDF.Controls;
using pdftron.PDF.Interfaces;

namespace pdftron.PDF.Dialog
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.dialog']/class[@name='SoundDialogFragment']"
    [global::Android.Runtime.Register("com/pdftron/pdf/dialog/SoundDialogFragment", DoNotGenerateAcw=true)]
    public partial class SoundDialogFragment : global::pdftron.PDF.Controls.CustomSizeDialogFragment
    {
        /// <summary>
        /// Holds the implementor that the SoundRecorded accessors create; it is weak, so this field
        /// alone does not keep the implementor alive, and EventHelper reads and replaces it by ref
        /// on each add and remove.
        /// </summary>
        WeakReference? weak_implementor_SetOnSoundRecordedListener;

        /// <summary>
        /// JNI class handle of the Java type, taken from the shared peer-members table.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// Together with ThresholdType, this tells the Java.Lang.Object base which Java class and
        /// managed type this binding level stands for when it dispatches calls.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an existing Java object; transfer says whether this peer takes over the given JNI
        /// reference or only borrows it.
        /// </summary>
        protected SoundDialogFragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <summary>
        /// Cached marshaling delegate, built on the first request and reused afterwards.
        /// </summary>
        static Delegate? cb_setOnSoundRecordedListener_Lcom_pdftron_pdf_interfaces_OnSoundRecordedListener_;
#pragma warning disable 0169
        /// <summary>
        /// Named as the connector in the Register attribute of SetOnSoundRecordedListener; returns
        /// the delegate Java uses to call into managed code, creating it only when the cache is
        /// still null.
        /// </summary>
        static Delegate GetSetOnSoundRecordedListener_Lcom_pdftron_pdf_interfaces_OnSoundRecordedListener_Handler ()
        {
        if (cb_setOnSoundRecordedListener_Lcom_pdftron_pdf_interfaces_OnSoundRecordedListener_ == null)
            cb_setOnSoundRecordedListener_Lcom_pdftron_pdf_interfaces_OnSoundRecordedListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetOnSoundRecordedListener_Lcom_pdftron_pdf_interfaces_OnSoundRecordedListener_);
        return cb_setOnSoundRecordedListener_Lcom_pdftron_pdf_interfaces_OnSoundRecordedListener_;
        }

        /// <summary>
        /// Java entry point: turns the raw this and listener handles into managed peers without
        /// taking ownership, then makes a virtual call so a managed subclass override runs; a zero
        /// listener handle comes through as a null listener.
        /// </summary>
        static void n_SetOnSoundRecordedListener_Lcom_pdftron_pdf_interfaces_OnSoundRecordedListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
        {
            global::pdftron.PDF.Dialog.SoundDialogFragment __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.SoundDialogFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::pdftron.PDF.Interfaces.IOnSoundRecordedListener? listener = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Interfaces.IOnSoundRecordedListener> (native_listener, JniHandleOwnership.DoNotTransfer);
            __this.SetOnSoundRecordedListener (listener);
        }
#pragma warning restore 0169

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.pdftron.pdf.dialog']/class[@name='SoundDialogFragment']/constructor[@name='SoundDialogFragment' and count(parameter)=0]"
        [Register (".ctor", "()V", "")]
        public unsafe SoundDialogFragment () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // If a handle is already set, the Java object exists and creating another would orphan
            // it, so construction stops here.
            if (Handle != IntPtr.Zero)
                return;

            try {
                // The two calls together create the Java object for the runtime type, which may be
                // a managed subclass; SetHandle sits between them so this peer is attached before
                // creation finishes.
                JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
                SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
            } finally {
            }
        }

        /// <summary>
        /// Per-class lookup table keyed by the Java class name; every member in this class resolves
        /// Java methods through it by name and signature string.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/dialog/SoundDialogFragment", typeof (global::pdftron.PDF.Dialog.SoundDialogFragment));
        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.dialog']/class[@name='SoundDialogFragment']/method[@name='newInstance' and count(parameter)=2 and parameter[1][@type='android.graphics.PointF'] and parameter[2][@type='int']]"
        [Register ("newInstance", "(Landroid/graphics/PointF;I)Lcom/pdftron/pdf/dialog/SoundDialogFragment;", "")]
        public static unsafe global::pdftron.PDF.Dialog.SoundDialogFragment NewInstance (global::Android.Graphics.PointF targetPoint, int pageNum)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                // A null point is passed to Java as a null reference.
                __args [0] = new JniArgumentValue ((targetPoint == null) ? IntPtr.Zero : ((global::Java.Lang.Object) targetPoint).Handle);
                __args [1] = new JniArgumentValue (pageNum);
                var __rm = _members.StaticMethods.InvokeObjectMethod ("newInstance.(Landroid/graphics/PointF;I)Lcom/pdftron/pdf/dialog/SoundDialogFragment;", __args);
                // Takes ownership of the returned local reference; the null-forgiving operator
                // only quiets the compiler, so a null Java result still comes back as null.
                return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.SoundDialogFragment> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
            } finally {
                // Keeps the managed point reachable until Java has finished using its handle.
                GC.KeepAlive (targetPoint);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.dialog']/class[@name='SoundDialogFragment']/method[@name='newInstance' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
        [Register ("newInstance", "(Ljava/lang/String;III)Lcom/pdftron/pdf/dialog/SoundDialogFragment;", "")]
        public static unsafe global::pdftron.PDF.Dialog.SoundDialogFragment NewInstance (string filePath, int sampleRate, int encodingBitRate, int channel)
        {
            // Copies the path into a new Java string local reference, which the finally block
            // deletes whether or not the call throws.
            IntPtr native_filePath = JNIEnv.NewString (filePath);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [4];
                __args [0] = new JniArgumentValue (native_filePath);
                // The three ints go to Java unchanged; nothing here checks their ranges.
                __args [1] = new JniArgumentValue (sampleRate);
                __args [2] = new JniArgumentValue (encodingBitRate);
                __args [3] = new JniArgumentValue (channel);
                var __rm = _members.StaticMethods.InvokeObjectMethod ("newInstance.(Ljava/lang/String;III)Lcom/pdftron/pdf/dialog/SoundDialogFragment;", __args);
                return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.SoundDialogFragment> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
            } finally {
                JNIEnv.DeleteLocalRef (native_filePath);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.dialog']/class[@name='SoundDialogFragment']/method[@name='setOnSoundRecordedListener' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.interfaces.OnSoundRecordedListener']]"
        [Register ("setOnSoundRecordedListener", "(Lcom/pdftron/pdf/interfaces/OnSoundRecordedListener;)V", "GetSetOnSoundRecordedListener_Lcom_pdftron_pdf_interfaces_OnSoundRecordedListener_Handler")]
        public virtual unsafe void SetOnSoundRecordedListener (global::pdftron.PDF.Interfaces.IOnSoundRecordedListener listener)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A null listener is sent as a null reference; the remove accessor of
                // SoundRecorded uses this path to clear the Java listener.
                __args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
                // Dispatched virtually on the Java object, so a Java-side override of
                // setOnSoundRecordedListener is the one that runs.
                _members.InstanceMethods.InvokeVirtualVoidMethod ("setOnSoundRecordedListener.(Lcom/pdftron/pdf/interfaces/OnSoundRecordedListener;)V", this, __args);
            } finally {
                // Keeps the listener reachable until Java has taken its handle.
                GC.KeepAlive (listener);
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// The first added handler creates an implementor, stores it in the weak field and passes
        /// it to SetOnSoundRecordedListener; later handlers are only appended to that implementor's
        /// Handler delegate.
        /// </summary>
        public event EventHandler<global::pdftron.PDF.Interfaces.SoundRecordedEventArgs> SoundRecorded {
            add {
                global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Interfaces.IOnSoundRecordedListener, global::pdftron.PDF.Interfaces.IOnSoundRecordedListenerImplementor> (
                        ref weak_implementor_SetOnSoundRecordedListener,
                        __CreateIOnSoundRecordedListenerImplementor,
                        SetOnSoundRecordedListener,
                        __h => __h.Handler += value);
            }
            // After a handler is removed, if __IsEmpty reports none left, the Java listener is
            // cleared with null and the weak field is reset, so the next add starts a fresh
            // implementor.
            remove {
                global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Interfaces.IOnSoundRecordedListener, global::pdftron.PDF.Interfaces.IOnSoundRecordedListenerImplementor>(
                        ref weak_implementor_SetOnSoundRecordedListener,
                        global::pdftron.PDF.Interfaces.IOnSoundRecordedListenerImplementor.__IsEmpty,
                        __v => SetOnSoundRecordedListener (null),
                        __h => __h.Handler -= value);
            }
        }

        /// <summary>
        /// Passes this fragment into the implementor it creates.
        /// </summary>
        global::pdftron.PDF.Interfaces.IOnSoundRecordedListenerImplementor __CreateIOnSoundRecordedListenerImplementor ()
        {
            return new global::pdftron.PDF.Interfaces.IOnSoundRecordedListenerImplementor (this);
        }
#pragma warning restore 0169
    }
}
