/*
 * Binds a Java class to .NET, mirroring five of its static string fields as constants and exposing
 * a no-argument constructor. Every JNI lookup goes through one shared static peer-member table,
 * which supplies the class handle and peer type the runtime needs. The public constructor creates
 * a new Java object through that table, while the protected one wraps an existing Java reference.
 */
using System;

namespace pdftron.PDF.Model {
	
	// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='FreeTextCacheStruct']"
	[global::Android.Runtime.Register ("com/pdftron/pdf/model/FreeTextCacheStruct", DoNotGenerateAcw=true)]
	public class FreeTextCacheStruct : global::Java.Lang.Object {

		/// <summary>
		/// Each Register attribute names the Java static field that the constant mirrors.
		/// </summary>
		[global::Android.Runtime.Register ("CONTENTS")]
		public const string Contents = "contents";

		[global::Android.Runtime.Register ("PAGE_NUM")]
		public const string PageNum = "pageNum";

		[global::Android.Runtime.Register ("TARGET_POINT")]
		public const string TargetPoint = "targetPoint";

		[global::Android.Runtime.Register ("X")]
		public const string X = "x";

		[global::Android.Runtime.Register ("Y")]
		public const string Y = "y";

		/// <summary>
		/// Keyed by the JNI class path, which must match the path in the class's Register
		/// attribute.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/pdftron/pdf/model/FreeTextCacheStruct", typeof (FreeTextCacheStruct));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime uses this to wrap an existing Java object; transfer decides who owns the
		/// reference.
		/// </summary>
		protected FreeTextCacheStruct (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.pdftron.pdf.model']/class[@name='FreeTextCacheStruct']/constructor[@name='FreeTextCacheStruct' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe FreeTextCacheStruct () : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means a Java peer exists, so creation is skipped.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Passing the runtime type lets a managed subclass get its own Java peer type.
			global::Java.Interop.JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			// The wrapper takes ownership of the local reference returned by StartCreateInstance.
			SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			// Runs the Java "()V" constructor only after the handle is set.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}
	}
}
