/*
 * Connects Java listener interfaces and an abstract Java fragment class to managed code over JNI,
 * with calls running in both directions. When Java calls a managed implementation, a Get…Handler
 * method returns a cached delegate around an n_ method, which finds the managed object for the
 * Java instance and calls it. When managed code calls a Java object, an invoker method resolves
 * the Java method ID once and then calls it virtually. PdfViewCtrlTabBaseFragmentInvoker wraps
 * Java instances of the abstract fragment and forwards each abstract member by a "name.signature"
 * key. Every Java name and JNI signature in the Register attributes and id strings must match the
 * Java declaration exactly.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Controls {

	public abstract partial class PdfViewCtrlTabBaseFragment : global::AndroidX.Fragment.App.Fragment, global::pdftronprivate.PDF.PDFViewCtrl.IDocumentDownloadListener, global::pdftronprivate.PDF.PDFViewCtrl.IDocumentLoadListener, global::pdftronprivate.PDF.PDFViewCtrl.IPageChangeListener, global::pdftronprivate.PDF.PDFViewCtrl.IRenderingListener, global::pdftronprivate.PDF.PDFViewCtrl.IUniversalDocumentConversionListener, global::pdftronprivate.PDF.PDFViewCtrl.IUniversalDocumentProgressIndicatorListener, global::NativeReflowControl.IOnReflowTapListener, global::pdftron.PDF.Dialog.PortfolioDialogFragment.IPortfolioDialogFragmentListener, global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListener, global::pdftron.PDF.Tools.ToolManager.IBasicAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IOnGenericMotionEventListener, global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener, global::pdftron.PDF.Tools.ToolManager.IPdfTextModificationListener, global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListener, global::pdftron.PDF.Tools.ToolManager.IQuickMenuListener, global::pdftron.PDF.Tools.ToolManager.IToolChangedListener {

		/// <summary>
		/// Maps the Java nested interface PageStackListener onto a managed interface. The first
		/// Register argument is its JNI class name, and the third names the invoker type the
		/// runtime uses to wrap a Java object that implements it. The methods pair a pre and a post
		/// hook for jumping back and for jumping forward, and each hook receives two
		/// java.util.Deque objects. The Java element type Integer is erased, so the managed IDeque
		/// does not enforce it. The pre hooks return a Java boolean (signature ends in Z), and the
		/// post hooks return nothing (V).
		/// </summary>
		[Register ("com/pdftron/pdf/controls/PdfViewCtrlTabBaseFragment$PageStackListener", "", "pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment/IPageStackListenerInvoker")]
		public interface IPageStackListener : global::Android.Runtime.IJavaObject, IDisposable, IJavaPeerable {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment.PageStackListener']/method[@name='onPostJumpPageBack' and count(parameter)=2 and parameter[1][@type='java.util.Deque&lt;java.lang.Integer&gt;'] and parameter[2][@type='java.util.Deque&lt;java.lang.Integer&gt;']]"
			[Register ("onPostJumpPageBack", "(Ljava/util/Deque;Ljava/util/Deque;)V", "GetOnPostJumpPageBack_Ljava_util_Deque_Ljava_util_Deque_Handler:pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment/IPageStackListenerInvoker, PDFViewCtrlTools")]
			void OnPostJumpPageBack (global::Java.Util.IDeque p0, global::Java.Util.IDeque p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment.PageStackListener']/method[@name='onPostJumpPageForward' and count(parameter)=2 and parameter[1][@type='java.util.Deque&lt;java.lang.Integer&gt;'] and parameter[2][@type='java.util.Deque&lt;java.lang.Integer&gt;']]"
			[Register ("onPostJumpPageForward", "(Ljava/util/Deque;Ljava/util/Deque;)V", "GetOnPostJumpPageForward_Ljava_util_Deque_Ljava_util_Deque_Handler:pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment/IPageStackListenerInvoker, PDFViewCtrlTools")]
			void OnPostJumpPageForward (global::Java.Util.IDeque p0, global::Java.Util.IDeque p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment.PageStackListener']/method[@name='onPreJumpPageBack' and count(parameter)=2 and parameter[1][@type='java.util.Deque&lt;java.lang.Integer&gt;'] and parameter[2][@type='java.util.Deque&lt;java.lang.Integer&gt;']]"
			[Register ("onPreJumpPageBack", "(Ljava/util/Deque;Ljava/util/Deque;)Z", "GetOnPreJumpPageBack_Ljava_util_Deque_Ljava_util_Deque_Handler:pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment/IPageStackListenerInvoker, PDFViewCtrlTools")]
			bool OnPreJumpPageBack (global::Java.Util.IDeque p0, global::Java.Util.IDeque p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment.PageStackListener']/method[@name='onPreJumpPageForward' and count(parameter)=2 and parameter[1][@type='java.util.Deque&lt;java.lang.Integer&gt;'] and parameter[2][@type='java.util.Deque&lt;java.lang.Integer&gt;']]"
			[Register ("onPreJumpPageForward", "(Ljava/util/Deque;Ljava/util/Deque;)Z", "GetOnPreJumpPageForward_Ljava_util_Deque_Ljava_util_Deque_Handler:pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment/IPageStackListenerInvoker, PDFViewCtrlTools")]
			bool OnPreJumpPageForward (global::Java.Util.IDeque p0, global::Java.Util.IDeque p1);

		}
		internal partial class ITabListenerInvoker : global::Java.Lang.Object, global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener {
			
			/// <summary>
			/// Peer-member table keyed by the JNI name of the nested TabListener interface, where
			/// the $ separates the outer class from the nested one. It is tied to this invoker type
			/// and is where the Java.Interop runtime looks up this type's Java members.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/controls/PdfViewCtrlTabBaseFragment$TabListener", typeof (ITabListenerInvoker));
			
#pragma warning disable 0169
			/// <summary>
			/// Connector named in ITabListener's Register attribute for resetHideToolbarsTimer.
			/// When a managed class implements the interface, the runtime calls this to get the
			/// delegate that Java invokes. The delegate is built once and kept in a field, which
			/// also keeps it reachable so the garbage collector cannot free a delegate that native
			/// code still calls.
			/// </summary>
			static Delegate GetResetHideToolbarsTimerHandler ()
			{
				// Null means no delegate exists yet. JNINativeWrapper.CreateDelegate wraps
				// n_ResetHideToolbarsTimer so that a managed exception thrown inside it goes to
				// the runtime's handler instead of unwinding across the JNI boundary.
				if (cb_resetHideToolbarsTimer == null)
					cb_resetHideToolbarsTimer = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ResetHideToolbarsTimer);
				// Every later call returns the same cached delegate instance.
				return cb_resetHideToolbarsTimer;
			}

			/// <summary>
			/// Entry point Java reaches through the delegate. jnienv is the JNI environment pointer
			/// and native__this is the Java object the call was made on. The parameter list must
			/// match the Action&lt;IntPtr, IntPtr&gt; cast in the handler above.
			/// </summary>
			static void n_ResetHideToolbarsTimer (IntPtr jnienv, IntPtr native__this)
			{
				// Finds the managed object that stands for the Java instance. DoNotTransfer leaves
				// the JNI reference with the caller, because it belongs to the Java call frame.
				// The ! asserts a non-null result; if the lookup gave null, the next line would
				// throw NullReferenceException.
				global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Dispatches to the managed implementation, so the implementing class's own method
				// runs.
				__this.ResetHideToolbarsTimer ();
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// Same connector pattern for setToolbarsVisible(boolean). The delegate type carries a
			/// third bool argument because the JNI signature (Z)V declares one boolean parameter.
			/// </summary>
			static Delegate GetSetToolbarsVisible_ZHandler ()
			{
				// Created on first request only, wrapping n_SetToolbarsVisible_Z with the
				// runtime's exception handling.
				if (cb_setToolbarsVisible_Z == null)
					cb_setToolbarsVisible_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetToolbarsVisible_Z);
				// Returns the cached delegate so Java always calls the same instance.
				return cb_setToolbarsVisible_Z;
			}

			/// <summary>
			/// Receives the Java boolean already marshalled as a C# bool and passes it on
			/// unchanged.
			/// </summary>
			static void n_SetToolbarsVisible_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				// Same lookup of the managed peer, again leaving ownership of the reference with
				// Java.
				global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// p0 is forwarded as is; this layer adds no check or conversion.
				__this.SetToolbarsVisible (p0);
			}
#pragma warning restore 0169
			
#pragma warning disable 0169
			/// <summary>
			/// Connector for setViewerOverlayUIVisible(boolean). It is built and cached like the
			/// setToolbarsVisible handler, but in its own field, so each Java method gets a
			/// distinct delegate.
			/// </summary>
			static Delegate GetSetViewerOverlayUIVisible_ZHandler ()
			{
				// Lazily builds the delegate around n_SetViewerOverlayUIVisible_Z on the first
				// request.
				if (cb_setViewerOverlayUIVisible_Z == null)
					cb_setViewerOverlayUIVisible_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetViewerOverlayUIVisible_Z);
				// Hands back the one cached delegate.
				return cb_setViewerOverlayUIVisible_Z;
			}

			/// <summary>
			/// Native entry for setViewerOverlayUIVisible; its three parameters match
			/// Action&lt;IntPtr, IntPtr, bool&gt; in the handler.
			/// </summary>
			static void n_SetViewerOverlayUIVisible_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				// Resolves the managed object for native__this without taking over the JNI
				// reference.
				global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment.ITabListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Forwards the boolean unchanged to the managed implementation.
				__this.SetViewerOverlayUIVisible (p0);
			}
#pragma warning restore 0169

			// This method is called when a new view mode is selected in the dropdown menu. The calling fragment is responsible for updating the page view mode of PDFViewCtrl.
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment.TabListener']/method[@name='onViewModeOptionSelected' and count(parameter)=0]"
			public void OnViewModeOptionSelected ()
			{
				// Method IDs are looked up once. IntPtr.Zero marks an unresolved ID, so the first
				// call resolves onViewModeOptionSelected with signature ()V on the interface's
				// class reference and keeps the ID for all later calls. If the name or signature
				// does not match the Java method, the lookup fails.
				if (id_onViewModeOptionSelected == IntPtr.Zero)
					id_onViewModeOptionSelected = JNIEnv.GetMethodID (class_ref, "onViewModeOptionSelected", "()V");
				// Calls the method virtually on the wrapped Java object through Handle, so
				// whichever Java implementation that object has is the one that runs.
				JNIEnv.CallVoidMethod  (Handle, id_onViewModeOptionSelected);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment.TabListener']/method[@name='resetHideToolbarsTimer' and count(parameter)=0]"
			public void ResetHideToolbarsTimer ()
			{
				// Same one-time ID lookup, for resetHideToolbarsTimer with signature ()V.
				if (id_resetHideToolbarsTimer == IntPtr.Zero)
					id_resetHideToolbarsTimer = JNIEnv.GetMethodID (class_ref, "resetHideToolbarsTimer", "()V");
				// The method takes no parameters, so no argument buffer is passed.
				JNIEnv.CallVoidMethod  (Handle, id_resetHideToolbarsTimer);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment.TabListener']/method[@name='setToolbarsVisible' and count(parameter)=1 and parameter[1][@type='boolean']]"
			public unsafe void SetToolbarsVisible (bool p0)
			{
				// The Z in (Z)V declares one Java boolean parameter, which must agree with the
				// single JValue built below.
				if (id_setToolbarsVisible_Z == IntPtr.Zero)
					id_setToolbarsVisible_Z = JNIEnv.GetMethodID (class_ref, "setToolbarsVisible", "(Z)V");
				// The arguments go in a stack buffer that lives only for this call, so nothing is
				// allocated on the heap. Its length, 1, equals the parameter count.
				JValue* __args = stackalloc JValue [1];
				// JValue(bool) stores p0 as a JNI jboolean, matching the Z in the signature.
				__args [0] = new JValue (p0);
				// Passes the buffer pointer; JNI reads the arguments from it in signature order.
				JNIEnv.CallVoidMethod  (Handle, id_setToolbarsVisible_Z, __args);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment.TabListener']/method[@name='setViewerOverlayUIVisible' and count(parameter)=1 and parameter[1][@type='boolean']]"
			public unsafe void SetViewerOverlayUIVisible (bool p0)
			{
				// One-time lookup for setViewerOverlayUIVisible, signature (Z)V.
				if (id_setViewerOverlayUIVisible_Z == IntPtr.Zero)
					id_setViewerOverlayUIVisible_Z = JNIEnv.GetMethodID (class_ref, "setViewerOverlayUIVisible", "(Z)V");
				// One-slot stack buffer for the single boolean parameter.
				JValue* __args = stackalloc JValue [1];
				// p0 goes into slot 0 as a jboolean.
				__args [0] = new JValue (p0);
				// Virtual call on the Java object with the one-argument buffer.
				JNIEnv.CallVoidMethod  (Handle, id_setViewerOverlayUIVisible_Z, __args);
			}

		}
		/// <summary>
		/// Register ties ITabListener to the Java TabListener interface and names
		/// ITabListenerInvoker as the wrapper for Java-side implementations. In each member's
		/// Register attribute, the third part before the colon names the connector method the
		/// runtime calls for that member. The part after the colon names the type and assembly that
		/// hold the connector.
		/// </summary>
		[global::Android.Runtime.Register ("com/pdftron/pdf/controls/PdfViewCtrlTabBaseFragment$TabListener", "", "pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment/ITabListenerInvoker")]
		public interface ITabListener : global::Android.Runtime.IJavaObject, IDisposable, IJavaPeerable {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment.TabListener']/method[@name='onViewModeOptionSelected' and count(parameter)=0]"
			[Register ("onViewModeOptionSelected", "()V", "GetOnViewModeOptionSelectedHandler:pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment/ITabListenerInvoker, PDFViewCtrlTools")]
			void OnViewModeOptionSelected ();

			/// <summary>
			/// The Java getter getToolbarHeight, signature ()I, surfaces here as a read-only int
			/// property. Its Register attribute sits on the get accessor, not on the property.
			/// </summary>
			int ToolbarHeight {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment.TabListener']/method[@name='getToolbarHeight' and count(parameter)=0]"
				[Register ("getToolbarHeight", "()I", "GetGetToolbarHeightHandler:pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment/ITabListenerInvoker, PDFViewCtrlTools")]
				get;
			}

			// This method is invoked when an ink or freetext annotation is selected. The calling fragment can then attempt to either modify the annotation or pop up the TabbedAnnotationDialog containing style and note tabs.
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment.TabListener']/method[@name='onInkEditSelected' and count(parameter)=2 and parameter[1][@type='com.pdftron.pdf.Annot'] and parameter[2][@type='int']]"
			[Register ("onInkEditSelected", "(Lcom/pdftron/pdf/Annot;I)V", "GetOnInkEditSelected_Lcom_pdftron_pdf_Annot_IHandler:pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment/ITabListenerInvoker, PDFViewCtrlTools")]
			void OnInkEditSelected (global::pdftronprivate.PDF.Annot p0, int p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment.TabListener']/method[@name='onOpenAddNewTab' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String']]"
			[Register ("onOpenAddNewTab", "(ILjava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "GetOnOpenAddNewTab_ILjava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler:pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment/ITabListenerInvoker, PDFViewCtrlTools")]
			void OnOpenAddNewTab (int p0, string p1, string p2, string p3);

			/// <summary>
			/// Marked Obsolete, so managed code that calls it gets a compiler warning. The Register
			/// mapping for onOpenAnnotationToolbar is still in place, so Java can still reach an
			/// implementation.
			/// </summary>
			[Obsolete ("deprecated")]
			[Register ("onOpenAnnotationToolbar", "(Lcom/pdftron/pdf/tools/ToolManager$ToolMode;)V", "GetOnOpenAnnotationToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_Handler:pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment/ITabListenerInvoker, PDFViewCtrlTools")]
			void OnOpenAnnotationToolbar (global::pdftron.PDF.Tools.ToolManager.ToolMode p0);

			/// <summary>
			/// Also obsolete. The $ in its signature shows that the ToolMode argument is the nested
			/// Java type ToolManager$ToolMode.
			/// </summary>
			[Obsolete ("deprecated")]
			[Register ("onOpenEditToolbar", "(Lcom/pdftron/pdf/tools/ToolManager$ToolMode;)V", "GetOnOpenEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_Handler:pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment/ITabListenerInvoker, PDFViewCtrlTools")]
			void OnOpenEditToolbar (global::pdftron.PDF.Tools.ToolManager.ToolMode p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment.TabListener']/method[@name='onOutlineOptionSelected' and count(parameter)=0]"
			[Register ("onOutlineOptionSelected", "()V", "GetOnOutlineOptionSelectedHandler:pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment/ITabListenerInvoker, PDFViewCtrlTools")]
			void OnOutlineOptionSelected ();

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment.TabListener']/method[@name='onPageThumbnailOptionSelected' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='java.lang.Integer']]"
			[Register ("onPageThumbnailOptionSelected", "(ZLjava/lang/Integer;)V", "GetOnPageThumbnailOptionSelected_ZLjava_lang_Integer_Handler:pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment/ITabListenerInvoker, PDFViewCtrlTools")]
			void OnPageThumbnailOptionSelected (bool p0, global::Java.Lang.Integer p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment.TabListener']/method[@name='onSearchOptionSelected' and count(parameter)=0]"
			[Register ("onSearchOptionSelected", "()V", "GetOnSearchOptionSelectedHandler:pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment/ITabListenerInvoker, PDFViewCtrlTools")]
			void OnSearchOptionSelected ();

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment.TabListener']/method[@name='onSearchProgressHide' and count(parameter)=0]"
			[Register ("onSearchProgressHide", "()V", "GetOnSearchProgressHideHandler:pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment/ITabListenerInvoker, PDFViewCtrlTools")]
			void OnSearchProgressHide ();

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment.TabListener']/method[@name='onSearchProgressShow' and count(parameter)=0]"
			[Register ("onSearchProgressShow", "()V", "GetOnSearchProgressShowHandler:pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment/ITabListenerInvoker, PDFViewCtrlTools")]
			void OnSearchProgressShow ();

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment.TabListener']/method[@name='onShowTabInfo' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='int'] and parameter[5][@type='int']]"
			[Register ("onShowTabInfo", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;II)V", "GetOnShowTabInfo_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_IIHandler:pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment/ITabListenerInvoker, PDFViewCtrlTools")]
			void OnShowTabInfo (string p0, string p1, string p2, int p3, int p4);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment.TabListener']/method[@name='onTabDocumentLoaded' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("onTabDocumentLoaded", "(Ljava/lang/String;)V", "GetOnTabDocumentLoaded_Ljava_lang_String_Handler:pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment/ITabListenerInvoker, PDFViewCtrlTools")]
			void OnTabDocumentLoaded (string p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment.TabListener']/method[@name='onTabError' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
			[Register ("onTabError", "(ILjava/lang/String;)V", "GetOnTabError_ILjava_lang_String_Handler:pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment/ITabListenerInvoker, PDFViewCtrlTools")]
			void OnTabError (int p0, string p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment.TabListener']/method[@name='onTabIdentityChanged' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='int']]"
			[Register ("onTabIdentityChanged", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;I)V", "GetOnTabIdentityChanged_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_IHandler:pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment/ITabListenerInvoker, PDFViewCtrlTools")]
			void OnTabIdentityChanged (string p0, string p1, string p2, string p3, int p4);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment.TabListener']/method[@name='onTabJumpToSdCardFolder' and count(parameter)=0]"
			[Register ("onTabJumpToSdCardFolder", "()V", "GetOnTabJumpToSdCardFolderHandler:pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment/ITabListenerInvoker, PDFViewCtrlTools")]
			void OnTabJumpToSdCardFolder ();

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment.TabListener']/method[@name='onTabPaused' and count(parameter)=2 and parameter[1][@type='com.pdftron.pdf.model.FileInfo'] and parameter[2][@type='boolean']]"
			[Register ("onTabPaused", "(Lcom/pdftron/pdf/model/FileInfo;Z)V", "GetOnTabPaused_Lcom_pdftron_pdf_model_FileInfo_ZHandler:pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment/ITabListenerInvoker, PDFViewCtrlTools")]
			void OnTabPaused (global::pdftron.PDF.Model.FileInfo p0, bool p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment.TabListener']/method[@name='onTabSingleTapConfirmed' and count(parameter)=0]"
			[Register ("onTabSingleTapConfirmed", "()V", "GetOnTabSingleTapConfirmedHandler:pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment/ITabListenerInvoker, PDFViewCtrlTools")]
			void OnTabSingleTapConfirmed ();

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment.TabListener']/method[@name='onTabThumbSliderStopTrackingTouch' and count(parameter)=0]"
			[Register ("onTabThumbSliderStopTrackingTouch", "()V", "GetOnTabThumbSliderStopTrackingTouchHandler:pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment/ITabListenerInvoker, PDFViewCtrlTools")]
			void OnTabThumbSliderStopTrackingTouch ();

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment.TabListener']/method[@name='onToggleReflow' and count(parameter)=0]"
			[Register ("onToggleReflow", "()V", "GetOnToggleReflowHandler:pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment/ITabListenerInvoker, PDFViewCtrlTools")]
			void OnToggleReflow ();

			/// <summary>
			/// Obsolete as well; its ()V signature means it takes no arguments and returns nothing.
			/// </summary>
			[Obsolete ("deprecated")]
			[Register ("onUndoRedoPopupClosed", "()V", "GetOnUndoRedoPopupClosedHandler:pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment/ITabListenerInvoker, PDFViewCtrlTools")]
			void OnUndoRedoPopupClosed ();

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment.TabListener']/method[@name='onUpdateOptionsMenu' and count(parameter)=0]"
			[Register ("onUpdateOptionsMenu", "()V", "GetOnUpdateOptionsMenuHandler:pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment/ITabListenerInvoker, PDFViewCtrlTools")]
			void OnUpdateOptionsMenu ();

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment.TabListener']/method[@name='onHandleKeyShortcutEvent' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='android.view.KeyEvent']]"
			[Register ("onHandleKeyShortcutEvent", "(ILandroid/view/KeyEvent;)Z", "GetOnHandleKeyShortcutEvent_ILandroid_view_KeyEvent_Handler:pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment/ITabListenerInvoker, PDFViewCtrlTools")]
			bool OnHandleKeyShortcutEvent (int p0, global::Android.Views.KeyEvent p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment.TabListener']/method[@name='onBackPressed' and count(parameter)=0]"
			[Register ("onBackPressed", "()Z", "GetOnBackPressedHandler:pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment/ITabListenerInvoker, PDFViewCtrlTools")]
			bool OnBackPressed ();

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment.TabListener']/method[@name='onDownloadedSuccessful' and count(parameter)=0]"
			[Register ("onDownloadedSuccessful", "()V", "GetOnDownloadedSuccessfulHandler:pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment/ITabListenerInvoker, PDFViewCtrlTools")]
			void OnDownloadedSuccessful ();

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment.TabListener']/method[@name='onFullTextSearchFindText' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("onFullTextSearchFindText", "(Z)Lcom/pdftron/pdf/controls/SearchResultsView$SearchResultStatus;", "GetOnFullTextSearchFindText_ZHandler:pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment/ITabListenerInvoker, PDFViewCtrlTools")]
			global::pdftron.PDF.Controls.SearchResultsView.SearchResultStatus OnFullTextSearchFindText (bool p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment.TabListener']/method[@name='resetHideToolbarsTimer' and count(parameter)=0]"
			[Register ("resetHideToolbarsTimer", "()V", "GetResetHideToolbarsTimerHandler:pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment/ITabListenerInvoker, PDFViewCtrlTools")]
			void ResetHideToolbarsTimer ();

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment.TabListener']/method[@name='setToolbarsVisible' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setToolbarsVisible", "(Z)V", "GetSetToolbarsVisible_ZHandler:pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment/ITabListenerInvoker, PDFViewCtrlTools")]
			void SetToolbarsVisible (bool p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment.TabListener']/method[@name='setViewerOverlayUIVisible' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setViewerOverlayUIVisible", "(Z)V", "GetSetViewerOverlayUIVisible_ZHandler:pdftron.PDF.Controls.PdfViewCtrlTabBaseFragment/ITabListenerInvoker, PDFViewCtrlTools")]
			void SetViewerOverlayUIVisible (bool p0);

		}
	}
	
	/// <summary>
	/// Register binds this class to the Java class PdfViewCtrlTabBaseFragment itself.
	/// DoNotGenerateAcw=true tells the build not to emit a Java wrapper class, so no new Java type
	/// stands behind it. The runtime creates this invoker when it must wrap a Java object of the
	/// abstract fragment class and has no more specific managed type registered for it.
	/// </summary>
	[global::Android.Runtime.Register ("com/pdftron/pdf/controls/PdfViewCtrlTabBaseFragment", DoNotGenerateAcw=true)]
	internal class PdfViewCtrlTabBaseFragmentInvoker : PdfViewCtrlTabBaseFragment {

		/// <summary>
		/// Constructor the runtime uses to wrap an existing Java object. handle is the JNI
		/// reference, and transfer tells the base class how to treat ownership of that reference.
		/// </summary>
		public PdfViewCtrlTabBaseFragmentInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		/// <summary>
		/// Silences the trimming analyzer's IL2026 warning for this member, with the stated
		/// justification that trimming does not yet support Android assemblies.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode",
			Justification = "Trimming doesn't currently support Android assemblies, see https://github.com/xamarin/xamarin-android/issues/6543")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// Reports the managed peer type, this invoker, to the base class, which checks it
			// against the instance's runtime type when choosing how to dispatch binding calls.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Peer-member table for the Java fragment class, keyed by its JNI name. Every abstract
		/// member below resolves its Java method through this table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/controls/PdfViewCtrlTabBaseFragment", typeof (PdfViewCtrlTabBaseFragmentInvoker));

		/// <summary>
		/// These attributes hide the member from the debugger's variable view and from editor
		/// completion.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Because of this override, base-class member calls on an invoker instance use this
			// table and not the abstract class's own one.
			get { return _members; }
		}

		
		/// <summary>
		/// Abstract in the base class, so the invoker must supply it by asking the Java object for
		/// its content layout resource ID.
		/// </summary>
		protected override unsafe int ContentLayoutRes
		{
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='getContentLayoutRes' and count(parameter)=0]"
			[Register ("getContentLayoutRes", "()I", "GetGetContentLayoutResHandler")]
			get {
				const string __id = "getContentLayoutRes.()I";
				// InvokeAbstractInt32Method makes a virtual call, so the concrete Java subclass's
				// getContentLayoutRes runs. The null argument pointer means there are no
				// arguments.
				return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
			}
		}
		
		public override unsafe bool IsAnnotationMode {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='isAnnotationMode' and count(parameter)=0]"
			[Register ("isAnnotationMode", "()Z", "GetIsAnnotationModeHandler")]
			get {
				// ()Z means no parameters and a boolean result.
				const string __id = "isAnnotationMode.()Z";
				// Virtual call into the Java object; the jboolean result comes back as a C# bool.
				return _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='getGenericMotionEnabledViews' and count(parameter)=0]"
		[Register ("getGenericMotionEnabledViews", "()[Landroid/view/View;", "GetGetGenericMotionEnabledViewsHandler")]
		protected override unsafe global::Android.Views.View[] GetGenericMotionEnabledViews ()
		{
			// The result type [Landroid/view/View; is a Java array of View, returned here as a raw
			// object reference.
			const string __id = "getGenericMotionEnabledViews.()[Landroid/view/View;";
			// __rm holds a JNI local reference that must be released once it has been used.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			// GetArray turns the Java array into a managed View[]. TransferLocalRef hands
			// ownership of the local reference to GetArray, which releases it, so the reference
			// does not outlive the call.
			return (global::Android.Views.View[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Android.Views.View));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='onHideToolbars' and count(parameter)=0]"
		[Register ("onHideToolbars", "()Z", "GetOnHideToolbarsHandler")]
		public override unsafe bool OnHideToolbars ()
		{
			// ()Z: the Java onHideToolbars takes nothing and returns a boolean.
			const string __id = "onHideToolbars.()Z";
			// Forwards to the Java implementation and returns its result unchanged.
			return _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='preparingNavChange' and count(parameter)=0]"
		[Register ("preparingNavChange", "()V", "GetPreparingNavChangeHandler")]
		protected override unsafe void PreparingNavChange ()
		{
			// ()V means no arguments and no result, so the void variant is used with a null
			// argument pointer.
			const string __id = "preparingNavChange.()V";
			// Virtual dispatch, so the concrete Java subclass's preparingNavChange runs.
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='setThumbSliderVisible' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='boolean']]"
		[Register ("setThumbSliderVisible", "(ZZ)V", "GetSetThumbSliderVisible_ZZHandler")]
		public override unsafe void SetThumbSliderVisible (bool p0, bool p1)
		{
			// (ZZ)V declares two boolean parameters, and their order in the buffer must follow the
			// signature.
			const string __id = "setThumbSliderVisible.(ZZ)V";
			// Two-slot stack buffer, one JniArgumentValue for each parameter.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// Slot 0 carries p0, the first boolean in the Java signature.
			__args [0] = new JniArgumentValue (p0);
			// Slot 1 carries p1. Both values are booleans, so swapping the slots would still
			// compile but would give each value to the other Java parameter.
			__args [1] = new JniArgumentValue (p1);
			// Virtual call with the two-argument buffer; the Java method returns nothing.
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='sliderRefreshPageCount' and count(parameter)=0]"
		[Register ("sliderRefreshPageCount", "()V", "GetSliderRefreshPageCountHandler")]
		protected override unsafe void SliderRefreshPageCount ()
		{
			// ()V: no arguments and no result.
			const string __id = "sliderRefreshPageCount.()V";
			// Calls the Java implementation with a null argument pointer.
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='sliderSetReversed' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("sliderSetReversed", "(Z)V", "GetSliderSetReversed_ZHandler")]
		protected override unsafe void SliderSetReversed (bool p0)
		{
			// (Z)V: one boolean parameter.
			const string __id = "sliderSetReversed.(Z)V";
			// One-slot stack buffer that lives only for this call.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// p0 is stored as a JNI boolean in slot 0.
			__args [0] = new JniArgumentValue (p0);
			// Virtual call into the Java subclass with the single argument.
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='sliderSetVisibility' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("sliderSetVisibility", "(I)V", "GetSliderSetVisibility_IHandler")]
		protected override unsafe void SliderSetVisibility (int p0)
		{
			// (I)V: one Java int parameter. The value goes through unchanged, with no range check
			// at this layer.
			const string __id = "sliderSetVisibility.(I)V";
			// One-slot buffer for the int argument.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Stores p0 as a 32-bit JNI int.
			__args [0] = new JniArgumentValue (p0);
			// Forwards the int to the Java implementation.
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='PdfViewCtrlTabBaseFragment']/method[@name='sliderUpdateProgress' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("sliderUpdateProgress", "(I)V", "GetSliderUpdateProgress_IHandler")]
		protected override unsafe void SliderUpdateProgress (int p0)
		{
			// (I)V again; p0 goes to Java as a 32-bit int.
			const string __id = "sliderUpdateProgress.(I)V";
			// Stack buffer sized to the single parameter.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Slot 0 receives p0 unchanged.
			__args [0] = new JniArgumentValue (p0);
			// Virtual call into the Java subclass's sliderUpdateProgress.
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		}

	}
}
