/*
 * Exposes a Java tab layout control and its nested listener interface to C# through JNI, so
 * managed code can create the layout, call its Java methods and receive its callbacks. Calls from
 * C# go through one static peer-member table, which resolves and caches Java method IDs from name
 * and signature strings. Calls from Java arrive at static n_ entry points. Their delegates are
 * built lazily and found through the handler names in Register attributes, and each entry point
 * looks up the managed peer and dispatches to the virtual C# member. The invoker wraps Java
 * listener objects that have no managed peer, and the implementor turns listener callbacks into C#
 * events. Those events share one implementor per layout, held weakly and installed or cleared
 * through SetBookmarksTabsListener as handlers come and go.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace pdftron.PDF.Controls
{
	/// <summary>
	/// DoNotGenerateAcw marks the named Java class as one that already exists, so no Java wrapper
	/// class is produced for this type. The listed interfaces let the layout stand in as the
	/// listener for the annotation, outline and user bookmark dialog fragments.
	/// </summary>
	[global::Android.Runtime.Register ("com/pdftron/pdf/controls/BookmarksTabLayout", DoNotGenerateAcw=true)]
	public class BookmarksTabLayout : global::pdftron.PDF.Controls.CustomFragmentTabLayout, global::pdftron.PDF.Controls.AnnotationDialogFragment.IAnnotationDialogListener, global::pdftron.PDF.Controls.OutlineDialogFragment.IOutlineDialogListener, global::pdftron.PDF.Controls.UserBookmarkDialogFragment.IUserBookmarkDialogListener
	{
		/// <summary>
		/// Wraps a Java object that implements the listener interface but has no managed peer, so
		/// C# code can call its four methods. The runtime picks this type because the interface's
		/// Register attribute names it as the invoker.
		/// </summary>
		[global::Android.Runtime.Register ("com/pdftron/pdf/controls/BookmarksTabLayout$BookmarksTabsListener", DoNotGenerateAcw=true)]
		internal class IBookmarksTabsListenerInvoker : global::Java.Lang.Object, global::pdftron.PDF.Controls.BookmarksTabLayout.IBookmarksTabsListener
		{
			/// <summary>
			/// Peer-member table keyed by the Java interface name. It resolves that interface class
			/// once for the whole process and backs JniPeerMembers, ThresholdType and
			/// java_class_ref.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/pdftron/pdf/controls/BookmarksTabLayout$BookmarksTabsListener", typeof (IBookmarksTabsListenerInvoker));

			/// <summary>
			/// Handle of the interface class itself. Validate uses it to test instances; method
			/// lookups use class_ref instead, which is the concrete class of each wrapped object.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Global reference to the runtime class of the wrapped object, created in the
			/// constructor and deleted in Dispose. Method IDs below are looked up on this class, so
			/// they resolve against the object's actual implementation rather than the interface.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Returns the existing managed peer for the handle, or a new wrapper if there is none.
			/// With TransferLocalRef the caller's JNI reference is taken over; with DoNotTransfer
			/// it is left for the caller to release.
			/// </summary>
			public static global::pdftron.PDF.Controls.BookmarksTabLayout.IBookmarksTabsListener GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.BookmarksTabLayout.IBookmarksTabsListener> (handle, transfer);
			}

			/// <summary>
			/// Runs inside the constructor's base call, before the handle is stored, so an object
			/// that does not implement the listener interface is rejected with InvalidCastException
			/// before any wrapper exists. A matching handle is returned unchanged.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.pdftron.pdf.controls.BookmarksTabLayout.BookmarksTabsListener"));
				return handle;
			}

			/// <summary>
			/// Deletes the global class reference first and resets the field to IntPtr.Zero, so a
			/// second Dispose does not delete the reference twice. Only then does the base release
			/// the object handle.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Hidden from the debugger and editor completion. The runtime reads it to resolve
			/// members of this wrapper through the interface's peer table.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Returns the concrete class of the wrapped object rather than the interface class,
			/// matching the class used for the method IDs.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Reports the invoker type recorded in the peer table as the managed type for this
			/// wrapper.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Validate runs on the handle before the base constructor binds it. GetObjectClass
			/// then returns a local reference, which is promoted to a global one so it outlives
			/// this JNI frame. The local copy is deleted right away so it does not count against
			/// the local reference limit.
			/// </summary>
			public IBookmarksTabsListenerInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// Reads the handle through a Java.Lang.Object cast because the base constructor
				// has already bound it to this wrapper.
				IntPtr local_ref = global::Android.Runtime.JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				this.class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Delegate cache for the Java callback, shared by every invoker. It stays null until
			/// the runtime first asks for the handler.
			/// </summary>
			static Delegate cb_onAnnotationClicked_Lcom_pdftron_pdf_Annot_I;
			#pragma warning disable 0169
			/// <summary>
			/// Reached through the connector name in the interface's Register attribute when the
			/// runtime registers native methods. It builds the wrapped delegate on the first call
			/// and hands back the same delegate afterwards.
			/// </summary>
			static Delegate GetOnAnnotationClicked_Lcom_pdftron_pdf_Annot_IHandler ()
			{
				if (cb_onAnnotationClicked_Lcom_pdftron_pdf_Annot_I == null)
					cb_onAnnotationClicked_Lcom_pdftron_pdf_Annot_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_OnAnnotationClicked_Lcom_pdftron_pdf_Annot_I);
				return cb_onAnnotationClicked_Lcom_pdftron_pdf_Annot_I;
			}

			/// <summary>
			/// Entry point for a Java call to onAnnotationClicked on a managed implementation. Both
			/// handles are borrowed with DoNotTransfer because the Java caller owns them. The
			/// annotation becomes a managed Annot, or null when Java passed null, and pageNum
			/// arrives as a plain int.
			/// </summary>
			static void n_OnAnnotationClicked_Lcom_pdftron_pdf_Annot_I (IntPtr jnienv, IntPtr native__this, IntPtr native_annotation, int pageNum)
			{
				global::pdftron.PDF.Controls.BookmarksTabLayout.IBookmarksTabsListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.BookmarksTabLayout.IBookmarksTabsListener> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
				global::pdftronprivate.PDF.Annot annotation = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annot> (native_annotation, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
				__this.OnAnnotationClicked (annotation, pageNum);
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID for onAnnotationClicked on class_ref; IntPtr.Zero means it has not been
			/// looked up yet. It is cached per invoker instance because class_ref can differ from
			/// one wrapped object to the next.
			/// </summary>
			IntPtr id_onAnnotationClicked_Lcom_pdftron_pdf_Annot_I;
			/// <summary>
			/// Calls the Java method on the wrapped object. It looks up the ID on first use and
			/// packs the arguments into a stack-allocated JValue array in signature order. A null
			/// annotation is sent as IntPtr.Zero, so Java receives null.
			/// </summary>
			public unsafe void OnAnnotationClicked (global::pdftronprivate.PDF.Annot annotation, int pageNum)
			{
				if (id_onAnnotationClicked_Lcom_pdftron_pdf_Annot_I == IntPtr.Zero)
					id_onAnnotationClicked_Lcom_pdftron_pdf_Annot_I = JNIEnv.GetMethodID (class_ref, "onAnnotationClicked", "(Lcom/pdftron/pdf/Annot;I)V");
				global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [2];
				__args [0] = new JValue ((object)annotation == null ? IntPtr.Zero : ((global::Java.Lang.Object) annotation).Handle);
				__args [1] = new JValue (pageNum);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object)this).Handle, id_onAnnotationClicked_Lcom_pdftron_pdf_Annot_I, __args);
			}

			/// <summary>
			/// Delegate cache for the onExportAnnotations callback, filled on the first request and
			/// then reused.
			/// </summary>
			static Delegate cb_onExportAnnotations_Lcom_pdftron_pdf_PDFDoc_;
			#pragma warning disable 0169
			static Delegate GetOnExportAnnotations_Lcom_pdftron_pdf_PDFDoc_Handler ()
			{
				if (cb_onExportAnnotations_Lcom_pdftron_pdf_PDFDoc_ == null)
					cb_onExportAnnotations_Lcom_pdftron_pdf_PDFDoc_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnExportAnnotations_Lcom_pdftron_pdf_PDFDoc_);
				return cb_onExportAnnotations_Lcom_pdftron_pdf_PDFDoc_;
			}

			/// <summary>
			/// Same pattern with a single PDFDoc argument. A null Java document arrives here as a
			/// null outputDoc.
			/// </summary>
			static void n_OnExportAnnotations_Lcom_pdftron_pdf_PDFDoc_ (IntPtr jnienv, IntPtr native__this, IntPtr native_outputDoc)
			{
				global::pdftron.PDF.Controls.BookmarksTabLayout.IBookmarksTabsListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.BookmarksTabLayout.IBookmarksTabsListener> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
				global::pdftronprivate.PDF.PDFDoc outputDoc = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.PDFDoc> (native_outputDoc, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
				__this.OnExportAnnotations (outputDoc);
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance cache of the onExportAnnotations method ID, resolved on first call.
			/// </summary>
			IntPtr id_onExportAnnotations_Lcom_pdftron_pdf_PDFDoc_;
			/// <summary>
			/// Builds a one-element argument array. The signature string must match the Java method
			/// exactly, or the lookup on class_ref fails before any call is made.
			/// </summary>
			public unsafe void OnExportAnnotations (global::pdftronprivate.PDF.PDFDoc outputDoc)
			{
				if (id_onExportAnnotations_Lcom_pdftron_pdf_PDFDoc_ == IntPtr.Zero)
					id_onExportAnnotations_Lcom_pdftron_pdf_PDFDoc_ = JNIEnv.GetMethodID (class_ref, "onExportAnnotations", "(Lcom/pdftron/pdf/PDFDoc;)V");
				global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [1];
				__args [0] = new JValue ((object)outputDoc == null ? IntPtr.Zero : ((global::Java.Lang.Object) outputDoc).Handle);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object)this).Handle, id_onExportAnnotations_Lcom_pdftron_pdf_PDFDoc_, __args);
			}

			/// <summary>
			/// Delegate cache for onOutlineClicked, whose JNI marshal type takes two object
			/// handles.
			/// </summary>
			static Delegate cb_onOutlineClicked_Lcom_pdftron_pdf_Bookmark_Lcom_pdftron_pdf_Bookmark_;
			#pragma warning disable 0169
			static Delegate GetOnOutlineClicked_Lcom_pdftron_pdf_Bookmark_Lcom_pdftron_pdf_Bookmark_Handler ()
			{
				if (cb_onOutlineClicked_Lcom_pdftron_pdf_Bookmark_Lcom_pdftron_pdf_Bookmark_ == null)
					cb_onOutlineClicked_Lcom_pdftron_pdf_Bookmark_Lcom_pdftron_pdf_Bookmark_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnOutlineClicked_Lcom_pdftron_pdf_Bookmark_Lcom_pdftron_pdf_Bookmark_);
				return cb_onOutlineClicked_Lcom_pdftron_pdf_Bookmark_Lcom_pdftron_pdf_Bookmark_;
			}

			/// <summary>
			/// Converts both handles to Bookmark peers. The order, parent first and then bookmark,
			/// follows the Java signature and must be kept when forwarding.
			/// </summary>
			static void n_OnOutlineClicked_Lcom_pdftron_pdf_Bookmark_Lcom_pdftron_pdf_Bookmark_ (IntPtr jnienv, IntPtr native__this, IntPtr native_parent, IntPtr native_bookmark)
			{
				global::pdftron.PDF.Controls.BookmarksTabLayout.IBookmarksTabsListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.BookmarksTabLayout.IBookmarksTabsListener> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
				global::pdftronprivate.PDF.Bookmark parent = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Bookmark> (native_parent, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
				global::pdftronprivate.PDF.Bookmark bookmark = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Bookmark> (native_bookmark, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
				__this.OnOutlineClicked (parent, bookmark);
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance cache of the two-Bookmark method ID.
			/// </summary>
			IntPtr id_onOutlineClicked_Lcom_pdftron_pdf_Bookmark_Lcom_pdftron_pdf_Bookmark_;
			/// <summary>
			/// Packs parent into slot 0 and bookmark into slot 1. Swapping them would still match
			/// the signature, but the Java side would receive the arguments in reversed roles.
			/// </summary>
			public unsafe void OnOutlineClicked (global::pdftronprivate.PDF.Bookmark parent, global::pdftronprivate.PDF.Bookmark bookmark)
			{
				if (id_onOutlineClicked_Lcom_pdftron_pdf_Bookmark_Lcom_pdftron_pdf_Bookmark_ == IntPtr.Zero)
					id_onOutlineClicked_Lcom_pdftron_pdf_Bookmark_Lcom_pdftron_pdf_Bookmark_ = JNIEnv.GetMethodID (class_ref, "onOutlineClicked", "(Lcom/pdftron/pdf/Bookmark;Lcom/pdftron/pdf/Bookmark;)V");
				global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [2];
				__args [0] = new JValue ((object)parent == null ? IntPtr.Zero : ((global::Java.Lang.Object) parent).Handle);
				__args [1] = new JValue ((object)bookmark == null ? IntPtr.Zero : ((global::Java.Lang.Object) bookmark).Handle);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object)this).Handle, id_onOutlineClicked_Lcom_pdftron_pdf_Bookmark_Lcom_pdftron_pdf_Bookmark_, __args);
			}

			/// <summary>
			/// Delegate cache for the int-only onUserBookmarkClick callback.
			/// </summary>
			static Delegate cb_onUserBookmarkClick_I;
			#pragma warning disable 0169
			static Delegate GetOnUserBookmarkClick_IHandler ()
			{
				if (cb_onUserBookmarkClick_I == null)
					cb_onUserBookmarkClick_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_OnUserBookmarkClick_I);
				return cb_onUserBookmarkClick_I;
			}

			/// <summary>
			/// Only the listener handle is converted; the int needs no marshaling.
			/// </summary>
			static void n_OnUserBookmarkClick_I (IntPtr jnienv, IntPtr native__this, int pageNum)
			{
				global::pdftron.PDF.Controls.BookmarksTabLayout.IBookmarksTabsListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.BookmarksTabLayout.IBookmarksTabsListener> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
				__this.OnUserBookmarkClick (pageNum);
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance cache of the onUserBookmarkClick method ID.
			/// </summary>
			IntPtr id_onUserBookmarkClick_I;
			/// <summary>
			/// Takes no object arguments, so nothing is null-checked. pageNum is passed unchanged:
			/// a 3 from C# is the 3 Java receives, with no shift between zero- and one-based
			/// numbering.
			/// </summary>
			public unsafe void OnUserBookmarkClick (int pageNum)
			{
				if (id_onUserBookmarkClick_I == IntPtr.Zero)
					id_onUserBookmarkClick_I = JNIEnv.GetMethodID (class_ref, "onUserBookmarkClick", "(I)V");
				global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [1];
				__args [0] = new JValue (pageNum);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object)this).Handle, id_onUserBookmarkClick_I, __args);
			}

		}

		/// <summary>
		/// Carries the annotation and page number from one onAnnotationClicked callback to the C#
		/// event handlers. Values are stored as received, so Annotation may be null.
		/// </summary>
		public class AnnotationClickedEventArgs : global::System.EventArgs
		{
			global::pdftronprivate.PDF.Annot annotation;
			int pageNum;

			public AnnotationClickedEventArgs (global::pdftronprivate.PDF.Annot annotation, int pageNum)
			{
				this.annotation = annotation;
				this.pageNum = pageNum;
			}

			public global::pdftronprivate.PDF.Annot Annotation {
				get { return annotation; }
			}

			public int PageNum {
				get { return pageNum; }
			}
		}

		/// <summary>
		/// Carries the document passed to onExportAnnotations. OutputDoc is the same managed peer
		/// the callback received.
		/// </summary>
		public class ExportAnnotationsEventArgs : global::System.EventArgs
		{
			global::pdftronprivate.PDF.PDFDoc outputDoc;

			public ExportAnnotationsEventArgs (global::pdftronprivate.PDF.PDFDoc outputDoc)
			{
				this.outputDoc = outputDoc;
			}

			public global::pdftronprivate.PDF.PDFDoc OutputDoc {
				get { return outputDoc; }
			}
		}

		/// <summary>
		/// Holds both Bookmark arguments of onOutlineClicked in their Java order, parent first.
		/// </summary>
		public class OutlineClickedEventArgs : global::System.EventArgs
		{
			global::pdftronprivate.PDF.Bookmark parent;
			global::pdftronprivate.PDF.Bookmark bookmark;

			public OutlineClickedEventArgs (global::pdftronprivate.PDF.Bookmark parent, global::pdftronprivate.PDF.Bookmark bookmark)
			{
				this.parent = parent;
				this.bookmark = bookmark;
			}

			public global::pdftronprivate.PDF.Bookmark Parent {
				get { return parent; }
			}

			public global::pdftronprivate.PDF.Bookmark Bookmark {
				get { return bookmark; }
			}
		}

		/// <summary>
		/// Holds the page number of onUserBookmarkClick exactly as the callback received it.
		/// </summary>
		public class UserBookmarkClickEventArgs : global::System.EventArgs
		{
			int pageNum;

			public UserBookmarkClickEventArgs (int pageNum)
			{
				this.pageNum = pageNum;
			}

			public int PageNum {
				get { return pageNum; }
			}
		}

		/// <summary>
		/// Managed side of a Java class registered under the mono/ name. One instance is the single
		/// Java listener object behind all four C# events, and each Java callback is routed to the
		/// matching delegate field.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/pdftron/pdf/controls/BookmarksTabLayout_BookmarksTabsListenerImplementor")]
		internal sealed class IBookmarksTabsListenerImplementor : global::Java.Lang.Object, global::pdftron.PDF.Controls.BookmarksTabLayout.IBookmarksTabsListener
		{
			/// <summary>
			/// Object passed as the sender to every handler. The layout's factory method passes the
			/// layout itself.
			/// </summary>
			object sender;

			/// <summary>
			/// StartCreateInstance creates the Java object for the no-argument constructor, and the
			/// base takes over its local reference with TransferLocalRef. FinishCreateInstance then
			/// completes construction on the handle now bound to this peer. sender is stored only
			/// afterwards.
			/// </summary>
			public IBookmarksTabsListenerImplementor (object sender) :
				base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/pdftron/pdf/controls/BookmarksTabLayout_BookmarksTabsListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

			/// <summary>
			/// Combined delegate of every AnnotationClicked subscriber; null when none remain.
			/// </summary>
			public global::System.EventHandler<global::pdftron.PDF.Controls.BookmarksTabLayout.AnnotationClickedEventArgs> OnAnnotationClickedHandler;
			/// <summary>
			/// Copies the field to a local before testing it, so a handler removed on another
			/// thread between the test and the call cannot cause a null invocation. Each callback
			/// builds a fresh AnnotationClickedEventArgs.
			/// </summary>
			public void OnAnnotationClicked (global::pdftronprivate.PDF.Annot annotation, int pageNum)
			{
				global::System.EventHandler<global::pdftron.PDF.Controls.BookmarksTabLayout.AnnotationClickedEventArgs> handler = OnAnnotationClickedHandler;
				if (handler != null)
					handler (this.sender, new global::pdftron.PDF.Controls.BookmarksTabLayout.AnnotationClickedEventArgs (annotation, pageNum));
			}

			/// <summary>
			/// Combined delegate of every ExportAnnotations subscriber.
			/// </summary>
			public global::System.EventHandler<global::pdftron.PDF.Controls.BookmarksTabLayout.ExportAnnotationsEventArgs> OnExportAnnotationsHandler;
			/// <summary>
			/// With no subscribers the callback is dropped without effect, even though the Java
			/// side still holds this listener.
			/// </summary>
			public void OnExportAnnotations (global::pdftronprivate.PDF.PDFDoc outputDoc)
			{
				global::System.EventHandler<global::pdftron.PDF.Controls.BookmarksTabLayout.ExportAnnotationsEventArgs> handler = OnExportAnnotationsHandler;
				if (handler != null)
					handler (this.sender, new global::pdftron.PDF.Controls.BookmarksTabLayout.ExportAnnotationsEventArgs (outputDoc));
			}

			/// <summary>
			/// Combined delegate of every OutlineClicked subscriber.
			/// </summary>
			public global::System.EventHandler<global::pdftron.PDF.Controls.BookmarksTabLayout.OutlineClickedEventArgs> OnOutlineClickedHandler;
			/// <summary>
			/// Forwards parent and bookmark in the same order into OutlineClickedEventArgs.
			/// </summary>
			public void OnOutlineClicked (global::pdftronprivate.PDF.Bookmark parent, global::pdftronprivate.PDF.Bookmark bookmark)
			{
				global::System.EventHandler<global::pdftron.PDF.Controls.BookmarksTabLayout.OutlineClickedEventArgs> handler = OnOutlineClickedHandler;
				if (handler != null)
					handler (this.sender, new global::pdftron.PDF.Controls.BookmarksTabLayout.OutlineClickedEventArgs (parent, bookmark));
			}

			/// <summary>
			/// Combined delegate of every UserBookmarkClick subscriber.
			/// </summary>
			public global::System.EventHandler<global::pdftron.PDF.Controls.BookmarksTabLayout.UserBookmarkClickEventArgs> OnUserBookmarkClickHandler;
			/// <summary>
			/// Wraps the page number in UserBookmarkClickEventArgs with this.sender as the source.
			/// </summary>
			public void OnUserBookmarkClick (int pageNum)
			{
				global::System.EventHandler<global::pdftron.PDF.Controls.BookmarksTabLayout.UserBookmarkClickEventArgs> handler = OnUserBookmarkClickHandler;
				if (handler != null)
					handler (this.sender, new global::pdftron.PDF.Controls.BookmarksTabLayout.UserBookmarkClickEventArgs (pageNum));
			}

			/// <summary>
			/// True only when all four delegate fields are null. The remove accessors use it to
			/// decide when to detach this implementor from the Java layout, so any delegate field
			/// added here must also be tested here, or the listener would be cleared while that
			/// field still has subscribers.
			/// </summary>
			internal static bool __IsEmpty (IBookmarksTabsListenerImplementor value)
			{
				return value.OnAnnotationClickedHandler == null && value.OnExportAnnotationsHandler == null && value.OnOutlineClickedHandler == null && value.OnUserBookmarkClickHandler == null;
			}
		}

		/// <summary>
		/// The third Register argument names the invoker type that wraps Java objects of this
		/// interface when they have no managed peer.
		/// </summary>
		[global::Android.Runtime.Register ("com/pdftron/pdf/controls/BookmarksTabLayout$BookmarksTabsListener", "", "pdftron.PDF.Controls.BookmarksTabLayout/IBookmarksTabsListenerInvoker")]
		public interface IBookmarksTabsListener : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable
		{
			/// <summary>
			/// The connector string names the static handler getter and the type that holds it.
			/// Registering a managed implementation therefore binds Java's onAnnotationClicked to
			/// the invoker's n_ entry point.
			/// </summary>
			[global::Android.Runtime.Register ("onAnnotationClicked", "(Lcom/pdftron/pdf/Annot;I)V", "GetOnAnnotationClicked_Lcom_pdftron_pdf_Annot_IHandler:pdftron.PDF.Controls.BookmarksTabLayout/IBookmarksTabsListenerInvoker, PDFViewCtrlTools")]
			void OnAnnotationClicked (global::pdftronprivate.PDF.Annot annotation, int pageNum);

			/// <summary>
			/// Connector for onExportAnnotations; same resolution as above.
			/// </summary>
			[global::Android.Runtime.Register ("onExportAnnotations", "(Lcom/pdftron/pdf/PDFDoc;)V", "GetOnExportAnnotations_Lcom_pdftron_pdf_PDFDoc_Handler:pdftron.PDF.Controls.BookmarksTabLayout/IBookmarksTabsListenerInvoker, PDFViewCtrlTools")]
			void OnExportAnnotations (global::pdftronprivate.PDF.PDFDoc outputDoc);

			/// <summary>
			/// Connector for onOutlineClicked; the two Bookmark parameters keep the Java order.
			/// </summary>
			[global::Android.Runtime.Register ("onOutlineClicked", "(Lcom/pdftron/pdf/Bookmark;Lcom/pdftron/pdf/Bookmark;)V", "GetOnOutlineClicked_Lcom_pdftron_pdf_Bookmark_Lcom_pdftron_pdf_Bookmark_Handler:pdftron.PDF.Controls.BookmarksTabLayout/IBookmarksTabsListenerInvoker, PDFViewCtrlTools")]
			void OnOutlineClicked (global::pdftronprivate.PDF.Bookmark parent, global::pdftronprivate.PDF.Bookmark bookmark);

			/// <summary>
			/// Connector for onUserBookmarkClick, the listener method. It is not the layout's own
			/// onUserBookmarkClicked.
			/// </summary>
			[global::Android.Runtime.Register ("onUserBookmarkClick", "(I)V", "GetOnUserBookmarkClick_IHandler:pdftron.PDF.Controls.BookmarksTabLayout/IBookmarksTabsListenerInvoker, PDFViewCtrlTools")]
			void OnUserBookmarkClick (int pageNum);
		}

		/// <summary>
		/// Peer-member table for the layout's Java class. It caches method IDs keyed by the
		/// name.signature strings in each member and is shared by all instances and by the static
		/// methods.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/pdftron/pdf/controls/BookmarksTabLayout", typeof (global::pdftron.PDF.Controls.BookmarksTabLayout));

		/// <summary>
		/// Hides the base class's class_ref so that code naming class_ref here gets the layout's
		/// own Java class.
		/// </summary>
		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Weak reference to the analytics listener implementor created by the AnalyticsEvent
		/// accessors. If it is empty or its target has been collected, the next add creates a new
		/// one.
		/// </summary>
		WeakReference weak_implementor_SetAnalyticsEventListener;
		/// <summary>
		/// Weak reference to the single implementor shared by all four listener events. EventHelper
		/// reuses it while its target is alive and creates a new one otherwise.
		/// </summary>
		WeakReference weak_implementor_SetBookmarksTabsListener;

		/// <summary>
		/// Gives the runtime the layout's peer table for member resolution.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override  global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Always the layout's own Java class, unlike the invoker, whose class depends on the
		/// wrapped object.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// The managed type recorded in the layout's peer table.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java layout that already exists. transfer decides whether
		/// the given reference is taken over or only borrowed.
		/// </summary>
		protected BookmarksTabLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe BookmarksTabLayout (global::Android.Content.Context context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The JNI signature of the Java constructor to run; it also keys the cached
			// constructor ID.
			const string __id = "(Landroid/content/Context;)V";

			// A non-zero handle here means the Java object already exists and the runtime is only
			// attaching this managed peer, so creating a second Java object must be skipped.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null context is sent as Java null rather than throwing here.
				__args [0] = new JniArgumentValue ((object)context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// Passes the runtime type so that a C# subclass is created as its own Java class
				// instead of the base Java class, which keeps its overrides reachable from Java.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				// Binds the new local reference to this peer before the constructor finishes, so
				// callbacks made during Java construction can find the managed object.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Keeps context reachable until the JNI call returns, because only its raw handle
				// was passed and the collector could otherwise finalize it during the call.
				global::System.GC.KeepAlive (context);
			}
		}

		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
		public unsafe BookmarksTabLayout (global::Android.Content.Context context, global::Android.Util.IAttributeSet attrs) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Signature for the context-and-attributes constructor, the form used when a layout is
			// inflated with attributes.
			const string __id = "(Landroid/content/Context;Landroid/util/AttributeSet;)V";

			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((object)context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// A null attrs becomes Java null in the same way as a null context.
				__args [1] = new JniArgumentValue ((object)attrs == null ? IntPtr.Zero : ((global::Java.Lang.Object) attrs).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (context);
				// attrs is kept alive for the same reason as context: only its handle crossed into
				// Java.
				global::System.GC.KeepAlive (attrs);
			}
		}

		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", "")]
		public unsafe BookmarksTabLayout (global::Android.Content.Context context, global::Android.Util.IAttributeSet attrs, int defStyleAttr) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Signature for the three-argument constructor, which adds defStyleAttr.
			const string __id = "(Landroid/content/Context;Landroid/util/AttributeSet;I)V";

			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((object)context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue ((object)attrs == null ? IntPtr.Zero : ((global::Java.Lang.Object) attrs).Handle);
				// defStyleAttr is passed as a plain int and is not validated here.
				__args [2] = new JniArgumentValue (defStyleAttr);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Only the two object arguments need KeepAlive; defStyleAttr is a value, not a
				// handle.
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (attrs);
			}
		}

		/// <summary>
		/// Delegate cache so that a Java call to getTabLayoutBackgroundDialog can reach a C#
		/// override of TabLayoutBackgroundDialog.
		/// </summary>
		static Delegate cb_getTabLayoutBackgroundDialog;
		#pragma warning disable 0169
		static Delegate GetGetTabLayoutBackgroundDialogHandler ()
		{
			if (cb_getTabLayoutBackgroundDialog == null)
				cb_getTabLayoutBackgroundDialog = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetTabLayoutBackgroundDialog);
			return cb_getTabLayoutBackgroundDialog;
		}

		/// <summary>
		/// Java entry point: finds the managed layout and reads the virtual property, so an
		/// override's value is what Java receives.
		/// </summary>
		static int n_GetTabLayoutBackgroundDialog (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.BookmarksTabLayout __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.BookmarksTabLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.TabLayoutBackgroundDialog;
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads the int from the Java getter and returns it as Java gives it, with no conversion
		/// or range check.
		/// </summary>
		public virtual unsafe int TabLayoutBackgroundDialog {
			[global::Android.Runtime.Register ("getTabLayoutBackgroundDialog", "()I", "GetGetTabLayoutBackgroundDialogHandler")]
			get {
				// The id string is the Java name and JNI signature joined by a dot. The peer table
				// resolves the method ID from it on first use and caches it.
				const string __id = "getTabLayoutBackgroundDialog.()I";
				try {
					// Java.Interop makes a virtual call when this object's type is the declaring
					// type, and otherwise a non-virtual call on the Java class. A C# override that
					// reads base therefore reaches the Java getter instead of calling itself
					// again. The empty finally block holds nothing because no arguments are
					// passed.
					return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the sheet variant of the background getter.
		/// </summary>
		static Delegate cb_getTabLayoutBackgroundSheet;
		#pragma warning disable 0169
		static Delegate GetGetTabLayoutBackgroundSheetHandler ()
		{
			if (cb_getTabLayoutBackgroundSheet == null)
				cb_getTabLayoutBackgroundSheet = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetTabLayoutBackgroundSheet);
			return cb_getTabLayoutBackgroundSheet;
		}

		/// <summary>
		/// Returns the managed property's value to Java unchanged.
		/// </summary>
		static int n_GetTabLayoutBackgroundSheet (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.BookmarksTabLayout __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.BookmarksTabLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.TabLayoutBackgroundSheet;
		}
#pragma warning restore 0169

		/// <summary>
		/// Bound to getTabLayoutBackgroundSheet, with the same lookup and dispatch as
		/// TabLayoutBackgroundDialog.
		/// </summary>
		public virtual unsafe int TabLayoutBackgroundSheet {
			[global::Android.Runtime.Register ("getTabLayoutBackgroundSheet", "()I", "GetGetTabLayoutBackgroundSheetHandler")]
			get {
				const string __id = "getTabLayoutBackgroundSheet.()I";
				try {
					return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the dialog tint getter.
		/// </summary>
		static Delegate cb_getTabTintColorDialog;
		#pragma warning disable 0169
		static Delegate GetGetTabTintColorDialogHandler ()
		{
			if (cb_getTabTintColorDialog == null)
				cb_getTabTintColorDialog = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetTabTintColorDialog);
			return cb_getTabTintColorDialog;
		}

		/// <summary>
		/// Reads TabTintColorDialog on the managed peer so an override answers the Java call.
		/// </summary>
		static int n_GetTabTintColorDialog (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.BookmarksTabLayout __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.BookmarksTabLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.TabTintColorDialog;
		}
#pragma warning restore 0169

		/// <summary>
		/// Bound to getTabTintColorDialog, returning the Java int as is.
		/// </summary>
		public virtual unsafe int TabTintColorDialog {
			[global::Android.Runtime.Register ("getTabTintColorDialog", "()I", "GetGetTabTintColorDialogHandler")]
			get {
				const string __id = "getTabTintColorDialog.()I";
				try {
					return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the sheet tint getter.
		/// </summary>
		static Delegate cb_getTabTintColorSheet;
		#pragma warning disable 0169
		static Delegate GetGetTabTintColorSheetHandler ()
		{
			if (cb_getTabTintColorSheet == null)
				cb_getTabTintColorSheet = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetTabTintColorSheet);
			return cb_getTabTintColorSheet;
		}

		/// <summary>
		/// Reads TabTintColorSheet on the managed peer.
		/// </summary>
		static int n_GetTabTintColorSheet (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.BookmarksTabLayout __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.BookmarksTabLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.TabTintColorSheet;
		}
#pragma warning restore 0169

		/// <summary>
		/// Bound to getTabTintColorSheet; the dialog and sheet variants are separate Java methods
		/// with separate cached IDs.
		/// </summary>
		public virtual unsafe int TabTintColorSheet {
			[global::Android.Runtime.Register ("getTabTintColorSheet", "()I", "GetGetTabTintColorSheetHandler")]
			get {
				const string __id = "getTabTintColorSheet.()I";
				try {
					return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the selected-tint dialog getter.
		/// </summary>
		static Delegate cb_getTabTintSelectedColorDialog;
		#pragma warning disable 0169
		static Delegate GetGetTabTintSelectedColorDialogHandler ()
		{
			if (cb_getTabTintSelectedColorDialog == null)
				cb_getTabTintSelectedColorDialog = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetTabTintSelectedColorDialog);
			return cb_getTabTintSelectedColorDialog;
		}

		/// <summary>
		/// Reads TabTintSelectedColorDialog on the managed peer.
		/// </summary>
		static int n_GetTabTintSelectedColorDialog (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.BookmarksTabLayout __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.BookmarksTabLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.TabTintSelectedColorDialog;
		}
#pragma warning restore 0169

		/// <summary>
		/// Bound to getTabTintSelectedColorDialog, returning the int unchanged.
		/// </summary>
		public virtual unsafe int TabTintSelectedColorDialog {
			[global::Android.Runtime.Register ("getTabTintSelectedColorDialog", "()I", "GetGetTabTintSelectedColorDialogHandler")]
			get {
				const string __id = "getTabTintSelectedColorDialog.()I";
				try {
					return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the selected-tint sheet getter.
		/// </summary>
		static Delegate cb_getTabTintSelectedColorSheet;
		#pragma warning disable 0169
		static Delegate GetGetTabTintSelectedColorSheetHandler ()
		{
			if (cb_getTabTintSelectedColorSheet == null)
				cb_getTabTintSelectedColorSheet = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetTabTintSelectedColorSheet);
			return cb_getTabTintSelectedColorSheet;
		}

		/// <summary>
		/// Reads TabTintSelectedColorSheet on the managed peer.
		/// </summary>
		static int n_GetTabTintSelectedColorSheet (IntPtr jnienv, IntPtr native__this)
		{
			global::pdftron.PDF.Controls.BookmarksTabLayout __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.BookmarksTabLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.TabTintSelectedColorSheet;
		}
#pragma warning restore 0169

		/// <summary>
		/// Bound to getTabTintSelectedColorSheet, the last of the six int getters, all of which
		/// share one lookup pattern.
		/// </summary>
		public virtual unsafe int TabTintSelectedColorSheet {
			[global::Android.Runtime.Register ("getTabTintSelectedColorSheet", "()I", "GetGetTabTintSelectedColorSheetHandler")]
			get {
				const string __id = "getTabTintSelectedColorSheet.()I";
				try {
					return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='BookmarksTabLayout']/method[@name='getNavigationId' and count(parameter)=1 and parameter[1][@type='com.google.android.material.tabs.TabLayout.Tab']]"
		[global::Android.Runtime.Register ("getNavigationId", "(Lcom/google/android/material/tabs/TabLayout$Tab;)I", "")]
		public static unsafe int GetNavigationId (global::Google.Android.Material.Tabs.TabLayout.Tab tab)
		{
			// Static call with no instance, so there is no virtual dispatch and no handler for
			// Java to call back into. A null tab is sent as Java null.
			const string __id = "getNavigationId.(Lcom/google/android/material/tabs/TabLayout$Tab;)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((object)tab == null ? IntPtr.Zero : ((global::Java.Lang.Object) tab).Handle);
				// Returns whatever int the Java method computes for the tab, with no mapping on
				// the C# side.
				var __rm = _members.StaticMethods.InvokeInt32Method (__id, __args);
				return __rm;
			} finally {
				// Keeps tab alive until the static call has returned.
				global::System.GC.KeepAlive (tab);
			}
		}

		/// <summary>
		/// Delegate cache for the layout's own onAnnotationClicked, separate from the listener
		/// interface's method of the same name.
		/// </summary>
		static Delegate cb_onAnnotationClicked_Lcom_pdftron_pdf_Annot_I;
		#pragma warning disable 0169
		static Delegate GetOnAnnotationClicked_Lcom_pdftron_pdf_Annot_IHandler ()
		{
			if (cb_onAnnotationClicked_Lcom_pdftron_pdf_Annot_I == null)
				cb_onAnnotationClicked_Lcom_pdftron_pdf_Annot_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_OnAnnotationClicked_Lcom_pdftron_pdf_Annot_I);
			return cb_onAnnotationClicked_Lcom_pdftron_pdf_Annot_I;
		}

		/// <summary>
		/// Lets Java's call to onAnnotationClicked on this layout reach a C# override. The
		/// annotation handle is borrowed, not owned.
		/// </summary>
		static void n_OnAnnotationClicked_Lcom_pdftron_pdf_Annot_I (IntPtr jnienv, IntPtr native__this, IntPtr native_annotation, int pageNum)
		{
			global::pdftron.PDF.Controls.BookmarksTabLayout __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.BookmarksTabLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftronprivate.PDF.Annot annotation = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Annot> (native_annotation, JniHandleOwnership.DoNotTransfer);
			__this.OnAnnotationClicked (annotation, pageNum);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='BookmarksTabLayout']/method[@name='onAnnotationClicked' and count(parameter)=2 and parameter[1][@type='com.pdftron.pdf.Annot'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("onAnnotationClicked", "(Lcom/pdftron/pdf/Annot;I)V", "GetOnAnnotationClicked_Lcom_pdftron_pdf_Annot_IHandler")]
		public virtual unsafe void OnAnnotationClicked (global::pdftronprivate.PDF.Annot annotation, int pageNum)
		{
			// Forwards the annotation and page to the Java layout's method. Whatever that method
			// does with them is decided on the Java side; this wrapper only marshals the two
			// arguments.
			const string __id = "onAnnotationClicked.(Lcom/pdftron/pdf/Annot;I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null annotation becomes Java null; pageNum goes as a plain int in slot 1.
				__args [0] = new JniArgumentValue ((object)annotation == null ? IntPtr.Zero : ((global::Java.Lang.Object) annotation).Handle);
				__args [1] = new JniArgumentValue (pageNum);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (annotation);
			}
		}

		/// <summary>
		/// Delegate cache for the layout's onExportAnnotations callback.
		/// </summary>
		static Delegate cb_onExportAnnotations_Lcom_pdftron_pdf_PDFDoc_;
		#pragma warning disable 0169
		static Delegate GetOnExportAnnotations_Lcom_pdftron_pdf_PDFDoc_Handler ()
		{
			if (cb_onExportAnnotations_Lcom_pdftron_pdf_PDFDoc_ == null)
				cb_onExportAnnotations_Lcom_pdftron_pdf_PDFDoc_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnExportAnnotations_Lcom_pdftron_pdf_PDFDoc_);
			return cb_onExportAnnotations_Lcom_pdftron_pdf_PDFDoc_;
		}

		/// <summary>
		/// Converts the document handle and dispatches to the virtual method, so an override sees
		/// the same document Java passed.
		/// </summary>
		static void n_OnExportAnnotations_Lcom_pdftron_pdf_PDFDoc_ (IntPtr jnienv, IntPtr native__this, IntPtr native_outputDoc)
		{
			global::pdftron.PDF.Controls.BookmarksTabLayout __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.BookmarksTabLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftronprivate.PDF.PDFDoc outputDoc = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.PDFDoc> (native_outputDoc, JniHandleOwnership.DoNotTransfer);
			__this.OnExportAnnotations (outputDoc);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='BookmarksTabLayout']/method[@name='onExportAnnotations' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.PDFDoc']]"
		[global::Android.Runtime.Register ("onExportAnnotations", "(Lcom/pdftron/pdf/PDFDoc;)V", "GetOnExportAnnotations_Lcom_pdftron_pdf_PDFDoc_Handler")]
		public virtual unsafe void OnExportAnnotations (global::pdftronprivate.PDF.PDFDoc outputDoc)
		{
			// Sends the document handle to the Java method, or null when outputDoc is null.
			const string __id = "onExportAnnotations.(Lcom/pdftron/pdf/PDFDoc;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((object)outputDoc == null ? IntPtr.Zero : ((global::Java.Lang.Object) outputDoc).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (outputDoc);
			}
		}

		/// <summary>
		/// Delegate cache for onMenuItemClicked, whose marshal type returns a JNI boolean.
		/// </summary>
		static Delegate cb_onMenuItemClicked_Landroid_view_MenuItem_Landroidx_fragment_app_Fragment_;
		#pragma warning disable 0169
		static Delegate GetOnMenuItemClicked_Landroid_view_MenuItem_Landroidx_fragment_app_Fragment_Handler ()
		{
			if (cb_onMenuItemClicked_Landroid_view_MenuItem_Landroidx_fragment_app_Fragment_ == null)
				cb_onMenuItemClicked_Landroid_view_MenuItem_Landroidx_fragment_app_Fragment_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_OnMenuItemClicked_Landroid_view_MenuItem_Landroidx_fragment_app_Fragment_);
			return cb_onMenuItemClicked_Landroid_view_MenuItem_Landroidx_fragment_app_Fragment_;
		}

		/// <summary>
		/// Hands the bool from the C# method back to Java unchanged, so an override decides the
		/// value Java sees.
		/// </summary>
		static bool n_OnMenuItemClicked_Landroid_view_MenuItem_Landroidx_fragment_app_Fragment_ (IntPtr jnienv, IntPtr native__this, IntPtr native_item, IntPtr native_fragment)
		{
			global::pdftron.PDF.Controls.BookmarksTabLayout __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.BookmarksTabLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.IMenuItem item = global::Java.Lang.Object.GetObject<global::Android.Views.IMenuItem> (native_item, JniHandleOwnership.DoNotTransfer);
			global::AndroidX.Fragment.App.Fragment fragment = global::Java.Lang.Object.GetObject<global::AndroidX.Fragment.App.Fragment> (native_fragment, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.OnMenuItemClicked (item, fragment);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='BookmarksTabLayout']/method[@name='onMenuItemClicked' and count(parameter)=2 and parameter[1][@type='android.view.MenuItem'] and parameter[2][@type='androidx.fragment.app.Fragment']]"
		[global::Android.Runtime.Register ("onMenuItemClicked", "(Landroid/view/MenuItem;Landroidx/fragment/app/Fragment;)Z", "GetOnMenuItemClicked_Landroid_view_MenuItem_Landroidx_fragment_app_Fragment_Handler")]
		public virtual unsafe bool OnMenuItemClicked (global::Android.Views.IMenuItem item, global::AndroidX.Fragment.App.Fragment fragment)
		{
			// Forwards the menu item and fragment in Java order. Either one may be null and is
			// then sent as Java null.
			const string __id = "onMenuItemClicked.(Landroid/view/MenuItem;Landroidx/fragment/app/Fragment;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((object)item == null ? IntPtr.Zero : ((global::Java.Lang.Object) item).Handle);
				__args [1] = new JniArgumentValue ((object)fragment == null ? IntPtr.Zero : ((global::Java.Lang.Object) fragment).Handle);
				// Returns the Java method's result; InvokeVirtualBooleanMethod converts the JNI
				// boolean to a C# bool.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Both arguments stay reachable until the call returns, since only their handles
				// were passed.
				global::System.GC.KeepAlive (item);
				global::System.GC.KeepAlive (fragment);
			}
		}

		/// <summary>
		/// Delegate cache for the layout's own onOutlineClicked.
		/// </summary>
		static Delegate cb_onOutlineClicked_Lcom_pdftron_pdf_Bookmark_Lcom_pdftron_pdf_Bookmark_;
		#pragma warning disable 0169
		static Delegate GetOnOutlineClicked_Lcom_pdftron_pdf_Bookmark_Lcom_pdftron_pdf_Bookmark_Handler ()
		{
			if (cb_onOutlineClicked_Lcom_pdftron_pdf_Bookmark_Lcom_pdftron_pdf_Bookmark_ == null)
				cb_onOutlineClicked_Lcom_pdftron_pdf_Bookmark_Lcom_pdftron_pdf_Bookmark_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnOutlineClicked_Lcom_pdftron_pdf_Bookmark_Lcom_pdftron_pdf_Bookmark_);
			return cb_onOutlineClicked_Lcom_pdftron_pdf_Bookmark_Lcom_pdftron_pdf_Bookmark_;
		}

		/// <summary>
		/// Borrows both Bookmark handles and dispatches in parent, bookmark order.
		/// </summary>
		static void n_OnOutlineClicked_Lcom_pdftron_pdf_Bookmark_Lcom_pdftron_pdf_Bookmark_ (IntPtr jnienv, IntPtr native__this, IntPtr native_parent, IntPtr native_bookmark)
		{
			global::pdftron.PDF.Controls.BookmarksTabLayout __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.BookmarksTabLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftronprivate.PDF.Bookmark parent = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Bookmark> (native_parent, JniHandleOwnership.DoNotTransfer);
			global::pdftronprivate.PDF.Bookmark bookmark = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Bookmark> (native_bookmark, JniHandleOwnership.DoNotTransfer);
			__this.OnOutlineClicked (parent, bookmark);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='BookmarksTabLayout']/method[@name='onOutlineClicked' and count(parameter)=2 and parameter[1][@type='com.pdftron.pdf.Bookmark'] and parameter[2][@type='com.pdftron.pdf.Bookmark']]"
		[global::Android.Runtime.Register ("onOutlineClicked", "(Lcom/pdftron/pdf/Bookmark;Lcom/pdftron/pdf/Bookmark;)V", "GetOnOutlineClicked_Lcom_pdftron_pdf_Bookmark_Lcom_pdftron_pdf_Bookmark_Handler")]
		public virtual unsafe void OnOutlineClicked (global::pdftronprivate.PDF.Bookmark parent, global::pdftronprivate.PDF.Bookmark bookmark)
		{
			// Forwards parent and bookmark to the Java layout; slot order must match the
			// signature's order.
			const string __id = "onOutlineClicked.(Lcom/pdftron/pdf/Bookmark;Lcom/pdftron/pdf/Bookmark;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((object)parent == null ? IntPtr.Zero : ((global::Java.Lang.Object) parent).Handle);
				__args [1] = new JniArgumentValue ((object)bookmark == null ? IntPtr.Zero : ((global::Java.Lang.Object) bookmark).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (parent);
				global::System.GC.KeepAlive (bookmark);
			}
		}

		/// <summary>
		/// Delegate cache for onPrepareMenu, with two object arguments and no result.
		/// </summary>
		static Delegate cb_onPrepareMenu_Landroid_view_Menu_Landroidx_fragment_app_Fragment_;
		#pragma warning disable 0169
		static Delegate GetOnPrepareMenu_Landroid_view_Menu_Landroidx_fragment_app_Fragment_Handler ()
		{
			if (cb_onPrepareMenu_Landroid_view_Menu_Landroidx_fragment_app_Fragment_ == null)
				cb_onPrepareMenu_Landroid_view_Menu_Landroidx_fragment_app_Fragment_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnPrepareMenu_Landroid_view_Menu_Landroidx_fragment_app_Fragment_);
			return cb_onPrepareMenu_Landroid_view_Menu_Landroidx_fragment_app_Fragment_;
		}

		/// <summary>
		/// Converts the menu and fragment handles so a C# override receives managed peers.
		/// </summary>
		static void n_OnPrepareMenu_Landroid_view_Menu_Landroidx_fragment_app_Fragment_ (IntPtr jnienv, IntPtr native__this, IntPtr native_menu, IntPtr native_fragment)
		{
			global::pdftron.PDF.Controls.BookmarksTabLayout __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.BookmarksTabLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.IMenu menu = global::Java.Lang.Object.GetObject<global::Android.Views.IMenu> (native_menu, JniHandleOwnership.DoNotTransfer);
			global::AndroidX.Fragment.App.Fragment fragment = global::Java.Lang.Object.GetObject<global::AndroidX.Fragment.App.Fragment> (native_fragment, JniHandleOwnership.DoNotTransfer);
			__this.OnPrepareMenu (menu, fragment);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='BookmarksTabLayout']/method[@name='onPrepareMenu' and count(parameter)=2 and parameter[1][@type='android.view.Menu'] and parameter[2][@type='androidx.fragment.app.Fragment']]"
		[global::Android.Runtime.Register ("onPrepareMenu", "(Landroid/view/Menu;Landroidx/fragment/app/Fragment;)V", "GetOnPrepareMenu_Landroid_view_Menu_Landroidx_fragment_app_Fragment_Handler")]
		public virtual unsafe void OnPrepareMenu (global::Android.Views.IMenu menu, global::AndroidX.Fragment.App.Fragment fragment)
		{
			// Passes the menu and fragment to the Java method, each as null when absent.
			const string __id = "onPrepareMenu.(Landroid/view/Menu;Landroidx/fragment/app/Fragment;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((object)menu == null ? IntPtr.Zero : ((global::Java.Lang.Object) menu).Handle);
				__args [1] = new JniArgumentValue ((object)fragment == null ? IntPtr.Zero : ((global::Java.Lang.Object) fragment).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (menu);
				global::System.GC.KeepAlive (fragment);
			}
		}

		/// <summary>
		/// Delegate cache for onUserBookmarkClicked, the layout's int-argument callback.
		/// </summary>
		static Delegate cb_onUserBookmarkClicked_I;
		#pragma warning disable 0169
		static Delegate GetOnUserBookmarkClicked_IHandler ()
		{
			if (cb_onUserBookmarkClicked_I == null)
				cb_onUserBookmarkClicked_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_OnUserBookmarkClicked_I);
			return cb_onUserBookmarkClicked_I;
		}

		/// <summary>
		/// The int needs no conversion; only the layout peer is looked up.
		/// </summary>
		static void n_OnUserBookmarkClicked_I (IntPtr jnienv, IntPtr native__this, int pageNum)
		{
			global::pdftron.PDF.Controls.BookmarksTabLayout __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.BookmarksTabLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnUserBookmarkClicked (pageNum);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='BookmarksTabLayout']/method[@name='onUserBookmarkClicked' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("onUserBookmarkClicked", "(I)V", "GetOnUserBookmarkClicked_IHandler")]
		public virtual unsafe void OnUserBookmarkClicked (int pageNum)
		{
			// This is the layout's onUserBookmarkClicked, not the listener's onUserBookmarkClick.
			// It takes only an int, so nothing needs KeepAlive and the finally block is empty.
			const string __id = "onUserBookmarkClicked.(I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (pageNum);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache so that a Java-side call to setAnalyticsEventListener reaches a C#
		/// override.
		/// </summary>
		static Delegate cb_setAnalyticsEventListener_Lcom_pdftron_pdf_controls_NavigationListDialogFragment_AnalyticsEventListener_;
		#pragma warning disable 0169
		static Delegate GetSetAnalyticsEventListener_Lcom_pdftron_pdf_controls_NavigationListDialogFragment_AnalyticsEventListener_Handler ()
		{
			if (cb_setAnalyticsEventListener_Lcom_pdftron_pdf_controls_NavigationListDialogFragment_AnalyticsEventListener_ == null)
				cb_setAnalyticsEventListener_Lcom_pdftron_pdf_controls_NavigationListDialogFragment_AnalyticsEventListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetAnalyticsEventListener_Lcom_pdftron_pdf_controls_NavigationListDialogFragment_AnalyticsEventListener_);
			return cb_setAnalyticsEventListener_Lcom_pdftron_pdf_controls_NavigationListDialogFragment_AnalyticsEventListener_;
		}

		/// <summary>
		/// Wraps the incoming listener handle as the analytics listener interface, creating an
		/// invoker when it has no managed peer.
		/// </summary>
		static void n_SetAnalyticsEventListener_Lcom_pdftron_pdf_controls_NavigationListDialogFragment_AnalyticsEventListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::pdftron.PDF.Controls.BookmarksTabLayout __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.BookmarksTabLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftron.PDF.Controls.NavigationListDialogFragment.IAnalyticsEventListener listener = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.NavigationListDialogFragment.IAnalyticsEventListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.SetAnalyticsEventListener (listener);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='BookmarksTabLayout']/method[@name='setAnalyticsEventListener' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.controls.NavigationListDialogFragment.AnalyticsEventListener']]"
		[global::Android.Runtime.Register ("setAnalyticsEventListener", "(Lcom/pdftron/pdf/controls/NavigationListDialogFragment$AnalyticsEventListener;)V", "GetSetAnalyticsEventListener_Lcom_pdftron_pdf_controls_NavigationListDialogFragment_AnalyticsEventListener_Handler")]
		public virtual unsafe void SetAnalyticsEventListener (global::pdftron.PDF.Controls.NavigationListDialogFragment.IAnalyticsEventListener listener)
		{
			// Sends the listener handle, or Java null when listener is null. The AnalyticsEvent
			// remove accessor relies on that null path to detach the implementor.
			const string __id = "setAnalyticsEventListener.(Lcom/pdftron/pdf/controls/NavigationListDialogFragment$AnalyticsEventListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((object)listener == null ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (listener);
			}
		}

		/// <summary>
		/// Delegate cache for setBookmarksTabsListener.
		/// </summary>
		static Delegate cb_setBookmarksTabsListener_Lcom_pdftron_pdf_controls_BookmarksTabLayout_BookmarksTabsListener_;
		#pragma warning disable 0169
		static Delegate GetSetBookmarksTabsListener_Lcom_pdftron_pdf_controls_BookmarksTabLayout_BookmarksTabsListener_Handler ()
		{
			if (cb_setBookmarksTabsListener_Lcom_pdftron_pdf_controls_BookmarksTabLayout_BookmarksTabsListener_ == null)
				cb_setBookmarksTabsListener_Lcom_pdftron_pdf_controls_BookmarksTabLayout_BookmarksTabsListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetBookmarksTabsListener_Lcom_pdftron_pdf_controls_BookmarksTabLayout_BookmarksTabsListener_);
			return cb_setBookmarksTabsListener_Lcom_pdftron_pdf_controls_BookmarksTabLayout_BookmarksTabsListener_;
		}

		/// <summary>
		/// Converts the listener handle through the interface, which yields either an existing
		/// managed implementation or an invoker.
		/// </summary>
		static void n_SetBookmarksTabsListener_Lcom_pdftron_pdf_controls_BookmarksTabLayout_BookmarksTabsListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::pdftron.PDF.Controls.BookmarksTabLayout __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.BookmarksTabLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::pdftron.PDF.Controls.BookmarksTabLayout.IBookmarksTabsListener listener = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.BookmarksTabLayout.IBookmarksTabsListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			__this.SetBookmarksTabsListener (listener);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='BookmarksTabLayout']/method[@name='setBookmarksTabsListener' and count(parameter)=1 and parameter[1][@type='com.pdftron.pdf.controls.BookmarksTabLayout.BookmarksTabsListener']]"
		[global::Android.Runtime.Register ("setBookmarksTabsListener", "(Lcom/pdftron/pdf/controls/BookmarksTabLayout$BookmarksTabsListener;)V", "GetSetBookmarksTabsListener_Lcom_pdftron_pdf_controls_BookmarksTabLayout_BookmarksTabsListener_Handler")]
		public virtual unsafe void SetBookmarksTabsListener (global::pdftron.PDF.Controls.BookmarksTabLayout.IBookmarksTabsListener listener)
		{
			// Installs the listener on the Java layout. The four events call this with their
			// implementor on the first subscription and with null after the last handler is
			// removed, so direct calls and event subscriptions both go through this one method.
			const string __id = "setBookmarksTabsListener.(Lcom/pdftron/pdf/controls/BookmarksTabLayout$BookmarksTabsListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((object)listener == null ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (listener);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='BookmarksTabLayout']/method[@name='setDebug' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[global::Android.Runtime.Register ("setDebug", "(Z)V", "")]
		public static unsafe void SetDebug (bool debug)
		{
			// Static call with one boolean; there is no instance and no override path.
			const string __id = "setDebug.(Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (debug);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for setup, whose marshal type matches the context, manager, int, view
		/// control and bookmark signature.
		/// </summary>
		static Delegate cb_setup_Landroid_content_Context_Landroidx_fragment_app_FragmentManager_ILcom_pdftron_pdf_PDFViewCtrl_Lcom_pdftron_pdf_Bookmark_;
		#pragma warning disable 0169
		static Delegate GetSetup_Landroid_content_Context_Landroidx_fragment_app_FragmentManager_ILcom_pdftron_pdf_PDFViewCtrl_Lcom_pdftron_pdf_Bookmark_Handler ()
		{
			if (cb_setup_Landroid_content_Context_Landroidx_fragment_app_FragmentManager_ILcom_pdftron_pdf_PDFViewCtrl_Lcom_pdftron_pdf_Bookmark_ == null)
				cb_setup_Landroid_content_Context_Landroidx_fragment_app_FragmentManager_ILcom_pdftron_pdf_PDFViewCtrl_Lcom_pdftron_pdf_Bookmark_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLILL_V) n_Setup_Landroid_content_Context_Landroidx_fragment_app_FragmentManager_ILcom_pdftron_pdf_PDFViewCtrl_Lcom_pdftron_pdf_Bookmark_);
			return cb_setup_Landroid_content_Context_Landroidx_fragment_app_FragmentManager_ILcom_pdftron_pdf_PDFViewCtrl_Lcom_pdftron_pdf_Bookmark_;
		}

		/// <summary>
		/// Converts four handles to managed peers and passes containerId as is, keeping the Java
		/// argument order for the C# override.
		/// </summary>
		static void n_Setup_Landroid_content_Context_Landroidx_fragment_app_FragmentManager_ILcom_pdftron_pdf_PDFViewCtrl_Lcom_pdftron_pdf_Bookmark_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context, IntPtr native_manager, int containerId, IntPtr native_pdfViewCtrl, IntPtr native_currentBookmark)
		{
			global::pdftron.PDF.Controls.BookmarksTabLayout __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.BookmarksTabLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			global::AndroidX.Fragment.App.FragmentManager manager = global::Java.Lang.Object.GetObject<global::AndroidX.Fragment.App.FragmentManager> (native_manager, JniHandleOwnership.DoNotTransfer);
			global::pdftronprivate.PDF.PDFViewCtrl pdfViewCtrl = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.PDFViewCtrl> (native_pdfViewCtrl, JniHandleOwnership.DoNotTransfer);
			global::pdftronprivate.PDF.Bookmark currentBookmark = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Bookmark> (native_currentBookmark, JniHandleOwnership.DoNotTransfer);
			__this.Setup (context, manager, containerId, pdfViewCtrl, currentBookmark);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='BookmarksTabLayout']/method[@name='setup' and count(parameter)=5 and parameter[1][@type='android.content.Context'] and parameter[2][@type='androidx.fragment.app.FragmentManager'] and parameter[3][@type='int'] and parameter[4][@type='com.pdftron.pdf.PDFViewCtrl'] and parameter[5][@type='com.pdftron.pdf.Bookmark']]"
		[global::Android.Runtime.Register ("setup", "(Landroid/content/Context;Landroidx/fragment/app/FragmentManager;ILcom/pdftron/pdf/PDFViewCtrl;Lcom/pdftron/pdf/Bookmark;)V", "GetSetup_Landroid_content_Context_Landroidx_fragment_app_FragmentManager_ILcom_pdftron_pdf_PDFViewCtrl_Lcom_pdftron_pdf_Bookmark_Handler")]
		public virtual unsafe void Setup (global::Android.Content.Context context, global::AndroidX.Fragment.App.FragmentManager manager, int containerId, global::pdftronprivate.PDF.PDFViewCtrl pdfViewCtrl, global::pdftronprivate.PDF.Bookmark currentBookmark)
		{
			// Forwards five arguments in Java order: context, fragment manager, containerId, view
			// control, current bookmark. Each null object becomes Java null, and containerId is
			// not checked here.
			const string __id = "setup.(Landroid/content/Context;Landroidx/fragment/app/FragmentManager;ILcom/pdftron/pdf/PDFViewCtrl;Lcom/pdftron/pdf/Bookmark;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue ((object)context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue ((object)manager == null ? IntPtr.Zero : ((global::Java.Lang.Object) manager).Handle);
				__args [2] = new JniArgumentValue (containerId);
				__args [3] = new JniArgumentValue ((object)pdfViewCtrl == null ? IntPtr.Zero : ((global::Java.Lang.Object) pdfViewCtrl).Handle);
				__args [4] = new JniArgumentValue ((object)currentBookmark == null ? IntPtr.Zero : ((global::Java.Lang.Object) currentBookmark).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// All four object arguments stay alive until the call returns; containerId is a
				// value and needs none.
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (manager);
				global::System.GC.KeepAlive (pdfViewCtrl);
				global::System.GC.KeepAlive (currentBookmark);
			}
		}

		/// <summary>
		/// Plain EventHandler backed by an analytics listener implementor. The first add creates
		/// one through __CreateIAnalyticsEventListenerImplementor and installs it with
		/// SetAnalyticsEventListener; later adds reuse it while the weak reference is alive.
		/// </summary>
		public event global::System.EventHandler AnalyticsEvent {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Controls.NavigationListDialogFragment.IAnalyticsEventListener, global::pdftron.PDF.Controls.NavigationListDialogFragment.IAnalyticsEventListenerImplementor>(
						ref weak_implementor_SetAnalyticsEventListener,
						__CreateIAnalyticsEventListenerImplementor,
						SetAnalyticsEventListener,
						__h => __h.Handler += value);
			}
			// Removes the handler. When the implementor's __IsEmpty reports no handlers left, it
			// detaches the Java listener by passing null.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Controls.NavigationListDialogFragment.IAnalyticsEventListener, global::pdftron.PDF.Controls.NavigationListDialogFragment.IAnalyticsEventListenerImplementor>(
						ref weak_implementor_SetAnalyticsEventListener,
						global::pdftron.PDF.Controls.NavigationListDialogFragment.IAnalyticsEventListenerImplementor.__IsEmpty,
						__v => SetAnalyticsEventListener (null),
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Factory handed to EventHelper; passing this layout makes it the sender that analytics
		/// handlers see.
		/// </summary>
		global::pdftron.PDF.Controls.NavigationListDialogFragment.IAnalyticsEventListenerImplementor __CreateIAnalyticsEventListenerImplementor ()
		{
			return new global::pdftron.PDF.Controls.NavigationListDialogFragment.IAnalyticsEventListenerImplementor (this);
		}

		/// <summary>
		/// Adds to the shared implementor's annotation delegate. The first subscription to any of
		/// the four events creates and installs the implementor, so all four events ride on one
		/// Java listener.
		/// </summary>
		public event global::System.EventHandler<global::pdftron.PDF.Controls.BookmarksTabLayout.AnnotationClickedEventArgs> AnnotationClicked {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Controls.BookmarksTabLayout.IBookmarksTabsListener, IBookmarksTabsListenerImplementor>(
						ref weak_implementor_SetBookmarksTabsListener,
						__CreateIBookmarksTabsListenerImplementor,
						SetBookmarksTabsListener,
						__h => __h.OnAnnotationClickedHandler += value);
			}
			// The Java listener stays installed while any of the four delegates is set and is
			// cleared only when all are null. For example, subscribe AnnotationClicked and
			// OutlineClicked, then remove AnnotationClicked: __IsEmpty returns false, so the
			// listener remains for OutlineClicked.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Controls.BookmarksTabLayout.IBookmarksTabsListener, IBookmarksTabsListenerImplementor>(
						ref weak_implementor_SetBookmarksTabsListener,
						IBookmarksTabsListenerImplementor.__IsEmpty,
						__v => SetBookmarksTabsListener (null),
						__h => __h.OnAnnotationClickedHandler -= value);
			}
		}

		/// <summary>
		/// Adds to OnExportAnnotationsHandler on the same shared implementor, creating and
		/// installing it if none is alive.
		/// </summary>
		public event global::System.EventHandler<global::pdftron.PDF.Controls.BookmarksTabLayout.ExportAnnotationsEventArgs> ExportAnnotations {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Controls.BookmarksTabLayout.IBookmarksTabsListener, IBookmarksTabsListenerImplementor>(
						ref weak_implementor_SetBookmarksTabsListener,
						__CreateIBookmarksTabsListenerImplementor,
						SetBookmarksTabsListener,
						__h => __h.OnExportAnnotationsHandler += value);
			}
			// Unsubscribes from the export delegate and detaches the listener only if this was the
			// last handler across all four events.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Controls.BookmarksTabLayout.IBookmarksTabsListener, IBookmarksTabsListenerImplementor>(
						ref weak_implementor_SetBookmarksTabsListener,
						IBookmarksTabsListenerImplementor.__IsEmpty,
						__v => SetBookmarksTabsListener (null),
						__h => __h.OnExportAnnotationsHandler -= value);
			}
		}

		/// <summary>
		/// Adds to OnOutlineClickedHandler on the shared implementor.
		/// </summary>
		public event global::System.EventHandler<global::pdftron.PDF.Controls.BookmarksTabLayout.OutlineClickedEventArgs> OutlineClicked {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Controls.BookmarksTabLayout.IBookmarksTabsListener, IBookmarksTabsListenerImplementor>(
						ref weak_implementor_SetBookmarksTabsListener,
						__CreateIBookmarksTabsListenerImplementor,
						SetBookmarksTabsListener,
						__h => __h.OnOutlineClickedHandler += value);
			}
			// Unsubscribes from the outline delegate, with the same all-four-empty test before
			// clearing the Java listener.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Controls.BookmarksTabLayout.IBookmarksTabsListener, IBookmarksTabsListenerImplementor>(
						ref weak_implementor_SetBookmarksTabsListener,
						IBookmarksTabsListenerImplementor.__IsEmpty,
						__v => SetBookmarksTabsListener (null),
						__h => __h.OnOutlineClickedHandler -= value);
			}
		}

		/// <summary>
		/// Adds to OnUserBookmarkClickHandler, which is fed by the listener's onUserBookmarkClick
		/// and not by the layout's own onUserBookmarkClicked.
		/// </summary>
		public event global::System.EventHandler<global::pdftron.PDF.Controls.BookmarksTabLayout.UserBookmarkClickEventArgs> UserBookmarkClick {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Controls.BookmarksTabLayout.IBookmarksTabsListener, IBookmarksTabsListenerImplementor>(
						ref weak_implementor_SetBookmarksTabsListener,
						__CreateIBookmarksTabsListenerImplementor,
						SetBookmarksTabsListener,
						__h => __h.OnUserBookmarkClickHandler += value);
			}
			// Unsubscribes from the user bookmark delegate; the Java listener is set to null only
			// when __IsEmpty holds.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Controls.BookmarksTabLayout.IBookmarksTabsListener, IBookmarksTabsListenerImplementor>(
						ref weak_implementor_SetBookmarksTabsListener,
						IBookmarksTabsListenerImplementor.__IsEmpty,
						__v => SetBookmarksTabsListener (null),
						__h => __h.OnUserBookmarkClickHandler -= value);
			}
		}

		/// <summary>
		/// Factory shared by all four event add accessors. It passes this layout as the sender for
		/// every event type.
		/// </summary>
		global::pdftron.PDF.Controls.BookmarksTabLayout.IBookmarksTabsListenerImplementor __CreateIBookmarksTabsListenerImplementor ()
		{
			return new global::pdftron.PDF.Controls.BookmarksTabLayout.IBookmarksTabsListenerImplementor (this);
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='BookmarksTabLayout']/field[@name='TAG_TAB_ANNOTATION']"
		[Register ("TAG_TAB_ANNOTATION")]
		public const string TagTabAnnotation = "tab-annotation";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='BookmarksTabLayout']/field[@name='TAG_TAB_BOOKMARK']"
		[Register ("TAG_TAB_BOOKMARK")]
		public const string TagTabBookmark = "tab-bookmark";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='BookmarksTabLayout']/field[@name='TAG_TAB_OUTLINE']"
		[Register ("TAG_TAB_OUTLINE")]
		public const string TagTabOutline = "tab-outline";
	}
}
#pragma warning restore 1591
