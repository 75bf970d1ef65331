/*
 * Exposes the Java class com/pdftron/pdf/tools/BuildConfig to .NET as a managed peer. Its build
 * values appear as C# constants, each tied by a Register attribute to its Java field name. Every
 * class-lookup property reads from one shared static JniPeerMembers. The public constructor
 * creates a matching Java object through JNI.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Tools
{
	[global::Android.Runtime.Register ("com/pdftron/pdf/tools/BuildConfig", DoNotGenerateAcw=true)]
	public sealed class BuildConfig : global::Java.Lang.Object {


		[Register ("APPLICATION_ID")]
		[Obsolete ("deprecated")]
		public const string ApplicationId = "com.pdftron.pdf.tools";

		[Register ("BUILD_TYPE")]
		public const string BuildType = "release";

		[Register ("DEBUG")]
		public const bool Debug = false;

		[Register ("FLAVOR")]
		public const string Flavor = "";

		[Register ("LIBRARY_PACKAGE_NAME")]
		public const string LibraryPackageName = "com.pdftron.pdf.tools";

		[Register ("VERSION_CODE")]
		public const int VersionCode = -1;

		[Register ("VERSION_NAME")]
		public const string VersionName = "";

		/// <summary>
		/// Returns the JNI class handle held by the shared _members, so the class is resolved once
		/// per type rather than per call.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal BuildConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Keyed by both the Java class name and the managed type, which is how JNI lookups map
		/// back to BuildConfig.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/tools/BuildConfig", typeof (BuildConfig));

		[Register (".ctor", "()V", "")]
		public unsafe BuildConfig () : base (global::System.IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle already present means a Java object is bound, so no second one is created.
			if (Handle != global::System.IntPtr.Zero)
				return;

			// Creation runs in two steps with the same ()V signature. SetHandle must take over the
			// local reference between them so that FinishCreateInstance acts on this peer.
			JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
			SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);

			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);


		}

	}
}
