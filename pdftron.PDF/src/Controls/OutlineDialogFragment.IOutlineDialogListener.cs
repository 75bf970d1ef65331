/*
 * Lets C# code and Java objects call each other through the Java outline-click listener interface.
 * The interface's Register attribute names IOutlineDialogListenerInvoker, so when a Java object
 * that implements the listener reaches managed code, it is wrapped in that invoker. Calls to
 * OnOutlineClicked on the invoker look up the Java method once and dispatch through JNI. In the
 * other direction, the Register attribute on the interface method names a connector that gives the
 * runtime a delegate to n_OnOutlineClicked…. That delegate turns the raw JNI handles back into
 * managed objects and calls the managed implementation.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Controls
{
	public partial class OutlineDialogFragment
	{

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='OutlineDialogFragment']/interface[@name='OutlineDialogFragment.OutlineDialogListener']"
		[Register ("com/pdftron/pdf/controls/OutlineDialogFragment$OutlineDialogListener", "", "pdftron.PDF.Controls.OutlineDialogFragment/IOutlineDialogListenerInvoker")]
		public interface IOutlineDialogListener : IJavaObject, IJavaPeerable {

			
			/// <summary>
			/// The third argument names the static connector method, together with the type and
			/// assembly that hold it, and the runtime finds it by this string. Renaming the handler
			/// or moving the invoker therefore stops Java from reaching managed implementations.
			/// </summary>
			[global::Android.Runtime.Register ("onOutlineClicked", "(Lcom/pdftron/pdf/Bookmark;Lcom/pdftron/pdf/Bookmark;)V", "GetOnOutlineClicked_Lcom_pdftron_pdf_Bookmark_Lcom_pdftron_pdf_Bookmark_Handler:pdftron.PDF.Controls.OutlineDialogFragment/IOutlineDialogListenerInvoker, PDFViewCtrlTools")]
			void OnOutlineClicked (global::pdftronprivate.PDF.Bookmark parent, global::pdftronprivate.PDF.Bookmark bookmark);

		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='OutlineDialogFragment']/interface[@name='OutlineDialogFragment.OutlineDialogListener']"
		[global::Android.Runtime.Register ("com/pdftron/pdf/controls/OutlineDialogFragment$OutlineDialogListener", DoNotGenerateAcw=true)]
		internal class IOutlineDialogListenerInvoker : global::Java.Lang.Object, IOutlineDialogListener {
			/// <summary>
			/// Caches JNI lookups for the Java interface type, keyed on its JNI name, and is shared
			/// by every invoker instance.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/controls/OutlineDialogFragment$OutlineDialogListener", typeof (IOutlineDialogListenerInvoker));

			public override global::Java.Interop.JniPeerMembers JniPeerMembers { get { return _members; } }

			// Handle was leaked. Store class_ref and obtain new local ref for each use.
			IntPtr class_ref;
			/// <summary>
			/// Class reference of the interface type itself, used by Validate. It differs from
			/// class_ref, which is the concrete class of the wrapped object.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// OnOutlineClicked resolves its method ID on class_ref, the concrete class of the
			/// wrapped object.
			/// </summary>
			protected override IntPtr ThresholdClass { get { return class_ref; } }

			protected override global::System.Type ThresholdType { get { return _members.ManagedPeerType; } }
			
			public static global::pdftron.PDF.Controls.OutlineDialogFragment.IOutlineDialogListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.OutlineDialogFragment.IOutlineDialogListener> (handle, transfer);
			}

			/// <summary>
			/// Runs before the base constructor takes the handle, so a Java object that does not
			/// implement the listener interface is rejected with InvalidCastException instead of
			/// being wrapped.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle),
							"com.pdftron.pdf.controls.OutlineDialogFragment.OutlineDialogListener"));
				return handle;
			}
			
			/// <summary>
			/// Releases the global class reference taken in the constructor before base disposal.
			/// Zeroing it makes a second Dispose skip the delete.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (class_ref);
				class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}
			public IOutlineDialogListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference that is valid only in the current JNI
				// frame. Promoting it to a global reference lets later calls reuse it, and the
				// local one is then deleted so it does not fill the local reference table.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Built on first request and kept in a static field, so the runtime always receives
			/// the same delegate and it cannot be collected while Java may still call it.
			/// </summary>
			static Delegate cb_onOutlineClicked_Lcom_pdftron_pdf_Bookmark_Lcom_pdftron_pdf_Bookmark_;
#pragma warning disable 0169
			static Delegate GetOnOutlineClicked_Lcom_pdftron_pdf_Bookmark_Lcom_pdftron_pdf_Bookmark_Handler ()
			{
				if (cb_onOutlineClicked_Lcom_pdftron_pdf_Bookmark_Lcom_pdftron_pdf_Bookmark_ == null)
					cb_onOutlineClicked_Lcom_pdftron_pdf_Bookmark_Lcom_pdftron_pdf_Bookmark_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnOutlineClicked_Lcom_pdftron_pdf_Bookmark_Lcom_pdftron_pdf_Bookmark_);
				return cb_onOutlineClicked_Lcom_pdftron_pdf_Bookmark_Lcom_pdftron_pdf_Bookmark_;
			}

			/// <summary>
			/// Entry point that Java calls. Every handle is wrapped with DoNotTransfer because the
			/// references still belong to the Java caller.
			/// </summary>
			static void n_OnOutlineClicked_Lcom_pdftron_pdf_Bookmark_Lcom_pdftron_pdf_Bookmark_ (IntPtr jnienv, IntPtr native__this, IntPtr native_parent, IntPtr native_bookmark)
			{
				global::pdftron.PDF.Controls.OutlineDialogFragment.IOutlineDialogListener __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Controls.OutlineDialogFragment.IOutlineDialogListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::pdftronprivate.PDF.Bookmark parent = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Bookmark> (native_parent, JniHandleOwnership.DoNotTransfer);
				global::pdftronprivate.PDF.Bookmark bookmark = global::Java.Lang.Object.GetObject<global::pdftronprivate.PDF.Bookmark> (native_bookmark, JniHandleOwnership.DoNotTransfer);
				__this.OnOutlineClicked (parent, bookmark);
			}
#pragma warning restore 0169

			IntPtr id_onOutlineClicked_Lcom_pdftron_pdf_Bookmark_Lcom_pdftron_pdf_Bookmark_;
			public unsafe void OnOutlineClicked (global::pdftronprivate.PDF.Bookmark parent, global::pdftronprivate.PDF.Bookmark bookmark)
			{
				// The method ID is looked up once per invoker instance and reused on later calls.
				if (id_onOutlineClicked_Lcom_pdftron_pdf_Bookmark_Lcom_pdftron_pdf_Bookmark_ == IntPtr.Zero)
					id_onOutlineClicked_Lcom_pdftron_pdf_Bookmark_Lcom_pdftron_pdf_Bookmark_ = JNIEnv.GetMethodID (class_ref, "onOutlineClicked", "(Lcom/pdftron/pdf/Bookmark;Lcom/pdftron/pdf/Bookmark;)V");
				// Two stack-allocated slots hold the arguments in the order of the JNI signature:
				// parent, then bookmark.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (parent);
				__args [1] = new JValue (bookmark);
				JNIEnv.CallVoidMethod (  Handle, id_onOutlineClicked_Lcom_pdftron_pdf_Bookmark_Lcom_pdftron_pdf_Bookmark_, __args);
			}

		}
	}
}
