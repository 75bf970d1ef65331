/*
 * Wraps a Java event object and its nested Java enum so .NET code can read which kind of
 * menu-editor event occurred. Reading EventType calls the Java getter through the _members table,
 * and a managed override is reached from Java through the cached n_GetEventType callback. The
 * nested Type class maps the Java enum. Its Reset constant is read from a static Java field on
 * each access, and ValueOf and Values call the enum's standard static methods.
 */
using System;
using Android.Runtime;
using Java.Interop;


namespace pdftron.PDF.Dialog.MenuEditor {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.dialog.menueditor']/class[@name='MenuEditorEvent']"
	[global::Android.Runtime.Register ("com/pdftron/pdf/dialog/menueditor/MenuEditorEvent", DoNotGenerateAcw=true)]
	public class MenuEditorEvent : global::Java.Lang.Object {
		/// <summary>
		/// JNI class handle of the Java event class, resolved through _members.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Lookups for this type's members go through its own table rather than Java.Lang.Object's.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The runtime compares against these to tell an exact instance from a managed subclass
		/// when dispatching.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an event object handed over from Java; the class has no public constructor.
		/// </summary>
		protected MenuEditorEvent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached delegate through which Java reaches a managed override of the EventType getter.
		/// </summary>
		static Delegate? cb_getEventType;
#pragma warning disable 0169
		static Delegate GetGetEventTypeHandler ()
		{
			if (cb_getEventType == null)
				cb_getEventType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetEventType);
			return cb_getEventType;
		}

		/// <summary>
		/// ToLocalJniHandle turns the managed enum wrapper back into a local reference for Java to
		/// receive.
		/// </summary>
		static IntPtr n_GetEventType (IntPtr jnienv, IntPtr native__this)
		{
			var __this = GetObject<global::pdftron.PDF.Dialog.MenuEditor.MenuEditorEvent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.EventType);
		}
#pragma warning restore 0169

		public virtual unsafe global::pdftron.PDF.Dialog.MenuEditor.MenuEditorEvent.Type EventType {
			[global::Android.Runtime.Register ("getEventType", "()Lcom/pdftron/pdf/dialog/menueditor/MenuEditorEvent$Type;", "GetGetEventTypeHandler")]
			get {
				const string __id = "getEventType.()Lcom/pdftron/pdf/dialog/menueditor/MenuEditorEvent$Type;";
				try {
					// Each read makes a fresh JNI call and wraps the returned local reference,
					// which the wrapper then owns.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.MenuEditor.MenuEditorEvent.Type> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.dialog.menueditor']/class[@name='MenuEditorEvent']"
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/dialog/menueditor/MenuEditorEvent", typeof (global::pdftron.PDF.Dialog.MenuEditor.MenuEditorEvent));

		// Metadata.xml XPath class reference: path="/api/package[@name='com.pdftron.pdf.dialog.menueditor']/class[@name='MenuEditorEvent.Type']"
		[global::Android.Runtime.Register ("com/pdftron/pdf/dialog/menueditor/MenuEditorEvent$Type", DoNotGenerateAcw=true)]
		public sealed class Type : global::Java.Lang.Enum {
			/// <summary>
			/// Reads the enum's RESET static field on every access; nothing is cached on the
			/// managed side.
			/// </summary>
			[global::Android.Runtime.Register ("RESET")]
			public static global::pdftron.PDF.Dialog.MenuEditor.MenuEditorEvent.Type Reset {
				get {
					const string __id = "RESET.Lcom/pdftron/pdf/dialog/menueditor/MenuEditorEvent$Type;";
					try {
						var __rm = _members.StaticFields.GetObjectValue (__id);
						return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.MenuEditor.MenuEditorEvent.Type> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}


			internal static new IntPtr class_ref {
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
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Internal, so enum wrappers come only from Java values, through Reset, ValueOf,
			/// Values or EventType.
			/// </summary>
			internal Type (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/pdftron/pdf/dialog/menueditor/MenuEditorEvent$Type;", "")]
			public static unsafe global::pdftron.PDF.Dialog.MenuEditor.MenuEditorEvent.Type? ValueOf (string? name)
			{
				// The name is copied to a Java string and freed in finally; Java's valueOf throws
				// for a name matching no constant, which reaches .NET as a Java exception.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/pdftron/pdf/dialog/menueditor/MenuEditorEvent$Type;", __args);
					return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Dialog.MenuEditor.MenuEditorEvent.Type> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			[global::Android.Runtime.Register ("values", "()[Lcom/pdftron/pdf/dialog/menueditor/MenuEditorEvent$Type;", "")]
			public static unsafe global::pdftron.PDF.Dialog.MenuEditor.MenuEditorEvent.Type?[]? Values ()
			{
				// Java's values() returns a new array each call; GetArray takes ownership of its
				// local reference and builds a managed array of enum wrappers.
				return (global::pdftron.PDF.Dialog.MenuEditor.MenuEditorEvent.Type?[]?) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/pdftron/pdf/dialog/menueditor/MenuEditorEvent$Type;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::pdftron.PDF.Dialog.MenuEditor.MenuEditorEvent.Type));
			}

			/// <summary>
			/// Member table for the nested enum class, separate from the outer event class's table.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/dialog/menueditor/MenuEditorEvent$Type", typeof (global::pdftron.PDF.Dialog.MenuEditor.MenuEditorEvent.Type));
		}

	}
}
