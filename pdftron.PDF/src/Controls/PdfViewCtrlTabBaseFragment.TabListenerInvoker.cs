/*
 * Connects a tab listener interface with a Java object through JNI, and calls can flow in both
 * directions. For calls coming from Java, each static Get…Handler builds a delegate over its n_
 * method on first request and caches it. That n_ method turns the raw JNI handles into the managed
 * listener and its arguments, then calls the matching interface member. For calls going to Java,
 * each public method looks up a Java method ID against class_ref once, then reuses it. It packs
 * the arguments into a stack-allocated JValue array and invokes the void Java method on this
 * object's handle. Managed strings become JNI local references, and these are deleted once the
 * Java call returns.
 */
using System;
using Android.Runtime;

namespace pdftron.PDF.Controls
{
	public abstract partial class PdfViewCtrlTabBaseFragment : global::AndroidX.Fragment.App.Fragment, global::pdftronprivate.PDF.PDFViewCtrl.IDocumentDownloadListener, global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable, global::pdftronprivate.PDF.PDFViewCtrl.IDocumentLoadListener, global::pdftronprivate.PDF.PDFViewCtrl.IPageChangeListener, global::pdftronprivate.PDF.PDFViewCtrl.IRenderingListener, global::pdftronprivate.PDF.PDFViewCtrl.IUniversalDocumentConversionListener, global::pdftronprivate.PDF.PDFViewCtrl.IUniversalDocumentProgressIndicatorListener, NativeReflowControl.IOnReflowTapListener, global::pdftron.PDF.Dialog.PortfolioDialogFragment.IPortfolioDialogFragmentListener, global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListener, global::pdftron.PDF.Tools.ToolManager.IBasicAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IOnGenericMotionEventListener, global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener, global::pdftron.PDF.Tools.ToolManager.IPdfTextModificationListener, global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListener, global::pdftron.PDF.Tools.ToolManager.IQuickMenuListener, global::pdftron.PDF.Tools.ToolManager.IToolChangedListener
	{
		internal partial class ITabListenerInvoker : global::Java.Lang.Object, global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener
		{

			/// <summary>
			/// Passes the tool mode to Java by its underlying handle, so Java receives the existing
			/// Java object that the managed wrapper stands for.
			/// </summary>
			public unsafe void OnOpenAnnotationToolbar (global::pdftron.PDF.Tools.ToolManager.ToolMode p0)
			{
				// The lookup runs only while the cached ID is still IntPtr.Zero, so the search by
				// name and signature in class_ref happens on the first call and later calls reuse
				// the result; the signature text must match the Java declaration exactly or no
				// method is found.
				if (id_onOpenAnnotationToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ == IntPtr.Zero)
					id_onOpenAnnotationToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ = JNIEnv.GetMethodID (class_ref, "onOpenAnnotationToolbar", "(Lcom/pdftron/pdf/tools/ToolManager$ToolMode;)V");
				// One JValue slot per Java parameter; stack storage is enough because
				// CallVoidMethod reads the array before it returns.
				JValue* __args = stackalloc JValue [1];
				// A null tool mode is sent as IntPtr.Zero, which Java sees as null, instead of
				// reading Handle from a null reference.
				__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The cast to Java.Lang.Object selects this invoker's peer handle as the receiver;
				// the trailing V in the signature is why the void call variant is used.
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onOpenAnnotationToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_, __args);
			}


			/// <summary>
			/// Hands Java the delegate bound to onOpenEditToolbar, creating it on the first request
			/// and returning the same instance afterwards; holding it in a static field keeps it
			/// reachable for the garbage collector while native code may still call it.
			/// </summary>
			[global::System.ObsoleteAttribute]
			static Delegate GetOnOpenEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_Handler ()
			{
				// The _JniMarshal_PPL_V cast fixes the native shape: env pointer, this pointer,
				// one object reference, no return value, which lines up with the three IntPtr
				// parameters of the n_ method.
				if (cb_onOpenEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ == null)
					cb_onOpenEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnOpenEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_);
				return cb_onOpenEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_;
			}

			/// <summary>
			/// Runs when Java calls onOpenEditToolbar, converting raw handles to managed objects
			/// before dispatching.
			/// </summary>
			[global::System.ObsoleteAttribute]
			static void n_OnOpenEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				// DoNotTransfer leaves the JNI reference owned by the caller, so the lookup
				// neither deletes native__this nor takes it over; the result is the managed object
				// implementing the listener interface.
				global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The tool mode argument is wrapped the same way, again without taking ownership
				// of its reference.
				global::pdftron.PDF.Tools.ToolManager.ToolMode p0 = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode> (native_p0, JniHandleOwnership.DoNotTransfer);
				// Dispatch goes through the interface, so whatever managed implementation backs
				// the Java object handles the call.
				__this.OnOpenEditToolbar (p0);
			}

			/// <summary>
			/// Mirrors OnOpenAnnotationToolbar but targets onOpenEditToolbar, with its own cached
			/// method ID.
			/// </summary>
			public unsafe void OnOpenEditToolbar (global::pdftron.PDF.Tools.ToolManager.ToolMode p0)
			{
				if (id_onOpenEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ == IntPtr.Zero)
					id_onOpenEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_ = JNIEnv.GetMethodID (class_ref, "onOpenEditToolbar", "(Lcom/pdftron/pdf/tools/ToolManager$ToolMode;)V");
				JValue* __args = stackalloc JValue [1];
				// Same null-to-zero mapping as the annotation toolbar call, so a null mode reaches
				// Java as null.
				__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onOpenEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_, __args);
			}


			/// <summary>
			/// Delegate for a callback with no arguments; _JniMarshal_PP_V carries only the env and
			/// this pointers.
			/// </summary>
			static Delegate GetOnOutlineOptionSelectedHandler ()
			{
				if (cb_onOutlineOptionSelected == null)
					cb_onOutlineOptionSelected = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnOutlineOptionSelected);
				return cb_onOutlineOptionSelected;
			}

			static void n_OnOutlineOptionSelected (IntPtr jnienv, IntPtr native__this) 
			{
				// With no arguments to convert, the only work before dispatch is resolving the
				// managed listener from the Java handle.
				global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnOutlineOptionSelected ();
			}

			/// <summary>
			/// No argument array is built here; the "()V" signature declares no parameters, so the
			/// overload without arguments is used.
			/// </summary>
			public void OnOutlineOptionSelected ()
			{
				if (id_onOutlineOptionSelected == IntPtr.Zero)
					id_onOutlineOptionSelected = JNIEnv.GetMethodID (class_ref, "onOutlineOptionSelected", "()V");
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onOutlineOptionSelected);
			}

			/// <summary>
			/// In _JniMarshal_PPZL_V, Z is a Java boolean and L an object reference, matching the
			/// bool and IntPtr that follow jnienv and native__this.
			/// </summary>
			static Delegate GetOnPageThumbnailOptionSelected_ZLjava_lang_Integer_Handler ()
			{
				if (cb_onPageThumbnailOptionSelected_ZLjava_lang_Integer_ == null)
					cb_onPageThumbnailOptionSelected_ZLjava_lang_Integer_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZL_V) n_OnPageThumbnailOptionSelected_ZLjava_lang_Integer_);
				return cb_onPageThumbnailOptionSelected_ZLjava_lang_Integer_;
			}

			/// <summary>
			/// The boolean arrives already converted to a managed bool, so only the Integer handle
			/// needs unwrapping.
			/// </summary>
			static void n_OnPageThumbnailOptionSelected_ZLjava_lang_Integer_ (IntPtr jnienv, IntPtr native__this, bool p0, IntPtr native_p1)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The second argument is a boxed java.lang.Integer rather than a primitive int, so
				// it stays a Java.Lang.Integer wrapper and can be null on the Java side.
				global::Java.Lang.Integer p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.OnPageThumbnailOptionSelected (p0, p1);
			}

			/// <summary>
			/// Two slots are used: the boolean by value and the Integer by handle, in the order
			/// given by "(ZLjava/lang/Integer;)V".
			/// </summary>
			public unsafe void OnPageThumbnailOptionSelected (bool p0, global::Java.Lang.Integer p1)
			{
				if (id_onPageThumbnailOptionSelected_ZLjava_lang_Integer_ == IntPtr.Zero)
					id_onPageThumbnailOptionSelected_ZLjava_lang_Integer_ = JNIEnv.GetMethodID (class_ref, "onPageThumbnailOptionSelected", "(ZLjava/lang/Integer;)V");
				JValue* __args = stackalloc JValue [2];
				// A managed bool fills the JNI Z slot at index 0 directly.
				__args [0] = new JValue (p0);
				// Zero is sent in place of a null Integer, so Java receives null rather than a
				// boxed value.
				__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onPageThumbnailOptionSelected_ZLjava_lang_Integer_, __args);
			}


			/// <summary>
			/// Same no-argument delegate pattern, bound to onSearchOptionSelected.
			/// </summary>
			static Delegate GetOnSearchOptionSelectedHandler ()
			{
				if (cb_onSearchOptionSelected == null)
					cb_onSearchOptionSelected = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnSearchOptionSelected);
				return cb_onSearchOptionSelected;
			}

			static void n_OnSearchOptionSelected (IntPtr jnienv, IntPtr native__this) 
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnSearchOptionSelected ();
			}

			/// <summary>
			/// Resolves onSearchOptionSelected once and then calls it with no arguments.
			/// </summary>
			public void OnSearchOptionSelected ()
			{
				if (id_onSearchOptionSelected == IntPtr.Zero)
					id_onSearchOptionSelected = JNIEnv.GetMethodID (class_ref, "onSearchOptionSelected", "()V");
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onSearchOptionSelected);
			}

			/// <summary>
			/// Delegate for the hide half of the search progress pair; it is cached separately from
			/// the show callback.
			/// </summary>
			static Delegate GetOnSearchProgressHideHandler ()
			{
				if (cb_onSearchProgressHide == null)
					cb_onSearchProgressHide = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnSearchProgressHide);
				return cb_onSearchProgressHide;
			}

			static void n_OnSearchProgressHide (IntPtr jnienv, IntPtr native__this) 
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnSearchProgressHide ();
			}

			/// <summary>
			/// Calls onSearchProgressHide on the Java object; it is independent of
			/// OnSearchProgressShow and enforces no pairing between them.
			/// </summary>
			public void OnSearchProgressHide ()
			{
				if (id_onSearchProgressHide == IntPtr.Zero)
					id_onSearchProgressHide = JNIEnv.GetMethodID (class_ref, "onSearchProgressHide", "()V");
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onSearchProgressHide);
			}

			/// <summary>
			/// Delegate for the show half of the search progress pair.
			/// </summary>
			static Delegate GetOnSearchProgressShowHandler ()
			{
				if (cb_onSearchProgressShow == null)
					cb_onSearchProgressShow = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnSearchProgressShow);
				return cb_onSearchProgressShow;
			}

			static void n_OnSearchProgressShow (IntPtr jnienv, IntPtr native__this) 
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnSearchProgressShow ();
			}

			/// <summary>
			/// Calls onSearchProgressShow on the Java object with no arguments.
			/// </summary>
			public void OnSearchProgressShow ()
			{
				if (id_onSearchProgressShow == IntPtr.Zero)
					id_onSearchProgressShow = JNIEnv.GetMethodID (class_ref, "onSearchProgressShow", "()V");
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onSearchProgressShow);
			}

			/// <summary>
			/// The delegate type name encodes the native parameters: PP for env and this, LLL for
			/// three object references, II for two ints, V for void, giving seven parameters in
			/// n_OnShowTabInfo.
			/// </summary>
			static Delegate GetOnShowTabInfo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_IIHandler ()
			{
				if (cb_onShowTabInfo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_II == null)
					cb_onShowTabInfo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLLII_V) n_OnShowTabInfo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_II);
				return cb_onShowTabInfo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_II;
			}

			/// <summary>
			/// The three strings arrive as JNI handles and the two ints as values, in the same
			/// order as the Java signature.
			/// </summary>
			static void n_OnShowTabInfo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, int p3, int p4)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// GetString copies the Java string contents into a new managed string;
				// DoNotTransfer leaves freeing the incoming reference to the JNI caller.
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
				__this.OnShowTabInfo (p0, p1, p2, p3, p4);
			}

			/// <summary>
			/// Strings must be converted into Java strings before the call, unlike the int
			/// arguments, which go in by value.
			/// </summary>
			public unsafe void OnShowTabInfo (string p0, string p1, string p2, int p3, int p4)
			{
				if (id_onShowTabInfo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_II == IntPtr.Zero)
					id_onShowTabInfo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_II = JNIEnv.GetMethodID (class_ref, "onShowTabInfo", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;II)V");
				// Each NewString creates a JNI local reference to a new Java string; these locals
				// are deleted after the call, since local references count against a limited
				// per-frame table.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				IntPtr native_p1 = JNIEnv.NewString (p1);
				IntPtr native_p2 = JNIEnv.NewString (p2);
				// Slot order must follow
				// "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;II)V": strings at 0 to
				// 2, ints at 3 and 4; swapping them would hand Java a handle where it expects an
				// int.
				JValue* __args = stackalloc JValue [5];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (native_p2);
				__args [3] = new JValue (p3);
				__args [4] = new JValue (p4);
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onShowTabInfo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_II, __args);
				// Deleting the locals only after CallVoidMethod returns matters, because Java is
				// still using the strings during the call; skipping the deletes would let
				// references pile up in the current JNI frame.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
			}


			/// <summary>
			/// The single L in _JniMarshal_PPL_V is the document string passed to
			/// onTabDocumentLoaded.
			/// </summary>
			static Delegate GetOnTabDocumentLoaded_Ljava_lang_String_Handler ()
			{
				if (cb_onTabDocumentLoaded_Ljava_lang_String_ == null)
					cb_onTabDocumentLoaded_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnTabDocumentLoaded_Ljava_lang_String_);
				return cb_onTabDocumentLoaded_Ljava_lang_String_;
			}

			static void n_OnTabDocumentLoaded_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The string handle is read into a managed string before dispatch, so the listener
				// never sees a raw JNI reference.
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnTabDocumentLoaded (p0);
			}

			public unsafe void OnTabDocumentLoaded (string p0)
			{
				if (id_onTabDocumentLoaded_Ljava_lang_String_ == IntPtr.Zero)
					id_onTabDocumentLoaded_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onTabDocumentLoaded", "(Ljava/lang/String;)V");
				// One local reference is created for the string and deleted right after the call
				// below.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onTabDocumentLoaded_Ljava_lang_String_, __args);
				JNIEnv.DeleteLocalRef (native_p0);
			}


			/// <summary>
			/// In _JniMarshal_PPIL_V the int comes before the object reference, so the n_ method
			/// takes (int p0, IntPtr native_p1) in that order.
			/// </summary>
			static Delegate GetOnTabError_ILjava_lang_String_Handler ()
			{
				if (cb_onTabError_ILjava_lang_String_ == null)
					cb_onTabError_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_V) n_OnTabError_ILjava_lang_String_);
				return cb_onTabError_ILjava_lang_String_;
			}

			static void n_OnTabError_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Only the string needs converting; the int error value is passed to the listener
				// unchanged.
				string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.OnTabError (p0, p1);
			}

			public unsafe void OnTabError (int p0, string p1)
			{
				if (id_onTabError_ILjava_lang_String_ == IntPtr.Zero)
					id_onTabError_ILjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onTabError", "(ILjava/lang/String;)V");
				// Only p1 needs a local reference; p0 goes into its slot by value.
				IntPtr native_p1 = JNIEnv.NewString (p1);
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onTabError_ILjava_lang_String_, __args);
				JNIEnv.DeleteLocalRef (native_p1);
			}


			/// <summary>
			/// Four object references and one int: _JniMarshal_PPLLLLI_V expands to env, this, four
			/// IntPtr strings and an int.
			/// </summary>
			static Delegate GetOnTabIdentityChanged_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_IHandler ()
			{
				if (cb_onTabIdentityChanged_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_I == null)
					cb_onTabIdentityChanged_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLLLI_V) n_OnTabIdentityChanged_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_I);
				return cb_onTabIdentityChanged_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_I;
			}

			static void n_OnTabIdentityChanged_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3, int p4)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Each of the four strings is copied out separately; a failure on any one of them
				// stops the call before the listener is reached.
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
				string p3 = JNIEnv.GetString (native_p3, JniHandleOwnership.DoNotTransfer);
				__this.OnTabIdentityChanged (p0, p1, p2, p3, p4);
			}

			public unsafe void OnTabIdentityChanged (string p0, string p1, string p2, string p3, int p4)
			{
				if (id_onTabIdentityChanged_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_I == IntPtr.Zero)
					id_onTabIdentityChanged_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_I = JNIEnv.GetMethodID (class_ref, "onTabIdentityChanged", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;I)V");
				// Four local references are created here, and each is deleted after the call; the
				// int at slot 4 needs no release.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				IntPtr native_p1 = JNIEnv.NewString (p1);
				IntPtr native_p2 = JNIEnv.NewString (p2);
				IntPtr native_p3 = JNIEnv.NewString (p3);
				JValue* __args = stackalloc JValue [5];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (native_p2);
				__args [3] = new JValue (native_p3);
				__args [4] = new JValue (p4);
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onTabIdentityChanged_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_I, __args);
				// Deletes the four string references created above; they are deleted in creation
				// order, although JNI does not require any particular order.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
				JNIEnv.DeleteLocalRef (native_p3);
			}


			/// <summary>
			/// Delegate for a callback with no arguments, bound to onTabJumpToSdCardFolder.
			/// </summary>
			static Delegate GetOnTabJumpToSdCardFolderHandler ()
			{
				if (cb_onTabJumpToSdCardFolder == null)
					cb_onTabJumpToSdCardFolder = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnTabJumpToSdCardFolder);
				return cb_onTabJumpToSdCardFolder;
			}

			static void n_OnTabJumpToSdCardFolder (IntPtr jnienv, IntPtr native__this) 
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnTabJumpToSdCardFolder ();
			}

			/// <summary>
			/// Calls onTabJumpToSdCardFolder on the Java object after a one-time method ID lookup.
			/// </summary>
			public void OnTabJumpToSdCardFolder ()
			{
				if (id_onTabJumpToSdCardFolder == IntPtr.Zero)
					id_onTabJumpToSdCardFolder = JNIEnv.GetMethodID (class_ref, "onTabJumpToSdCardFolder", "()V");
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onTabJumpToSdCardFolder);
			}

			/// <summary>
			/// _JniMarshal_PPLZ_V is an object reference followed by a boolean, matching (IntPtr
			/// native_p0, bool p1).
			/// </summary>
			static Delegate GetOnTabPaused_Lcom_pdftron_pdf_model_FileInfo_ZHandler ()
			{
				if (cb_onTabPaused_Lcom_pdftron_pdf_model_FileInfo_Z == null)
					cb_onTabPaused_Lcom_pdftron_pdf_model_FileInfo_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZ_V) n_OnTabPaused_Lcom_pdftron_pdf_model_FileInfo_Z);
				return cb_onTabPaused_Lcom_pdftron_pdf_model_FileInfo_Z;
			}

			static void n_OnTabPaused_Lcom_pdftron_pdf_model_FileInfo_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The FileInfo handle is wrapped as a managed FileInfo without taking ownership of
				// the reference.
				global::pdftron.PDF.Model.FileInfo p0 = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Model.FileInfo> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnTabPaused (p0, p1);
			}

			/// <summary>
			/// Sends the FileInfo by its Java handle and the flag by value; no local references are
			/// created, so there is nothing to delete afterwards.
			/// </summary>
			public unsafe void OnTabPaused (global::pdftron.PDF.Model.FileInfo p0, bool p1)
			{
				if (id_onTabPaused_Lcom_pdftron_pdf_model_FileInfo_Z == IntPtr.Zero)
					id_onTabPaused_Lcom_pdftron_pdf_model_FileInfo_Z = JNIEnv.GetMethodID (class_ref, "onTabPaused", "(Lcom/pdftron/pdf/model/FileInfo;Z)V");
				JValue* __args = stackalloc JValue [2];
				// A null FileInfo is sent as zero, so Java receives null.
				__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onTabPaused_Lcom_pdftron_pdf_model_FileInfo_Z, __args);
			}


			/// <summary>
			/// Delegate for onTabSingleTapConfirmed, which takes no arguments.
			/// </summary>
			static Delegate GetOnTabSingleTapConfirmedHandler ()
			{
				if (cb_onTabSingleTapConfirmed == null)
					cb_onTabSingleTapConfirmed = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnTabSingleTapConfirmed);
				return cb_onTabSingleTapConfirmed;
			}

			static void n_OnTabSingleTapConfirmed (IntPtr jnienv, IntPtr native__this) 
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnTabSingleTapConfirmed ();
			}

			/// <summary>
			/// Forwards the confirmed single tap to Java with no arguments.
			/// </summary>
			public void OnTabSingleTapConfirmed ()
			{
				if (id_onTabSingleTapConfirmed == IntPtr.Zero)
					id_onTabSingleTapConfirmed = JNIEnv.GetMethodID (class_ref, "onTabSingleTapConfirmed", "()V");
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onTabSingleTapConfirmed);
			}

			/// <summary>
			/// Delegate for onTabThumbSliderStopTrackingTouch, which takes no arguments.
			/// </summary>
			static Delegate GetOnTabThumbSliderStopTrackingTouchHandler ()
			{
				if (cb_onTabThumbSliderStopTrackingTouch == null)
					cb_onTabThumbSliderStopTrackingTouch = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnTabThumbSliderStopTrackingTouch);
				return cb_onTabThumbSliderStopTrackingTouch;
			}

			static void n_OnTabThumbSliderStopTrackingTouch (IntPtr jnienv, IntPtr native__this) 
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnTabThumbSliderStopTrackingTouch ();
			}

			/// <summary>
			/// Resolves the method ID once, then calls the Java method on this object's handle.
			/// </summary>
			public void OnTabThumbSliderStopTrackingTouch ()
			{
				if (id_onTabThumbSliderStopTrackingTouch == IntPtr.Zero)
					id_onTabThumbSliderStopTrackingTouch = JNIEnv.GetMethodID (class_ref, "onTabThumbSliderStopTrackingTouch", "()V");
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onTabThumbSliderStopTrackingTouch);
			}

			/// <summary>
			/// Delegate for onToggleReflow, which takes no arguments.
			/// </summary>
			static Delegate GetOnToggleReflowHandler ()
			{
				if (cb_onToggleReflow == null)
					cb_onToggleReflow = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnToggleReflow);
				return cb_onToggleReflow;
			}

			static void n_OnToggleReflow (IntPtr jnienv, IntPtr native__this) 
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnToggleReflow ();
			}

			/// <summary>
			/// Calls the Java onToggleReflow method; the managed side neither tracks nor returns
			/// any reflow state.
			/// </summary>
			public void OnToggleReflow ()
			{
				if (id_onToggleReflow == IntPtr.Zero)
					id_onToggleReflow = JNIEnv.GetMethodID (class_ref, "onToggleReflow", "()V");
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onToggleReflow);
			}


			/// <summary>
			/// Marked obsolete like the edit toolbar members; it is built and cached the same way
			/// as the other delegates.
			/// </summary>
			[global::System.ObsoleteAttribute]
			static Delegate GetOnUndoRedoPopupClosedHandler ()
			{
				if (cb_onUndoRedoPopupClosed == null)
					cb_onUndoRedoPopupClosed = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnUndoRedoPopupClosed);
				return cb_onUndoRedoPopupClosed;
			}

			[global::System.ObsoleteAttribute]
			static void n_OnUndoRedoPopupClosed (IntPtr jnienv, IntPtr native__this) 
			{
				// Resolves the managed listener, then dispatches the undo and redo popup close
				// with no arguments.
				global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnUndoRedoPopupClosed ();
			}

			/// <summary>
			/// Forwards the popup close to Java through its cached method ID.
			/// </summary>
			public void OnUndoRedoPopupClosed ()
			{
				if (id_onUndoRedoPopupClosed == IntPtr.Zero)
					id_onUndoRedoPopupClosed = JNIEnv.GetMethodID (class_ref, "onUndoRedoPopupClosed", "()V");
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onUndoRedoPopupClosed);
			}


			/// <summary>
			/// Delegate for onUpdateOptionsMenu, which takes no arguments.
			/// </summary>
			static Delegate GetOnUpdateOptionsMenuHandler ()
			{
				if (cb_onUpdateOptionsMenu == null)
					cb_onUpdateOptionsMenu = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnUpdateOptionsMenu);
				return cb_onUpdateOptionsMenu;
			}

			static void n_OnUpdateOptionsMenu (IntPtr jnienv, IntPtr native__this) 
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnUpdateOptionsMenu ();
			}

			/// <summary>
			/// Calls onUpdateOptionsMenu on the Java object with no arguments.
			/// </summary>
			public void OnUpdateOptionsMenu ()
			{
				if (id_onUpdateOptionsMenu == IntPtr.Zero)
					id_onUpdateOptionsMenu = JNIEnv.GetMethodID (class_ref, "onUpdateOptionsMenu", "()V");
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onUpdateOptionsMenu);
			}

			/// <summary>
			/// Delegate for onViewModeOptionSelected, cached on first request like every other
			/// handler here.
			/// </summary>
			static Delegate GetOnViewModeOptionSelectedHandler ()
			{
				if (cb_onViewModeOptionSelected == null)
					cb_onViewModeOptionSelected = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnViewModeOptionSelected);
				return cb_onViewModeOptionSelected;
			}

			/// <summary>
			/// Resolves the managed listener from the Java handle and dispatches the view mode
			/// selection with no arguments.
			/// </summary>
			static void n_OnViewModeOptionSelected (IntPtr jnienv, IntPtr native__this) 
			{
				global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnViewModeOptionSelected ();
			}
		}
	}
}
