/*
 * Wraps a Java toolbar component class so .NET code can construct it and call its setTabletMode
 * method, and so Java can call back into a managed SetTabletMode override. The constructor passes
 * six object handles and a boolean to the matching Java constructor, and SetTabletMode forwards
 * its flag the same way. Every call and lookup goes through the static _members peer table, which
 * all instances share. Calls from Java arrive through GetSetTabletMode_ZHandler, which returns a
 * cached delegate to n_SetTabletMode_Z; that method finds the managed wrapper and dispatches
 * virtually.
 */
using Android.Runtime;
using Java.Interop;
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace pdftron.PDF.Widget.Toolbar.Component {
	[global::Android.Runtime.Register ("com/pdftron/pdf/widget/toolbar/component/TabletAnnotationToolbarComponent", DoNotGenerateAcw=true)]
	public class TabletAnnotationToolbarComponent : global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarComponent {
		/// <summary>
		/// Cached marshalling delegate shared by all instances; it stays null until the connector
		/// is first asked for it.
		/// </summary>
		static Delegate cb_setTabletMode_Z;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on SetTabletMode names this connector; the first call builds the
		/// delegate and later calls return the same one.
		/// </summary>
		static Delegate GetSetTabletMode_ZHandler ()
		{
			if (cb_setTabletMode_Z == null)
				cb_setTabletMode_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetTabletMode_Z);
			return cb_setTabletMode_Z;
		}

		/// <summary>
		/// Entry point Java uses. DoNotTransfer leaves ownership of native__this with the caller,
		/// and the virtual call lets a managed subclass override take effect.
		/// </summary>
		static void n_SetTabletMode_Z (IntPtr jnienv, IntPtr native__this, bool tabletMode)
		{
			global::pdftron.PDF.Widget.Toolbar.Component.TabletAnnotationToolbarComponent __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Toolbar.Component.TabletAnnotationToolbarComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetTabletMode (tabletMode);
		}
#pragma warning restore 0169

		/// <summary>
		/// JNI class handle, read from the shared peer table rather than stored per instance.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object handle instead of creating a new Java instance; transfer
		/// says who owns that handle.
		/// </summary>
		protected TabletAnnotationToolbarComponent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// This signature must match the Java constructor's parameter list exactly; the trailing Z
		/// is the boolean tabletMode.
		/// </summary>
		[Register (".ctor", "(Landroidx/fragment/app/Fragment;Landroidx/fragment/app/FragmentManager;Lcom/pdftron/pdf/widget/toolbar/component/AnnotationToolbarViewModel;Lcom/pdftron/pdf/widget/preset/component/PresetBarViewModel;Lcom/pdftron/pdf/widget/toolbar/ToolManagerViewModel;Lcom/pdftron/pdf/widget/toolbar/component/view/AnnotationToolbarView;Z)V", "")]
		public unsafe TabletAnnotationToolbarComponent (global::AndroidX.Fragment.App.Fragment fragment, global::AndroidX.Fragment.App.FragmentManager fragmentManager, global::pdftron.PDF.Widget.Toolbar.Component.AnnotationToolbarViewModel annotationToolbarViewModel, global::pdftron.PDF.Widget.Preset.Component.PresetBarViewModel presetBarViewModel, global::pdftron.PDF.Widget.Toolbar.ToolManagerViewModel toolManagerViewModel, global::pdftron.PDF.Widget.Toolbar.Component.View.AnnotationToolbarView view, bool tabletMode) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java peer is already attached, so creating another one
			// would give this wrapper a second Java object.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Seven slots, one per constructor argument, in signature order; a null object
				// argument is passed as IntPtr.Zero.
				JniArgumentValue* __args = stackalloc JniArgumentValue [7];
				__args [0] = new JniArgumentValue ((fragment == null) ? IntPtr.Zero : ((global::Java.Lang.Object) fragment).Handle);
				__args [1] = new JniArgumentValue ((fragmentManager == null) ? IntPtr.Zero : ((global::Java.Lang.Object) fragmentManager).Handle);
				__args [2] = new JniArgumentValue ((annotationToolbarViewModel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) annotationToolbarViewModel).Handle);
				__args [3] = new JniArgumentValue ((presetBarViewModel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) presetBarViewModel).Handle);
				__args [4] = new JniArgumentValue ((toolManagerViewModel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) toolManagerViewModel).Handle);
				__args [5] = new JniArgumentValue ((view == null) ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
				__args [6] = new JniArgumentValue (tabletMode);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroidx/fragment/app/Fragment;Landroidx/fragment/app/FragmentManager;Lcom/pdftron/pdf/widget/toolbar/component/AnnotationToolbarViewModel;Lcom/pdftron/pdf/widget/preset/component/PresetBarViewModel;Lcom/pdftron/pdf/widget/toolbar/ToolManagerViewModel;Lcom/pdftron/pdf/widget/toolbar/component/view/AnnotationToolbarView;Z)V", GetType (), __args);
				// The wrapper takes over the local reference returned by StartCreateInstance.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// This runs only after SetHandle, so the wrapper already owns its handle when
				// construction finishes.
				_members.InstanceMethods.FinishCreateInstance ("(Landroidx/fragment/app/Fragment;Landroidx/fragment/app/FragmentManager;Lcom/pdftron/pdf/widget/toolbar/component/AnnotationToolbarViewModel;Lcom/pdftron/pdf/widget/preset/component/PresetBarViewModel;Lcom/pdftron/pdf/widget/toolbar/ToolManagerViewModel;Lcom/pdftron/pdf/widget/toolbar/component/view/AnnotationToolbarView;Z)V", this, __args);
			} finally {
				// Only raw handles were copied into __args, so these calls keep the managed
				// arguments reachable until the JNI calls have returned.
				global::System.GC.KeepAlive (fragment);
				global::System.GC.KeepAlive (fragmentManager);
				global::System.GC.KeepAlive (annotationToolbarViewModel);
				global::System.GC.KeepAlive (presetBarViewModel);
				global::System.GC.KeepAlive (toolManagerViewModel);
				global::System.GC.KeepAlive (view);
			}
		}

		/// <summary>
		/// The third argument names the connector that supplies the callback Java uses to reach
		/// managed overrides.
		/// </summary>
		[Register ("setTabletMode", "(Z)V", "GetSetTabletMode_ZHandler")]
		public virtual unsafe void SetTabletMode (bool tabletMode)
		{
			// The key is the method name plus its JNI signature, and the peer table uses it to
			// find the Java method.
			const string __id = "setTabletMode.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (tabletMode);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Peer table keyed by the Java class name; every member above resolves its class, methods
		/// and constructor through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/widget/toolbar/component/TabletAnnotationToolbarComponent", typeof (TabletAnnotationToolbarComponent));
	}
}
