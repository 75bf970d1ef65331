/*
 * Lets C# code read and change the settings held by a Java ToolConfig object through JNI. The
 * settings cover a font list, hidden quick-menu items, annotation types locked from editing, and
 * maps from annotation types or toolbar and quick-menu item ids to tool modes. Each public member
 * packs its arguments into a stack buffer and calls the Java method named by a name-plus-signature
 * key through the shared _members table, turning returned handles into managed wrappers. Each
 * overridable member also has a static n_ entry point and a lazily cached delegate, so Java can
 * call into a managed subclass that overrides it. The nested invoker wraps a Java object that
 * implements the pan long-press callback interface, holding a global reference to its class until
 * it is disposed.
 */
using Android.Runtime;
using Java.Interop;
using System;
namespace pdftron.PDF.Config
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolConfig']"
	[global::Android.Runtime.Register ("com/pdftron/pdf/config/ToolConfig", DoNotGenerateAcw=true)]
	public class ToolConfig : global::Java.Lang.Object {
		/// <summary>
		/// Handle of the Java ToolConfig class, read from the shared member table. Inside the
		/// nested invoker this name is shadowed by that class's own instance field.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns the shared table, so the base Java.Lang.Object resolves this wrapper's Java
		/// methods against the ToolConfig class and not against a base class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// With ThresholdType, tells the base object which Java class and managed type this wrapper
		/// stands for. Calls use them to decide whether they must dispatch virtually or can go
		/// straight to ToolConfig's own Java method.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// The managed type registered in _members. A subclass instance has a different runtime
		/// type, and that difference is what makes the virtual-call helpers dispatch virtually.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer says whether the wrapper takes over the
		/// reference or only borrows it. No public constructor is declared, so managed code reaches
		/// an instance through the static Instance property.
		/// </summary>
		protected ToolConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Delegate for Java-to-managed calls of getFontList, kept in a static field so it is built
		/// once and stays reachable while Java holds the native pointer made from it.
		/// </summary>
		static Delegate cb_getFontList;
		/// <summary>
		/// Named in the Register attribute on FontList's getter; the runtime asks for it when a
		/// managed subclass overrides the property, so Java's calls land on that override.
		/// </summary>
		static Delegate GetGetFontListHandler ()
		{
			// Built on the first request only; later requests return the same delegate.
			if (cb_getFontList == null)
				cb_getFontList = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetFontList));
			return cb_getFontList;
		}

		/// <summary>
		/// Java's entry point for getFontList. It finds the managed wrapper for the Java this
		/// pointer without taking its reference and reads FontList, which may be overridden. It
		/// returns the list as a new local handle for the JNI return value.
		/// </summary>
		static IntPtr n_GetFontList (IntPtr jnienv, IntPtr native__this)
		{
			return Android.Runtime.JavaList<global::pdftron.PDF.Model.FontResource>.ToLocalJniHandle (global::Java.Lang.Object.GetObject<pdftron.PDF.Config.ToolConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).FontList);
		}

		static Delegate cb_setFontList_Ljava_util_ArrayList_;
		static Delegate GetSetFontList_Ljava_util_ArrayList_Handler ()
		{
			if (cb_setFontList_Ljava_util_ArrayList_ == null)
				cb_setFontList_Ljava_util_ArrayList_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetFontList_Ljava_util_ArrayList_));
			return cb_setFontList_Ljava_util_ArrayList_;
		}

		/// <summary>
		/// Java's entry point for setFontList: wraps both the receiver and the incoming ArrayList
		/// with DoNotTransfer, because those references belong to Java's call frame.
		/// </summary>
		static void n_SetFontList_Ljava_util_ArrayList_ (IntPtr jnienv, IntPtr native__this, IntPtr native_fonts)
		{
			// DoNotTransfer leaves the receiver reference with the JNI frame, so the wrapper never
			// deletes it.
			global::pdftron.PDF.Config.ToolConfig __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Config.ToolConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<global::pdftron.PDF.Model.FontResource> value = global::Android.Runtime.JavaList<global::pdftron.PDF.Model.FontResource>.FromJniHandle (native_fonts, JniHandleOwnership.DoNotTransfer);
			__this.FontList = value;
		}

		/// <summary>
		/// Both accessors cross to Java on every use; the managed side caches no list, so a read
		/// shows whatever the Java object holds at that moment.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.IList<global::pdftron.PDF.Model.FontResource> FontList {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolConfig']/method[@name='getFontList' and count(parameter)=0]"
			[Register ("getFontList", "()Ljava/util/ArrayList;", "GetGetFontListHandler")]
			get {
				// Name plus JNI signature used as the lookup key in _members; it must match the
				// Java method exactly or the lookup fails when the getter runs.
				const string __id = "getFontList.()Ljava/util/ArrayList;";
				try {
					// TransferLocalRef hands the local reference returned by Java to the list
					// wrapper, which becomes responsible for releasing it.
					return global::Android.Runtime.JavaList<global::pdftron.PDF.Model.FontResource>.FromJniHandle (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setFontList", "(Ljava/util/ArrayList;)V", "GetSetFontList_Ljava_util_ArrayList_Handler")]
			set {
				// Produces a Java ArrayList local reference for the argument; this setter owns it
				// and deletes it in finally.
				global::System.IntPtr native_value = global::Android.Runtime.JavaList<global::pdftron.PDF.Model.FontResource>.ToLocalJniHandle (value);
				try {
					// One-slot argument buffer on the stack; it lives only for this call, and the
					// value in it is the raw handle.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("setFontList.(Ljava/util/ArrayList;)V", this, __args);
				} finally {
					// Deleting the local reference after each call keeps repeated sets from
					// filling the JNI local-reference table. KeepAlive stops the managed list
					// being collected while Java may still be reading it.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
					GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Static and read-only: calls Java's static getInstance with no arguments and maps the
		/// returned handle to a managed ToolConfig, taking over its local reference.
		/// </summary>
		public static unsafe global::pdftron.PDF.Config.ToolConfig Instance {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolConfig']/method[@name='getInstance' and count(parameter)=0]"
			[Register ("getInstance", "()Lcom/pdftron/pdf/config/ToolConfig;", "")]
			get {
				const string __id = "getInstance.()Lcom/pdftron/pdf/config/ToolConfig;";
				try {
					// StaticMethods is used here instead of InstanceMethods because there is no
					// receiver; the null argument buffer matches the empty parameter list.
					return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolConfig> (_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for Java calls of getPanLongPressSwitchToolCallback into an overriding
		/// subclass.
		/// </summary>
		static Delegate cb_getPanLongPressSwitchToolCallback;
		static Delegate GetGetPanLongPressSwitchToolCallbackHandler ()
		{
			if (cb_getPanLongPressSwitchToolCallback == null)
				cb_getPanLongPressSwitchToolCallback = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetPanLongPressSwitchToolCallback));
			return cb_getPanLongPressSwitchToolCallback;
		}

		/// <summary>
		/// Java's entry point: returns the override's callback as a new local handle.
		/// </summary>
		static IntPtr n_GetPanLongPressSwitchToolCallback (IntPtr jnienv, IntPtr native__this)
		{
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<pdftron.PDF.Config.ToolConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).PanLongPressSwitchToolCallback);
		}

		/// <summary>
		/// Read-only here; the callback is stored through SetPanToolLongPressSwitchToolCallback,
		/// whose Java name differs from this getter's. The two therefore do not form one property.
		/// </summary>
		public virtual unsafe global::pdftron.PDF.Config.ToolConfig.IPanLongPressSwitchToolCallback PanLongPressSwitchToolCallback {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolConfig']/method[@name='getPanLongPressSwitchToolCallback' and count(parameter)=0]"
			[Register ("getPanLongPressSwitchToolCallback", "()Lcom/pdftron/pdf/config/ToolConfig$PanLongPressSwitchToolCallback;", "GetGetPanLongPressSwitchToolCallbackHandler")]
			get {
				const string __id = "getPanLongPressSwitchToolCallback.()Lcom/pdftron/pdf/config/ToolConfig$PanLongPressSwitchToolCallback;";
				try {
					// When the Java callback object has no managed wrapper yet, the Register
					// attribute on IPanLongPressSwitchToolCallback points the runtime to
					// IPanLongPressSwitchToolCallbackInvoker to build one.
					return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolConfig.IPanLongPressSwitchToolCallback> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for Java calls of addQMHideItem into an overriding subclass.
		/// </summary>
		static Delegate cb_addQMHideItem_I;
		static Delegate GetAddQMHideItem_IHandler ()
		{
			if (cb_addQMHideItem_I == null)
				cb_addQMHideItem_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_V (n_AddQMHideItem_I));
			return cb_addQMHideItem_I;
		}

		/// <summary>
		/// Passes the int item id through unchanged; the only lookup needed is the managed wrapper
		/// for the receiver.
		/// </summary>
		static void n_AddQMHideItem_I (IntPtr jnienv, IntPtr native__this, int itemId)
		{
			global::Java.Lang.Object.GetObject<pdftron.PDF.Config.ToolConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).AddQMHideItem (itemId);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolConfig']/method[@name='addQMHideItem' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("addQMHideItem", "(I)V", "GetAddQMHideItem_IHandler")]
		public virtual unsafe void AddQMHideItem (int itemId)
		{
			// The primitive id goes straight into the argument slot. No JNI reference is created,
			// so there is no try/finally and nothing to release. IsHideQMItem and RemoveQMHideItem
			// read and undo what this adds.
			const string __id = "addQMHideItem.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (itemId);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Cached delegate for Java calls of disableAnnotEditing into an overriding subclass.
		/// </summary>
		static Delegate cb_disableAnnotEditing_arrayLjava_lang_Integer_;
		static Delegate GetDisableAnnotEditing_arrayLjava_lang_Integer_Handler ()
		{
			if (cb_disableAnnotEditing_arrayLjava_lang_Integer_ == null)
				cb_disableAnnotEditing_arrayLjava_lang_Integer_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_DisableAnnotEditing_arrayLjava_lang_Integer_));
			return cb_disableAnnotEditing_arrayLjava_lang_Integer_;
		}

		/// <summary>
		/// Copies the Java Integer array into a new managed array and passes it to the possibly
		/// overridden method. It then copies the elements back, so changes the managed code made to
		/// the array reach the Java caller.
		/// </summary>
		static void n_DisableAnnotEditing_arrayLjava_lang_Integer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_annotTypes)
		{
			global::pdftron.PDF.Config.ToolConfig __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Config.ToolConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Integer[] annotTypes = (global::Java.Lang.Integer[]) JNIEnv.GetArray (native_annotTypes, JniHandleOwnership.DoNotTransfer, typeof (global::Java.Lang.Integer));
			__this.DisableAnnotEditing (annotTypes);
			// The copy-back runs only when a managed array was produced from the Java one.
			if (annotTypes != null)
				JNIEnv.CopyArray (annotTypes, native_annotTypes);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolConfig']/method[@name='disableAnnotEditing' and count(parameter)=1 and parameter[1][@type='java.lang.Integer[]']]"
		[Register ("disableAnnotEditing", "([Ljava/lang/Integer;)V", "GetDisableAnnotEditing_arrayLjava_lang_Integer_Handler")]
		public virtual unsafe void DisableAnnotEditing (global::Java.Lang.Integer[] annotTypes)
		{
			// Sends a set of annotation types to Java. IsAnnotEditingDisabled queries the result
			// and EnableAnnotEditing is the matching call that undoes it.
			const string __id = "disableAnnotEditing.([Ljava/lang/Integer;)V";
			// New Java Integer[] holding the managed elements; this method owns the local
			// reference it returns.
			IntPtr native_annotTypes = JNIEnv.NewArray (annotTypes);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_annotTypes);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Java may have replaced elements of the array, so they are copied back into the
				// caller's managed array before the local reference is released. The copy-back and
				// the release run only for a non-null argument.
				if (annotTypes != null) {
					JNIEnv.CopyArray (native_annotTypes, annotTypes);
					JNIEnv.DeleteLocalRef (native_annotTypes);
				}
				// Keeps the managed array and its Integer wrappers alive until Java has returned.
				GC.KeepAlive (annotTypes);
			}
		}

		/// <summary>
		/// Cached delegate for Java calls of enableAnnotEditing into an overriding subclass.
		/// </summary>
		static Delegate cb_enableAnnotEditing_arrayLjava_lang_Integer_;
		static Delegate GetEnableAnnotEditing_arrayLjava_lang_Integer_Handler ()
		{
			if (cb_enableAnnotEditing_arrayLjava_lang_Integer_ == null)
				cb_enableAnnotEditing_arrayLjava_lang_Integer_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_EnableAnnotEditing_arrayLjava_lang_Integer_));
			return cb_enableAnnotEditing_arrayLjava_lang_Integer_;
		}

		/// <summary>
		/// Same round trip as the disable callback: copy in, call the possibly overridden method,
		/// copy element changes back to Java's array.
		/// </summary>
		static void n_EnableAnnotEditing_arrayLjava_lang_Integer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_annotTypes)
		{
			global::pdftron.PDF.Config.ToolConfig __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Config.ToolConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Integer[] annotTypes = (global::Java.Lang.Integer[]) JNIEnv.GetArray (native_annotTypes, JniHandleOwnership.DoNotTransfer, typeof (global::Java.Lang.Integer));
			__this.EnableAnnotEditing (annotTypes);
			if (annotTypes != null)
				JNIEnv.CopyArray (annotTypes, native_annotTypes);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolConfig']/method[@name='enableAnnotEditing' and count(parameter)=1 and parameter[1][@type='java.lang.Integer[]']]"
		[Register ("enableAnnotEditing", "([Ljava/lang/Integer;)V", "GetEnableAnnotEditing_arrayLjava_lang_Integer_Handler")]
		public virtual unsafe void EnableAnnotEditing (global::Java.Lang.Integer[] annotTypes)
		{
			// Marshals exactly like DisableAnnotEditing; only the Java method differs.
			const string __id = "enableAnnotEditing.([Ljava/lang/Integer;)V";
			IntPtr native_annotTypes = JNIEnv.NewArray (annotTypes);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_annotTypes);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Copy-back then release, skipped for a null argument, as in DisableAnnotEditing.
				if (annotTypes != null) {
					JNIEnv.CopyArray (native_annotTypes, annotTypes);
					JNIEnv.DeleteLocalRef (native_annotTypes);
				}
				GC.KeepAlive (annotTypes);
			}
		}

		/// <summary>
		/// Cached delegate for Java calls of getAnnotationHandlerToolMode into an overriding
		/// subclass.
		/// </summary>
		static Delegate cb_getAnnotationHandlerToolMode_I;
		static Delegate GetGetAnnotationHandlerToolMode_IHandler ()
		{
			if (cb_getAnnotationHandlerToolMode_I == null)
				cb_getAnnotationHandlerToolMode_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_L (n_GetAnnotationHandlerToolMode_I));
			return cb_getAnnotationHandlerToolMode_I;
		}

		/// <summary>
		/// Returns the override's tool mode as a new local handle for Java.
		/// </summary>
		static IntPtr n_GetAnnotationHandlerToolMode_I (IntPtr jnienv, IntPtr native__this, int annotType)
		{
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<pdftron.PDF.Config.ToolConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).GetAnnotationHandlerToolMode (annotType));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolConfig']/method[@name='getAnnotationHandlerToolMode' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getAnnotationHandlerToolMode", "(I)Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;", "GetGetAnnotationHandlerToolMode_IHandler")]
		public virtual unsafe global::pdftron.PDF.Tools.ToolManager.IToolModeBase GetAnnotationHandlerToolMode (int annotType)
		{
			// Returns IToolModeBase, the same type PutAnnotationToolModePair stores for an
			// annotation type, while the toolbar and quick-menu lookups return the concrete
			// ToolMode.
			const string __id = "getAnnotationHandlerToolMode.(I)Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (annotType);
				// The int goes into the one argument slot; the returned local reference is handed
				// to the managed wrapper with TransferLocalRef.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IToolModeBase> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java calls of getToolModeByAnnotationToolbarItemId into an
		/// overriding subclass.
		/// </summary>
		static Delegate cb_getToolModeByAnnotationToolbarItemId_I;
		static Delegate GetGetToolModeByAnnotationToolbarItemId_IHandler ()
		{
			if (cb_getToolModeByAnnotationToolbarItemId_I == null)
				cb_getToolModeByAnnotationToolbarItemId_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_L (n_GetToolModeByAnnotationToolbarItemId_I));
			return cb_getToolModeByAnnotationToolbarItemId_I;
		}

		/// <summary>
		/// Returns the override's ToolMode for the toolbar item id as a new local handle.
		/// </summary>
		static IntPtr n_GetToolModeByAnnotationToolbarItemId_I (IntPtr jnienv, IntPtr native__this, int itemId)
		{
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<pdftron.PDF.Config.ToolConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).GetToolModeByAnnotationToolbarItemId (itemId));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolConfig']/method[@name='getToolModeByAnnotationToolbarItemId' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getToolModeByAnnotationToolbarItemId", "(I)Lcom/pdftron/pdf/tools/ToolManager$ToolMode;", "GetGetToolModeByAnnotationToolbarItemId_IHandler")]
		public virtual unsafe global::pdftron.PDF.Tools.ToolManager.ToolMode GetToolModeByAnnotationToolbarItemId (int itemId)
		{
			// Reads back what PutCustomToolAnnotationToolbarItemPair recorded for a toolbar item
			// id, as far as the Java side keeps it.
			const string __id = "getToolModeByAnnotationToolbarItemId.(I)Lcom/pdftron/pdf/tools/ToolManager$ToolMode;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (itemId);
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java calls of getToolModeByQMItemId into an overriding subclass.
		/// </summary>
		static Delegate cb_getToolModeByQMItemId_I;
		static Delegate GetGetToolModeByQMItemId_IHandler ()
		{
			if (cb_getToolModeByQMItemId_I == null)
				cb_getToolModeByQMItemId_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_L (n_GetToolModeByQMItemId_I));
			return cb_getToolModeByQMItemId_I;
		}

		/// <summary>
		/// Returns the override's ToolMode for the quick-menu item id as a new local handle.
		/// </summary>
		static IntPtr n_GetToolModeByQMItemId_I (IntPtr jnienv, IntPtr native__this, int qmItemId)
		{
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<pdftron.PDF.Config.ToolConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).GetToolModeByQMItemId (qmItemId));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolConfig']/method[@name='getToolModeByQMItemId' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getToolModeByQMItemId", "(I)Lcom/pdftron/pdf/tools/ToolManager$ToolMode;", "GetGetToolModeByQMItemId_IHandler")]
		public virtual unsafe global::pdftron.PDF.Tools.ToolManager.ToolMode GetToolModeByQMItemId (int qmItemId)
		{
			// Quick-menu counterpart of the toolbar lookup; pairs with PutCustomToolQMItemPair.
			const string __id = "getToolModeByQMItemId.(I)Lcom/pdftron/pdf/tools/ToolManager$ToolMode;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (qmItemId);
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java calls of isAnnotEditingDisabled into an overriding subclass.
		/// </summary>
		static Delegate cb_isAnnotEditingDisabled_I;
		static Delegate GetIsAnnotEditingDisabled_IHandler ()
		{
			if (cb_isAnnotEditingDisabled_I == null)
				cb_isAnnotEditingDisabled_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_Z (n_IsAnnotEditingDisabled_I));
			return cb_isAnnotEditingDisabled_I;
		}

		/// <summary>
		/// The bool result is returned directly; no handle conversion is needed for a primitive.
		/// </summary>
		static bool n_IsAnnotEditingDisabled_I (IntPtr jnienv, IntPtr native__this, int annotType)
		{
			return global::Java.Lang.Object.GetObject<pdftron.PDF.Config.ToolConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsAnnotEditingDisabled (annotType);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolConfig']/method[@name='isAnnotEditingDisabled' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("isAnnotEditingDisabled", "(I)Z", "GetIsAnnotEditingDisabled_IHandler")]
		public virtual unsafe bool IsAnnotEditingDisabled (int annotType)
		{
			// The boolean comes straight back from JNI, with no wrapper to create or release.
			const string __id = "isAnnotEditingDisabled.(I)Z";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (annotType);
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
		}

		/// <summary>
		/// Cached delegate for Java calls of isHideQMItem into an overriding subclass.
		/// </summary>
		static Delegate cb_isHideQMItem_I;
		static Delegate GetIsHideQMItem_IHandler ()
		{
			if (cb_isHideQMItem_I == null)
				cb_isHideQMItem_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_Z (n_IsHideQMItem_I));
			return cb_isHideQMItem_I;
		}

		/// <summary>
		/// Forwards the item id and returns the bool unchanged.
		/// </summary>
		static bool n_IsHideQMItem_I (IntPtr jnienv, IntPtr native__this, int itemId)
		{
			return global::Java.Lang.Object.GetObject<pdftron.PDF.Config.ToolConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsHideQMItem (itemId);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolConfig']/method[@name='isHideQMItem' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("isHideQMItem", "(I)Z", "GetIsHideQMItem_IHandler")]
		public virtual unsafe bool IsHideQMItem (int itemId)
		{
			// Queries the hidden set maintained by AddQMHideItem and RemoveQMHideItem.
			const string __id = "isHideQMItem.(I)Z";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (itemId);
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
		}

		/// <summary>
		/// Cached delegate for Java calls of putAnnotationToolModePair into an overriding subclass.
		/// </summary>
		static Delegate cb_putAnnotationToolModePair_ILcom_pdftron_pdf_tools_ToolManager_ToolModeBase_;
		static Delegate GetPutAnnotationToolModePair_ILcom_pdftron_pdf_tools_ToolManager_ToolModeBase_Handler ()
		{
			if (cb_putAnnotationToolModePair_ILcom_pdftron_pdf_tools_ToolManager_ToolModeBase_ == null)
				cb_putAnnotationToolModePair_ILcom_pdftron_pdf_tools_ToolManager_ToolModeBase_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPIL_V (n_PutAnnotationToolModePair_ILcom_pdftron_pdf_tools_ToolManager_ToolModeBase_));
			return cb_putAnnotationToolModePair_ILcom_pdftron_pdf_tools_ToolManager_ToolModeBase_;
		}

		/// <summary>
		/// Wraps the receiver and the tool-mode object with DoNotTransfer, since Java still owns
		/// both references for the length of the call.
		/// </summary>
		static void n_PutAnnotationToolModePair_ILcom_pdftron_pdf_tools_ToolManager_ToolModeBase_ (IntPtr jnienv, IntPtr native__this, int annotType, IntPtr native_toolMode)
		{
			global::pdftron.PDF.Config.ToolConfig __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Config.ToolConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftron.PDF.Tools.ToolManager.IToolModeBase toolMode = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IToolModeBase> (native_toolMode, JniHandleOwnership.DoNotTransfer);
			__this.PutAnnotationToolModePair (annotType, toolMode);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolConfig']/method[@name='putAnnotationToolModePair' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='com.pdftron.pdf.tools.ToolManager.ToolModeBase']]"
		[Register ("putAnnotationToolModePair", "(ILcom/pdftron/pdf/tools/ToolManager$ToolModeBase;)V", "GetPutAnnotationToolModePair_ILcom_pdftron_pdf_tools_ToolManager_ToolModeBase_Handler")]
		public virtual unsafe void PutAnnotationToolModePair (int annotType, global::pdftron.PDF.Tools.ToolManager.IToolModeBase toolMode)
		{
			// Stores a tool mode for an annotation type; GetAnnotationHandlerToolMode reads it
			// back.
			const string __id = "putAnnotationToolModePair.(ILcom/pdftron/pdf/tools/ToolManager$ToolModeBase;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (annotType);
				// A null tool mode is sent as a null Java reference. Otherwise the interface is
				// cast to Java.Lang.Object to reach its handle, so an implementation that does not
				// derive from it throws InvalidCastException here.
				__args [1] = new JniArgumentValue ((toolMode == null) ? IntPtr.Zero : ((global::Java.Lang.Object) toolMode).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// KeepAlive keeps the wrapper, and so the handle passed in slot 1, valid until
				// Java has returned.
				GC.KeepAlive (toolMode);
			}
		}

		/// <summary>
		/// Cached delegate for Java calls of putCustomToolAnnotationToolbarItemPair into an
		/// overriding subclass.
		/// </summary>
		static Delegate cb_putCustomToolAnnotationToolbarItemPair_ILcom_pdftron_pdf_tools_ToolManager_ToolMode_;
		static Delegate GetPutCustomToolAnnotationToolbarItemPair_ILcom_pdftron_pdf_tools_ToolManager_ToolMode_Handler ()
		{
			if (cb_putCustomToolAnnotationToolbarItemPair_ILcom_pdftron_pdf_tools_ToolManager_ToolMode_ == null)
				cb_putCustomToolAnnotationToolbarItemPair_ILcom_pdftron_pdf_tools_ToolManager_ToolMode_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPIL_V (n_PutCustomToolAnnotationToolbarItemPair_ILcom_pdftron_pdf_tools_ToolManager_ToolMode_));
			return cb_putCustomToolAnnotationToolbarItemPair_ILcom_pdftron_pdf_tools_ToolManager_ToolMode_;
		}

		/// <summary>
		/// Wraps the incoming ToolMode without taking its reference and forwards the pair.
		/// </summary>
		static void n_PutCustomToolAnnotationToolbarItemPair_ILcom_pdftron_pdf_tools_ToolManager_ToolMode_ (IntPtr jnienv, IntPtr native__this, int itemId, IntPtr native_mode)
		{
			global::pdftron.PDF.Config.ToolConfig __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Config.ToolConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftron.PDF.Tools.ToolManager.ToolMode mode = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (native_mode, JniHandleOwnership.DoNotTransfer);
			__this.PutCustomToolAnnotationToolbarItemPair (itemId, mode);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolConfig']/method[@name='putCustomToolAnnotationToolbarItemPair' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='com.pdftron.pdf.tools.ToolManager.ToolMode']]"
		[Register ("putCustomToolAnnotationToolbarItemPair", "(ILcom/pdftron/pdf/tools/ToolManager$ToolMode;)V", "GetPutCustomToolAnnotationToolbarItemPair_ILcom_pdftron_pdf_tools_ToolManager_ToolMode_Handler")]
		public virtual unsafe void PutCustomToolAnnotationToolbarItemPair (int itemId, global::pdftron.PDF.Tools.ToolManager.ToolMode mode)
		{
			// Records a ToolMode for a toolbar item id, read back by
			// GetToolModeByAnnotationToolbarItemId.
			const string __id = "putCustomToolAnnotationToolbarItemPair.(ILcom/pdftron/pdf/tools/ToolManager$ToolMode;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (itemId);
				// Null mode becomes a null Java reference; a non-null one passes its existing
				// handle.
				__args [1] = new JniArgumentValue ((mode == null) ? IntPtr.Zero : ((global::Java.Lang.Object) mode).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (mode);
			}
		}

		/// <summary>
		/// Cached delegate for Java calls of putCustomToolQMItemPair into an overriding subclass.
		/// </summary>
		static Delegate cb_putCustomToolQMItemPair_ILcom_pdftron_pdf_tools_ToolManager_ToolMode_;
		static Delegate GetPutCustomToolQMItemPair_ILcom_pdftron_pdf_tools_ToolManager_ToolMode_Handler ()
		{
			if (cb_putCustomToolQMItemPair_ILcom_pdftron_pdf_tools_ToolManager_ToolMode_ == null)
				cb_putCustomToolQMItemPair_ILcom_pdftron_pdf_tools_ToolManager_ToolMode_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPIL_V (n_PutCustomToolQMItemPair_ILcom_pdftron_pdf_tools_ToolManager_ToolMode_));
			return cb_putCustomToolQMItemPair_ILcom_pdftron_pdf_tools_ToolManager_ToolMode_;
		}

		/// <summary>
		/// Wraps the incoming ToolMode without taking its reference and forwards the pair.
		/// </summary>
		static void n_PutCustomToolQMItemPair_ILcom_pdftron_pdf_tools_ToolManager_ToolMode_ (IntPtr jnienv, IntPtr native__this, int qmItemId, IntPtr native_mode)
		{
			global::pdftron.PDF.Config.ToolConfig __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Config.ToolConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftron.PDF.Tools.ToolManager.ToolMode mode = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (native_mode, JniHandleOwnership.DoNotTransfer);
			__this.PutCustomToolQMItemPair (qmItemId, mode);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolConfig']/method[@name='putCustomToolQMItemPair' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='com.pdftron.pdf.tools.ToolManager.ToolMode']]"
		[Register ("putCustomToolQMItemPair", "(ILcom/pdftron/pdf/tools/ToolManager$ToolMode;)V", "GetPutCustomToolQMItemPair_ILcom_pdftron_pdf_tools_ToolManager_ToolMode_Handler")]
		public virtual unsafe void PutCustomToolQMItemPair (int qmItemId, global::pdftron.PDF.Tools.ToolManager.ToolMode mode)
		{
			// Records a ToolMode for a quick-menu item id, read back by GetToolModeByQMItemId.
			const string __id = "putCustomToolQMItemPair.(ILcom/pdftron/pdf/tools/ToolManager$ToolMode;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (qmItemId);
				__args [1] = new JniArgumentValue ((mode == null) ? IntPtr.Zero : ((global::Java.Lang.Object) mode).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Holds the mode wrapper alive until the Java call has returned.
				GC.KeepAlive (mode);
			}
		}

		/// <summary>
		/// Cached delegate for Java calls of removeQMHideItem into an overriding subclass.
		/// </summary>
		static Delegate cb_removeQMHideItem_I;
		static Delegate GetRemoveQMHideItem_IHandler ()
		{
			if (cb_removeQMHideItem_I == null)
				cb_removeQMHideItem_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_Z (n_RemoveQMHideItem_I));
			return cb_removeQMHideItem_I;
		}

		/// <summary>
		/// Forwards the id and returns the override's bool result to Java.
		/// </summary>
		static bool n_RemoveQMHideItem_I (IntPtr jnienv, IntPtr native__this, int itemId)
		{
			return global::Java.Lang.Object.GetObject<pdftron.PDF.Config.ToolConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).RemoveQMHideItem (itemId);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolConfig']/method[@name='removeQMHideItem' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("removeQMHideItem", "(I)Z", "GetRemoveQMHideItem_IHandler")]
		public virtual unsafe bool RemoveQMHideItem (int itemId)
		{
			// Counterpart of AddQMHideItem; the bool is whatever the Java method reports for the
			// removal.
			const string __id = "removeQMHideItem.(I)Z";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (itemId);
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
		}

		/// <summary>
		/// Cached delegate for Java calls of setPanToolLongPressSwitchToolCallback into an
		/// overriding subclass.
		/// </summary>
		static Delegate cb_setPanToolLongPressSwitchToolCallback_Lcom_pdftron_pdf_config_ToolConfig_PanLongPressSwitchToolCallback_;
		static Delegate GetSetPanToolLongPressSwitchToolCallback_Lcom_pdftron_pdf_config_ToolConfig_PanLongPressSwitchToolCallback_Handler ()
		{
			if (cb_setPanToolLongPressSwitchToolCallback_Lcom_pdftron_pdf_config_ToolConfig_PanLongPressSwitchToolCallback_ == null)
				cb_setPanToolLongPressSwitchToolCallback_Lcom_pdftron_pdf_config_ToolConfig_PanLongPressSwitchToolCallback_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetPanToolLongPressSwitchToolCallback_Lcom_pdftron_pdf_config_ToolConfig_PanLongPressSwitchToolCallback_));
			return cb_setPanToolLongPressSwitchToolCallback_Lcom_pdftron_pdf_config_ToolConfig_PanLongPressSwitchToolCallback_;
		}

		/// <summary>
		/// Wraps the incoming callback with DoNotTransfer; a Java-only implementation gets an
		/// IPanLongPressSwitchToolCallbackInvoker.
		/// </summary>
		static void n_SetPanToolLongPressSwitchToolCallback_Lcom_pdftron_pdf_config_ToolConfig_PanLongPressSwitchToolCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native__callback)
		{
			global::pdftron.PDF.Config.ToolConfig __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Config.ToolConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftron.PDF.Config.ToolConfig.IPanLongPressSwitchToolCallback _callback = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolConfig.IPanLongPressSwitchToolCallback> (native__callback, JniHandleOwnership.DoNotTransfer);
			__this.SetPanToolLongPressSwitchToolCallback (_callback);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolConfig']/method[@name='setPanToolLongPressSwitchToolCallback' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.config.ToolConfig.PanLongPressSwitchToolCallback']]"
		[Register ("setPanToolLongPressSwitchToolCallback", "(Lcom/pdftron/pdf/config/ToolConfig$PanLongPressSwitchToolCallback;)V", "GetSetPanToolLongPressSwitchToolCallback_Lcom_pdftron_pdf_config_ToolConfig_PanLongPressSwitchToolCallback_Handler")]
		public virtual unsafe void SetPanToolLongPressSwitchToolCallback (global::pdftron.PDF.Config.ToolConfig.IPanLongPressSwitchToolCallback callback)
		{
			// A managed implementation passed here must derive from Java.Lang.Object so it has a
			// Java peer. Java's later calls to it come in through the connector that the
			// interface's Register attribute names.
			const string __id = "setPanToolLongPressSwitchToolCallback.(Lcom/pdftron/pdf/config/ToolConfig$PanLongPressSwitchToolCallback;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (callback);
			}
		}

		/// <summary>
		/// Member table for the Java ToolConfig class, shared by every member above. Its class name
		/// must match the Register attribute on ToolConfig, and its type argument is what
		/// ThresholdType reports.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/config/ToolConfig", typeof (global::pdftron.PDF.Config.ToolConfig));

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolConfig']/interface[@name='PanLongPressSwitchToolCallback']"
		[global::Android.Runtime.Register ("com/pdftron/pdf/config/ToolConfig$PanLongPressSwitchToolCallback", DoNotGenerateAcw=true)]
		internal class IPanLongPressSwitchToolCallbackInvoker : global::Java.Lang.Object, global::pdftron.PDF.Config.ToolConfig.IPanLongPressSwitchToolCallback {
			/// <summary>
			/// Wraps a Java object implementing the long-press callback interface when it has no
			/// managed class of its own; it uses a separate member table keyed to the interface.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/config/ToolConfig$PanLongPressSwitchToolCallback", typeof (global::pdftron.PDF.Config.ToolConfig.IPanLongPressSwitchToolCallbackInvoker));

			/// <summary>
			/// Handle of the interface class, used only by Validate to type-check incoming objects.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Exposes the interface's own member table instead of ToolConfig's.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Returns the instance class_ref captured in the constructor: the wrapped object's
			/// concrete Java class, not the interface.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Type registered in the invoker's member table, reported alongside ThresholdClass.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Global reference to the wrapped object's runtime class. It is global so it outlives
			/// the JNI frame the constructor ran in; Dispose frees it.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Maps a handle to the interface, reusing a registered wrapper or building one through
			/// this invoker.
			/// </summary>
			public static global::pdftron.PDF.Config.ToolConfig.IPanLongPressSwitchToolCallback GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Config.ToolConfig.IPanLongPressSwitchToolCallback> (handle, transfer);
			}

			/// <summary>
			/// Runs inside the base constructor call, before the handle is stored. An object that
			/// does not implement the interface is rejected with an InvalidCastException naming
			/// both class names, and no wrapper is created.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.pdftron.pdf.config.ToolConfig.PanLongPressSwitchToolCallback"));
				return handle;
			}

			/// <summary>
			/// Frees the global class reference before base disposal releases the object handle.
			/// Zeroing the field makes a second Dispose skip the delete.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// After validation the base stores the handle, so Handle is usable here.
			/// </summary>
			public IPanLongPressSwitchToolCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference. It is promoted to a global one and the
				// local is freed at once so the local-reference table does not grow.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Connector named in the interface's Register attribute; the runtime asks for it to
			/// route Java calls of onPanLongPressSwitchTool into a managed implementation.
			/// </summary>
			static Delegate cb_onPanLongPressSwitchTool_Lcom_pdftron_pdf_Annot_ZZ;
			static Delegate GetOnPanLongPressSwitchTool_Lcom_pdftron_pdf_Annot_ZZHandler ()
			{
				// Built once on first request and kept in the static field afterward.
				if (cb_onPanLongPressSwitchTool_Lcom_pdftron_pdf_Annot_ZZ == null)
					cb_onPanLongPressSwitchTool_Lcom_pdftron_pdf_Annot_ZZ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLZZ_L (n_OnPanLongPressSwitchTool_Lcom_pdftron_pdf_Annot_ZZ));
				return cb_onPanLongPressSwitchTool_Lcom_pdftron_pdf_Annot_ZZ;
			}

			/// <summary>
			/// Wraps the receiver and the Annot argument without taking their references, calls the
			/// managed implementation with the two flags unchanged, and returns its ToolMode as a
			/// new local handle.
			/// </summary>
			static IntPtr n_OnPanLongPressSwitchTool_Lcom_pdftron_pdf_Annot_ZZ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1, bool p2)
			{
				global::pdftron.PDF.Config.ToolConfig.IPanLongPressSwitchToolCallback __this = global::Java.Lang.Object.GetObject<pdftron.PDF.Config.ToolConfig.IPanLongPressSwitchToolCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::pdftronprivate.PDF.Annot p0 = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annot> (native_p0, JniHandleOwnership.DoNotTransfer);
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.OnPanLongPressSwitchTool (p0, p1, p2));
			}

			/// <summary>
			/// Method ID cached per invoker after the first call. JNI method IDs stay valid while
			/// the class is loaded, so the lookup runs only once per instance.
			/// </summary>
			IntPtr id_onPanLongPressSwitchTool_Lcom_pdftron_pdf_Annot_ZZ;
			public unsafe global::pdftron.PDF.Tools.ToolManager.ToolMode OnPanLongPressSwitchTool (global::pdftronprivate.PDF.Annot p0, bool p1, bool p2)
			{
				// Resolved against the concrete class held in class_ref, so an override declared
				// in that class is the one found.
				if (id_onPanLongPressSwitchTool_Lcom_pdftron_pdf_Annot_ZZ == IntPtr.Zero)
					id_onPanLongPressSwitchTool_Lcom_pdftron_pdf_Annot_ZZ = JNIEnv.GetMethodID (class_ref, "onPanLongPressSwitchTool", "(Lcom/pdftron/pdf/Annot;ZZ)Lcom/pdftron/pdf/tools/ToolManager$ToolMode;");
				// Three slots, one per Java parameter: the Annot handle, sent as a null reference
				// when p0 is null, then the two booleans in order.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				// CallObjectMethod dispatches virtually on the Java object; the returned local
				// reference is handed to the ToolMode wrapper, which releases it.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (JNIEnv.CallObjectMethod  (Handle, id_onPanLongPressSwitchTool_Lcom_pdftron_pdf_Annot_ZZ, __args), JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolConfig']/interface[@name='PanLongPressSwitchToolCallback']"
		[Register ("com/pdftron/pdf/config/ToolConfig$PanLongPressSwitchToolCallback", "", "pdftron.PDF.Config.ToolConfig/IPanLongPressSwitchToolCallbackInvoker")]
		public partial interface IPanLongPressSwitchToolCallback : IJavaObject, IJavaPeerable {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.config']/class[@name='ToolConfig']/interface[@name='PanLongPressSwitchToolCallback']/method[@name='onPanLongPressSwitchTool' and count(parameter)=3 and parameter[1][@type='com.pdftron.pdf.Annot'] and parameter[2][@type='boolean'] and parameter[3][@type='boolean']]"
			[Register ("onPanLongPressSwitchTool", "(Lcom/pdftron/pdf/Annot;ZZ)Lcom/pdftron/pdf/tools/ToolManager$ToolMode;", "GetOnPanLongPressSwitchTool_Lcom_pdftron_pdf_Annot_ZZHandler:pdftron.PDF.Config.ToolConfig/IPanLongPressSwitchToolCallbackInvoker, PDFViewCtrlTools")]
			global::pdftron.PDF.Tools.ToolManager.ToolMode OnPanLongPressSwitchTool (global::pdftronprivate.PDF.Annot p0, bool p1, bool p2);
		}
	}
}
