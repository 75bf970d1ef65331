/*
 * Wraps a Java menu-creator adapter so managed code can call its methods through JNI, and so Java
 * can call back into managed overrides. Each public method packs its arguments into a JNI argument
 * array and invokes the Java method by name and signature through the shared _members table. The
 * ItemMove and ItemDrop events share one listener object. Adding the first handler creates an
 * IOnItemActionListenerImplementor, registers it with SetOnItemActionListener and keeps it in a
 * weak reference, and Java calls to onItemMove or onItemDrop on that object raise the events.
 * IOnItemActionListenerInvoker works the other way, wrapping a Java-side listener so managed code
 * can call it.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Dialog.MenuEditor
{
    /// <summary>
    /// Binds this managed class to the named Java class, which already exists, so no separate Java
    /// wrapper class is made for it.
    /// </summary>
    [global::Android.Runtime.RegisterAttribute("com/pdftron/pdf/dialog/menueditor/MenuCreatorAdapter", DoNotGenerateAcw = true)]
    public class MenuCreatorAdapter : MenuEditorAdapter
    {
        /// <summary>
        /// Per-class lookup table for the Java class; every instance call below resolves its JNI
        /// method ID through it from the "name.signature" string.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/pdftron/pdf/dialog/menueditor/MenuCreatorAdapter", typeof(MenuCreatorAdapter));

        /// <summary>
        /// JNI handle of the Java class, taken from _members.
        /// </summary>
        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        /// <summary>
        /// Reports this class's own Java class handle so the base class can tell a plain
        /// MenuCreatorAdapter from a managed subclass when dispatching calls.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Managed type paired with ThresholdClass for the same dispatch decision.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an existing Java object; transfer states whether this wrapper takes ownership of
        /// the incoming JNI reference.
        /// </summary>
        protected MenuCreatorAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

		/// <summary>
		/// Adding a handler reuses the implementor held in
		/// weak_implementor_SetOnItemActionListener, or creates one with
		/// __CreateIOnItemActionListenerImplementor and registers it through
		/// SetOnItemActionListener, then appends the handler to OnItemMoveHandler.
		/// </summary>
		public event global::System.EventHandler<ItemMoveEventArgs> ItemMove {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<pdftron.PDF.Dialog.MenuEditor.MenuCreatorAdapter.IOnItemActionListener, pdftron.PDF.Dialog.MenuEditor.MenuCreatorAdapter.IOnItemActionListenerImplementor>(
						ref weak_implementor_SetOnItemActionListener,
						__CreateIOnItemActionListenerImplementor,
						SetOnItemActionListener,
						(__h) => __h.OnItemMoveHandler += value);
			}
			// After the handler is removed, the Java listener is cleared with
			// SetOnItemActionListener(null) only if __IsEmpty finds no ItemMove or ItemDrop
			// handlers left, because both events share one listener.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<pdftron.PDF.Dialog.MenuEditor.MenuCreatorAdapter.IOnItemActionListener, pdftron.PDF.Dialog.MenuEditor.MenuCreatorAdapter.IOnItemActionListenerImplementor>(
						ref weak_implementor_SetOnItemActionListener,
						pdftron.PDF.Dialog.MenuEditor.MenuCreatorAdapter.IOnItemActionListenerImplementor.__IsEmpty,
						__v => SetOnItemActionListener (null),
						(__h) => __h.OnItemMoveHandler -= value);
			}
		}

		/// <summary>
		/// Shares the same implementor as ItemMove; handlers go into OnItemDropHandler and receive
		/// an empty EventArgs.
		/// </summary>
		public event global::System.EventHandler ItemDrop {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<pdftron.PDF.Dialog.MenuEditor.MenuCreatorAdapter.IOnItemActionListener, pdftron.PDF.Dialog.MenuEditor.MenuCreatorAdapter.IOnItemActionListenerImplementor>(
						ref weak_implementor_SetOnItemActionListener,
						__CreateIOnItemActionListenerImplementor,
						SetOnItemActionListener,
						(__h) => __h.OnItemDropHandler += value);
			}
			// Mirrors the ItemMove remove: the shared listener is unregistered only once both
			// handler fields are null.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<pdftron.PDF.Dialog.MenuEditor.MenuCreatorAdapter.IOnItemActionListener, pdftron.PDF.Dialog.MenuEditor.MenuCreatorAdapter.IOnItemActionListenerImplementor>(
						ref weak_implementor_SetOnItemActionListener,
						pdftron.PDF.Dialog.MenuEditor.MenuCreatorAdapter.IOnItemActionListenerImplementor.__IsEmpty,
						__v => SetOnItemActionListener (null),
						(__h) => __h.OnItemDropHandler -= value);
			}
		}

        /// <summary>
        /// Holds the shared implementor weakly, so this field alone does not keep it alive; both
        /// events read and write it.
        /// </summary>
        private global::System.WeakReference weak_implementor_SetOnItemActionListener;

        [Register(".ctor", "()V", "")]
        public unsafe MenuCreatorAdapter() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java peer is already attached, there is nothing left to create.
			if (((global::Java.Lang.Object)this).Handle != IntPtr.Zero)
				return;

			// Creates the Java object for the runtime type, so a managed subclass gets its own
			// Java counterpart rather than the base class.
			var __r = _members.InstanceMethods.StartCreateInstance("()V", ((object)this).GetType(), null);
			// The handle is attached before FinishCreateInstance runs the Java constructor, so the
			// wrapper is already linked to its Java object during construction.
			SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance("()V", this, null);
		}

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.dialog.menueditor']/class[@name='MenuCreatorAdapter']/method[@name='notifyPinnedItemsChanged' and count(parameter)=0]"
        [Register("notifyPinnedItemsChanged", "()V", "GetNotifyPinnedItemsChangedHandler")]
        public virtual unsafe void NotifyPinnedItemsChanged()
        {
            const string __id = "notifyPinnedItemsChanged.()V";
            // The method takes no arguments, so null is passed as the argument pointer.
            _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, null);
        }

        /// <summary>
        /// Caches the callback delegate so it is created once and reused for every registration.
        /// </summary>
        static Delegate cb_notifyPinnedItemsChanged;
#pragma warning disable 0169
        /// <summary>
        /// Lazily wraps n_NotifyPinnedItemsChanged in a delegate; Java overrides of
        /// notifyPinnedItemsChanged reach managed code through this connector, named in the
        /// Register attribute.
        /// </summary>
        static Delegate GetNotifyPinnedItemsChangedHandler()
        {
            if (cb_notifyPinnedItemsChanged == null)
                cb_notifyPinnedItemsChanged = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_V)n_NotifyPinnedItemsChanged);
            return cb_notifyPinnedItemsChanged;
        }

        /// <summary>
        /// Java calls this entry point; it finds the managed wrapper without taking ownership of
        /// the reference, then makes a virtual call so any managed override runs.
        /// </summary>
        static void n_NotifyPinnedItemsChanged(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MenuCreatorAdapter>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.NotifyPinnedItemsChanged();
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.dialog.menueditor']/class[@name='MenuCreatorAdapter']/method[@name='setOnDragListener' and count(parameter)=1 and parameter[1][@type='android.view.View.OnDragListener']]"
        [Register("setOnDragListener", "(Landroid/view/View$OnDragListener;)V", "GetSetOnDragListener_Landroid_view_View_OnDragListener_Handler")]
        public virtual unsafe void SetOnDragListener(global::Android.Views.View.IOnDragListener listener)
        {
            const string __id = "setOnDragListener.(Landroid/view/View$OnDragListener;)V";
            try
            {
                var __args = stackalloc JniArgumentValue[1];
                // A null listener is sent as a null JNI reference.
                __args[0] = new JniArgumentValue((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object)listener).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            }
            finally
            {
                // Keeps the listener reachable until the Java call returns, so its handle stays
                // valid during the call.
                global::System.GC.KeepAlive(listener);
            }
        }

        static Delegate cb_setOnDragListener_Landroid_view_View_OnDragListener_;
#pragma warning disable 0169
        static Delegate GetSetOnDragListener_Landroid_view_View_OnDragListener_Handler()
        {
            if (cb_setOnDragListener_Landroid_view_View_OnDragListener_ == null)
                cb_setOnDragListener_Landroid_view_View_OnDragListener_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_V)n_SetOnDragListener_Landroid_view_View_OnDragListener_);
            return cb_setOnDragListener_Landroid_view_View_OnDragListener_;
        }

        /// <summary>
        /// Converts both the adapter and the listener handles to managed objects without owning
        /// either reference, then calls the virtual setter.
        /// </summary>
        static void n_SetOnDragListener_Landroid_view_View_OnDragListener_(IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
        {
            var __this = global::Java.Lang.Object.GetObject<MenuCreatorAdapter>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var listener = global::Java.Lang.Object.GetObject<global::Android.Views.View.IOnDragListener>(native_listener, JniHandleOwnership.DoNotTransfer);
            __this.SetOnDragListener(listener);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.dialog.menueditor']/class[@name='MenuCreatorAdapter']/method[@name='setOnItemActionListener' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.dialog.menueditor.MenuCreatorAdapter.OnItemActionListener']]"
        [Register("setOnItemActionListener", "(Lcom/pdftron/pdf/dialog/menueditor/MenuCreatorAdapter$OnItemActionListener;)V", "GetSetOnItemActionListener_Lcom_pdftron_pdf_dialog_menueditor_MenuCreatorAdapter_OnItemActionListener_Handler")]
        public virtual unsafe void SetOnItemActionListener(global::pdftron.PDF.Dialog.MenuEditor.MenuCreatorAdapter.IOnItemActionListener listener)
        {
            const string __id = "setOnItemActionListener.(Lcom/pdftron/pdf/dialog/menueditor/MenuCreatorAdapter$OnItemActionListener;)V";
            try
            {
                var __args = stackalloc JniArgumentValue[1];
                // The listener is cast to Java.Lang.Object before the null test and before its
                // Handle is read.
                __args[0] = new JniArgumentValue((((global::Java.Lang.Object)listener) == null) ? IntPtr.Zero : ((global::Java.Lang.Object)listener).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            }
            finally
            {
                // Keeps the listener alive until Java has taken the reference.
                global::System.GC.KeepAlive(listener);
            }
        }

        static Delegate cb_setOnItemActionListener_Lcom_pdftron_pdf_dialog_menueditor_MenuCreatorAdapter_OnItemActionListener_;
#pragma warning disable 0169
        static Delegate GetSetOnItemActionListener_Lcom_pdftron_pdf_dialog_menueditor_MenuCreatorAdapter_OnItemActionListener_Handler()
        {
            if (cb_setOnItemActionListener_Lcom_pdftron_pdf_dialog_menueditor_MenuCreatorAdapter_OnItemActionListener_ == null)
                cb_setOnItemActionListener_Lcom_pdftron_pdf_dialog_menueditor_MenuCreatorAdapter_OnItemActionListener_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_V)n_SetOnItemActionListener_Lcom_pdftron_pdf_dialog_menueditor_MenuCreatorAdapter_OnItemActionListener_);
            return cb_setOnItemActionListener_Lcom_pdftron_pdf_dialog_menueditor_MenuCreatorAdapter_OnItemActionListener_;
        }

        static void n_SetOnItemActionListener_Lcom_pdftron_pdf_dialog_menueditor_MenuCreatorAdapter_OnItemActionListener_(IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
        {
            // Routes a Java call to setOnItemActionListener to the managed virtual method, so
            // overrides in subclasses are honoured.
            var __this = global::Java.Lang.Object.GetObject<MenuCreatorAdapter>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var listener = global::Java.Lang.Object.GetObject<pdftron.PDF.Dialog.MenuEditor.MenuCreatorAdapter.IOnItemActionListener>(native_listener, JniHandleOwnership.DoNotTransfer);
            __this.SetOnItemActionListener(listener);
        }
#pragma warning restore 0169
        
        /// <summary>
        /// Factory handed to AddEventHandler; passing this makes the adapter the sender seen by
        /// every ItemMove and ItemDrop handler.
        /// </summary>
        pdftron.PDF.Dialog.MenuEditor.MenuCreatorAdapter.IOnItemActionListenerImplementor __CreateIOnItemActionListenerImplementor ()
        {
            return new pdftron.PDF.Dialog.MenuEditor.MenuCreatorAdapter.IOnItemActionListenerImplementor (this);
        }

        // Metadata.xml XPath interface reference: path="/api/package[@name='com.pdftron.pdf.dialog.menueditor']/class[@name='MenuCreatorAdapter']/interface[@name='OnItemActionListener']"
        [Register ("com/pdftron/pdf/dialog/menueditor/MenuCreatorAdapter$OnItemActionListener", "", "pdftron.PDF.Dialog.MenuEditor.MenuCreatorAdapter/IOnItemActionListenerInvoker")]
        public interface IOnItemActionListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.dialog.menueditor']/class[@name='MenuCreatorAdapter']/interface[@name='OnItemActionListener']/method[@name='onItemDrop' and count(parameter)=0]"
            [Register ("onItemDrop", "()V", "GetOnItemDropHandler:pdftron.PDF.Dialog.MenuEditor.MenuCreatorAdapter/IOnItemActionListenerInvoker, PDFViewCtrlTools")]
            void OnItemDrop ();
        
            // Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.dialog.menueditor']/class[@name='MenuCreatorAdapter']/interface[@name='OnItemActionListener']/method[@name='onItemMove' and count(parameter)=1 and parameter[1][@type='int']]"
            [Register ("onItemMove", "(I)V", "GetOnItemMove_IHandler:pdftron.PDF.Dialog.MenuEditor.MenuCreatorAdapter/IOnItemActionListenerInvoker, PDFViewCtrlTools")]
            void OnItemMove (int p0);
        
        }
        
        /// <summary>
        /// Wraps a Java object that implements OnItemActionListener, so managed code can call
        /// onItemDrop and onItemMove on it.
        /// </summary>
        [global::Android.Runtime.Register ("com/pdftron/pdf/dialog/menueditor/MenuCreatorAdapter$OnItemActionListener", DoNotGenerateAcw=true)]
        internal class IOnItemActionListenerInvoker : global::Java.Lang.Object, IOnItemActionListener {

            static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/dialog/menueditor/MenuCreatorAdapter$OnItemActionListener", typeof (IOnItemActionListenerInvoker));

            /// <summary>
            /// Global reference to the wrapped object's actual Java class, used for method ID
            /// lookups; Dispose releases it.
            /// </summary>
            IntPtr class_ref;
            
            /// <summary>
            /// Handle of the interface class itself, used only by Validate.
            /// </summary>
            static IntPtr java_class_ref {
                get {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
            public override global::Java.Interop.JniPeerMembers JniPeerMembers {
                get { return _members; }
            }

            [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
            protected override IntPtr ThresholdClass {
                // Unlike the outer class, this returns the per-instance class reference rather
                // than the interface class.
                get { return class_ref; }
            }

            [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
            protected override global::System.Type ThresholdType {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Runs before the base constructor and throws InvalidCastException, naming both types,
            /// if the handle does not implement the interface, so no wrapper is built around a
            /// wrong object.
            /// </summary>
            static IntPtr Validate (IntPtr handle)
            {
                if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
                    throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.pdftron.pdf.dialog.menueditor.MenuCreatorAdapter.OnItemActionListener"));
                return handle;
            }

            protected override void Dispose (bool disposing)
            {
                // Deletes the global class reference once and zeroes it, so a repeated Dispose
                // does not delete it twice.
                if (this.class_ref != IntPtr.Zero)
                    global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
                this.class_ref = IntPtr.Zero;
                base.Dispose (disposing);
            }

            public static new IOnItemActionListener GetObject (IntPtr handle, JniHandleOwnership transfer)
            {
                return global::Java.Lang.Object.GetObject<IOnItemActionListener> (handle, transfer);
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2067:UnrecognizedReflectionPattern",
                Justification = "Trimmer doesn't assume objects returned from constructors, whose requirements aren't statically met, will be returned from other methods.")]
            public IOnItemActionListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
            {
                // The class comes back as a local reference; it is promoted to a global one that
                // outlives the current JNI frame, and the local reference is freed.
                IntPtr local_ref = JNIEnv.GetObjectClass(Handle);
                class_ref = JNIEnv.NewGlobalRef(local_ref);
                JNIEnv.DeleteLocalRef(local_ref);
            }

            static Delegate cb_onItemDrop;
#pragma warning disable 0169
            /// <summary>
            /// Lazily creates and caches the delegate for Java calls to onItemDrop on a managed
            /// implementation.
            /// </summary>
            static Delegate GetOnItemDropHandler() {
                if (cb_onItemDrop == null)
                    cb_onItemDrop = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_V) n_OnItemDrop);
                return cb_onItemDrop;
            }

            static void n_OnItemDrop (IntPtr jnienv, IntPtr native__this)
            {
                // Looks up the managed listener without owning the reference and forwards the
                // call.
                global::Java.Lang.Object.GetObject<IOnItemActionListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).OnItemDrop ();
            }
#pragma warning restore 0169

            /// <summary>
            /// Method ID, looked up on the first call and cached per instance.
            /// </summary>
            IntPtr id_onItemDrop;
            public void OnItemDrop ()
            {
                if (id_onItemDrop == IntPtr.Zero)
                    id_onItemDrop = JNIEnv.GetMethodID (class_ref, "onItemDrop", "()V");
                // Calls onItemDrop on the wrapped Java object, so dispatch follows the object's
                // own class.
                JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onItemDrop);
            }

            static Delegate cb_onItemMove_I;
#pragma warning disable 0169
            static Delegate GetOnItemMove_IHandler() {
                if (cb_onItemMove_I == null)
                    cb_onItemMove_I = JNINativeWrapper.CreateDelegate((_JniMarshal_PPI_V) n_OnItemMove_I);
                return cb_onItemMove_I;
            }

            /// <summary>
            /// Forwards the int from Java unchanged to the managed OnItemMove.
            /// </summary>
            static void n_OnItemMove_I (IntPtr jnienv, IntPtr native__this, int p0)
            {
                global::Java.Lang.Object.GetObject<IOnItemActionListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).OnItemMove (p0);
            }
#pragma warning restore 0169

            IntPtr id_onItemMove_I;
            public unsafe void OnItemMove (int p0)
            {
                // Looks up the method ID on the first use and reuses it afterwards.
                if (id_onItemMove_I == IntPtr.Zero)
                    id_onItemMove_I = JNIEnv.GetMethodID (class_ref, "onItemMove", "(I)V");
                // The single int argument is passed through a one-element JValue array on the
                // stack.
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onItemMove_I, __args);
            }

        }

		/// <summary>
		/// Carries the int passed to onItemMove to ItemMove handlers; P0 exposes it read-only.
		/// </summary>
		public class ItemMoveEventArgs : global::System.EventArgs
		{
			public ItemMoveEventArgs (int p0)
			{
				this.p0 = p0;
			}
			int p0;
			public int P0 {
				get { return p0; }
			}
		}

        /// <summary>
        /// Java-visible listener that turns onItemDrop and onItemMove callbacks into calls on its
        /// handler fields.
        /// </summary>
        [global::Android.Runtime.Register ("mono/com/pdftron/pdf/dialog/menueditor/MenuCreatorAdapter_OnItemActionListenerImplementor")]
        internal sealed class IOnItemActionListenerImplementor : global::Java.Lang.Object, IOnItemActionListener {
        
            /// <summary>
            /// Value passed as sender to every handler; the adapter's factory sets it to the
            /// adapter.
            /// </summary>
            object sender;

			public IOnItemActionListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/pdftron/pdf/dialog/menueditor/MenuCreatorAdapter_OnItemActionListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				// Completes the Java construction started in the base call before the sender is
				// stored.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}
            
#pragma warning disable 0649
            /// <summary>
            /// Combined ItemDrop handlers; null when none are attached.
            /// </summary>
            public global::System.EventHandler OnItemDropHandler;
#pragma warning restore 0649
            
            public void OnItemDrop ()
            {
                // Copying to a local before the null check means a handler removed between the
                // check and the call cannot cause a null invocation.
                var __h = OnItemDropHandler;
                if (__h != null)
                    __h (sender, new global::System.EventArgs ());
            }
            
            #pragma warning disable 0649
            public global::System.EventHandler<pdftron.PDF.Dialog.MenuEditor.MenuCreatorAdapter.ItemMoveEventArgs> OnItemMoveHandler;
            #pragma warning restore 0649

            public void OnItemMove (int p0)
            {
                var __h = OnItemMoveHandler;
                // Same local-copy pattern; each call wraps p0 in a new ItemMoveEventArgs.
                if (__h != null)
                    __h (sender, new global::pdftron.PDF.Dialog.MenuEditor.MenuCreatorAdapter.ItemMoveEventArgs (p0));
            }
            
            /// <summary>
            /// True only when both handler fields are null; the event remove accessors use it to
            /// decide whether to unregister the Java listener.
            /// </summary>
            internal static bool __IsEmpty (IOnItemActionListenerImplementor value)
            {
                return value.OnItemDropHandler == null && value.OnItemMoveHandler == null;
            }
        }
        
    }
}
