/*
 * Exposes six int color fields of a Java theme object as read/write properties. Every get and set
 * reads or writes the Java field directly through the shared _members table, so the managed side
 * holds no copy. A theme comes either from FromContext, which has Java build one from an Android
 * Context, or from the six-int constructor, which creates a new Java object.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Widget.Preset.Component {
	[global::Android.Runtime.Register ("com/pdftron/pdf/widget/preset/component/PresetBarTheme", DoNotGenerateAcw=true)]
	public class PresetBarTheme : global::Java.Lang.Object {

		[Register ("backgroundColor")]
		public int BackgroundColor {
			// Each read is a fresh JNI field access, so a change made on the Java side shows up at
			// once.
			get {
				const string __id = "backgroundColor.I";

				try {
					return _members.InstanceFields.GetInt32Value (__id, this);
				} finally {
				}
			}
			// Writes straight into the Java field; any Java code holding this theme sees the new
			// value.
			set {
				const string __id = "backgroundColor.I";

				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		[Register ("disabledIconColor")]
		public int DisabledIconColor {
			get {
				const string __id = "disabledIconColor.I";

				try {
					return _members.InstanceFields.GetInt32Value (__id, this);
				} finally {
				}
			}
			set {
				const string __id = "disabledIconColor.I";

				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		[Register ("expandIconColor")]
		public int ExpandIconColor {
			get {
				const string __id = "expandIconColor.I";

				try {
					return _members.InstanceFields.GetInt32Value (__id, this);
				} finally {
				}
			}
			set {
				const string __id = "expandIconColor.I";

				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		[Register ("iconColor")]
		public int IconColor {
			get {
				const string __id = "iconColor.I";

				try {
					return _members.InstanceFields.GetInt32Value (__id, this);
				} finally {
				}
			}
			set {
				const string __id = "iconColor.I";

				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		[Register ("selectedBackgroundColor")]
		public int SelectedBackgroundColor {
			get {
				const string __id = "selectedBackgroundColor.I";

				try {
					return _members.InstanceFields.GetInt32Value (__id, this);
				} finally {
				}
			}
			set {
				const string __id = "selectedBackgroundColor.I";

				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		[Register ("selectedIconColor")]
		public int SelectedIconColor {
			get {
				const string __id = "selectedIconColor.I";

				try {
					return _members.InstanceFields.GetInt32Value (__id, this);
				} finally {
				}
			}
			set {
				const string __id = "selectedIconColor.I";

				try {
					_members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		/// <summary>
		/// One lookup table per class, keyed by the Java class name; the field keys above and the
		/// method keys below resolve through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/widget/preset/component/PresetBarTheme", typeof (PresetBarTheme));
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the base class the same table, so inherited Java.Lang.Object calls resolve against
		/// this Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer decides whether this wrapper takes over that
		/// reference.
		/// </summary>
		protected PresetBarTheme (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		[Register ("fromContext", "(Landroid/content/Context;)Lcom/pdftron/pdf/widget/preset/component/PresetBarTheme;", "")]
		public static unsafe global::pdftron.PDF.Widget.Preset.Component.PresetBarTheme FromContext (global::Android.Content.Context context)
		{
			// Static method key: a Context goes in, a PresetBarTheme comes back.
			const string __id = "fromContext.(Landroid/content/Context;)Lcom/pdftron/pdf/widget/preset/component/PresetBarTheme;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null context is passed to Java as null.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// TransferLocalRef makes the wrapper own and release the returned local reference;
				// a null Java result yields null here.
				return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Preset.Component.PresetBarTheme> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the context wrapper, and so its handle, valid until the Java call has
				// returned.
				GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// Parameter order differs from the property order above; arguments must match (IIIIII)
		/// position by position, so swapping two colors still compiles but stores them in the wrong
		/// fields.
		/// </summary>
		[Register (".ctor", "(IIIIII)V", "")]
		public unsafe PresetBarTheme (int backgroundColor, int iconColor, int disabledIconColor, int selectedIconColor, int selectedBackgroundColor, int expandIconColor) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java peer already exists, so no second instance is
			// created.
			if (Handle != IntPtr.Zero)
				return;

			JniArgumentValue* __args = stackalloc JniArgumentValue [6];
			__args [0] = new JniArgumentValue (backgroundColor);
			__args [1] = new JniArgumentValue (iconColor);
			__args [2] = new JniArgumentValue (disabledIconColor);
			__args [3] = new JniArgumentValue (selectedIconColor);
			__args [4] = new JniArgumentValue (selectedBackgroundColor);
			__args [5] = new JniArgumentValue (expandIconColor);
			// The handle is set between the start and finish steps, so this wrapper is bound
			// before the Java constructor body runs.
			var __r = _members.InstanceMethods.StartCreateInstance ("(IIIIII)V", this.GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(IIIIII)V", this, __args);
		}

	}
}
