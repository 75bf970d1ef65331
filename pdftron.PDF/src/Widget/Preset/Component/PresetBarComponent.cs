/*
 * Wraps a Java preset bar component so managed code can build it and switch its compact mode. Each
 * constructor packs five object handles into JNI arguments and creates the Java instance in two
 * steps. It keeps the managed arguments alive until those calls return. SetCompactMode calls the
 * Java method through the shared _members table. The static handler and n_SetCompactMode_Z carry
 * calls coming from Java back to the managed SetCompactMode, so a managed override receives them.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Widget.Preset.Component {
	[global::Android.Runtime.Register ("com/pdftron/pdf/widget/preset/component/PresetBarComponent", DoNotGenerateAcw=true)]
	public class PresetBarComponent : global::Java.Lang.Object {


		/// <summary>
		/// Cached callback delegate, built on first request and then reused; the static field keeps
		/// it reachable for as long as Java may call through it.
		/// </summary>
		static Delegate cb_setCompactMode_Z;
#pragma warning disable 0169
		/// <summary>
		/// Named as the connector in the Register attribute on SetCompactMode; the runtime asks it
		/// for the native entry point when wiring Java calls to managed code.
		/// </summary>
		static Delegate GetSetCompactMode_ZHandler ()
		{
			if (cb_setCompactMode_Z == null)
				cb_setCompactMode_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetCompactMode_Z);
			return cb_setCompactMode_Z;
		}

		/// <summary>
		/// Java enters here; the managed peer is looked up from native__this without taking
		/// ownership of that reference, then the virtual SetCompactMode runs, so an override in a
		/// subclass gets the value.
		/// </summary>
		static void n_SetCompactMode_Z (IntPtr jnienv, IntPtr native__this, bool compactMode)
		{
			global::pdftron.PDF.Widget.Preset.Component.PresetBarComponent __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Widget.Preset.Component.PresetBarComponent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetCompactMode (compactMode);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register (".ctor", "(Landroidx/lifecycle/LifecycleOwner;Landroidx/fragment/app/FragmentManager;Lcom/pdftron/pdf/widget/preset/component/PresetBarViewModel;Lcom/pdftron/pdf/widget/toolbar/ToolManagerViewModel;Landroid/view/ViewGroup;)V", "")]
		public unsafe PresetBarComponent (global::AndroidX.Lifecycle.ILifecycleOwner lifecycleOwner, global::AndroidX.Fragment.App.FragmentManager fragmentManager, global::pdftron.PDF.Widget.Preset.Component.PresetBarViewModel presetBarViewModel, global::pdftron.PDF.Widget.Toolbar.ToolManagerViewModel toolManagerViewModel, global::Android.Views.ViewGroup container) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java peer is already attached, for example when Java
			// created this object first; returning avoids creating a second Java instance.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Slots follow the Java signature order; a null argument becomes IntPtr.Zero,
				// which Java sees as null.
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				// Interface-typed parameters are cast to Java.Lang.Object only to reach their
				// Handle.
				__args [0] = new JniArgumentValue ((lifecycleOwner == null) ? IntPtr.Zero : ((global::Java.Lang.Object) lifecycleOwner).Handle);
				__args [1] = new JniArgumentValue ((fragmentManager == null) ? IntPtr.Zero : ((global::Java.Lang.Object) fragmentManager).Handle);
				__args [2] = new JniArgumentValue ((presetBarViewModel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) presetBarViewModel).Handle);
				__args [3] = new JniArgumentValue ((toolManagerViewModel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) toolManagerViewModel).Handle);
				__args [4] = new JniArgumentValue ((container == null) ? IntPtr.Zero : ((global::Java.Lang.Object) container).Handle);
				// Passing this.GetType() lets a managed subclass get its matching Java type; the
				// handle is set before FinishCreateInstance runs the Java constructor, so this
				// wrapper is already bound if that constructor calls back.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroidx/lifecycle/LifecycleOwner;Landroidx/fragment/app/FragmentManager;Lcom/pdftron/pdf/widget/preset/component/PresetBarViewModel;Lcom/pdftron/pdf/widget/toolbar/ToolManagerViewModel;Landroid/view/ViewGroup;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroidx/lifecycle/LifecycleOwner;Landroidx/fragment/app/FragmentManager;Lcom/pdftron/pdf/widget/preset/component/PresetBarViewModel;Lcom/pdftron/pdf/widget/toolbar/ToolManagerViewModel;Landroid/view/ViewGroup;)V", this, __args);
			} finally {
				// Only raw handles went to Java, so these calls keep the managed wrappers, and
				// with them the handles, valid until the native calls have finished.
				GC.KeepAlive (lifecycleOwner);
				GC.KeepAlive (fragmentManager);
				GC.KeepAlive (presetBarViewModel);
				GC.KeepAlive (toolManagerViewModel);
				GC.KeepAlive (container);
			}
		}

		/// <summary>
		/// Same two-step creation as the container overload, but the fifth argument is a
		/// PresetBarView, which is already a Java.Lang.Object and needs no cast.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(Landroidx/lifecycle/LifecycleOwner;Landroidx/fragment/app/FragmentManager;Lcom/pdftron/pdf/widget/preset/component/PresetBarViewModel;Lcom/pdftron/pdf/widget/toolbar/ToolManagerViewModel;Lcom/pdftron/pdf/widget/preset/component/view/PresetBarView;)V", "")]
		public unsafe PresetBarComponent (global::AndroidX.Lifecycle.ILifecycleOwner lifecycleOwner, global::AndroidX.Fragment.App.FragmentManager fragmentManager, global::pdftron.PDF.Widget.Preset.Component.PresetBarViewModel presetBarViewModel, global::pdftron.PDF.Widget.Toolbar.ToolManagerViewModel toolManagerViewModel, global::pdftron.PDF.Widget.Preset.Component.View.PresetBarView presetBarView) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue ((lifecycleOwner == null) ? IntPtr.Zero : ((global::Java.Lang.Object) lifecycleOwner).Handle);
				__args [1] = new JniArgumentValue ((fragmentManager == null) ? IntPtr.Zero : ((global::Java.Lang.Object) fragmentManager).Handle);
				__args [2] = new JniArgumentValue ((presetBarViewModel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) presetBarViewModel).Handle);
				__args [3] = new JniArgumentValue ((toolManagerViewModel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) toolManagerViewModel).Handle);
				__args [4] = new JniArgumentValue (presetBarView == null ? IntPtr.Zero : presetBarView.Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroidx/lifecycle/LifecycleOwner;Landroidx/fragment/app/FragmentManager;Lcom/pdftron/pdf/widget/preset/component/PresetBarViewModel;Lcom/pdftron/pdf/widget/toolbar/ToolManagerViewModel;Lcom/pdftron/pdf/widget/preset/component/view/PresetBarView;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroidx/lifecycle/LifecycleOwner;Landroidx/fragment/app/FragmentManager;Lcom/pdftron/pdf/widget/preset/component/PresetBarViewModel;Lcom/pdftron/pdf/widget/toolbar/ToolManagerViewModel;Lcom/pdftron/pdf/widget/preset/component/view/PresetBarView;)V", this, __args);
			} finally {
				GC.KeepAlive (lifecycleOwner);
				GC.KeepAlive (fragmentManager);
				GC.KeepAlive (presetBarViewModel);
				GC.KeepAlive (toolManagerViewModel);
				GC.KeepAlive (presetBarView);
			}
		}

		/// <summary>
		/// One lookup table per class, keyed by the Java class name; method IDs are resolved from
		/// the name-plus-signature strings used below.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/widget/preset/component/PresetBarComponent", typeof (PresetBarComponent));
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType let the base class compare an instance's actual type
		/// with this class when it chooses how to dispatch calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer decides whether this wrapper takes over that
		/// reference or leaves it with the caller.
		/// </summary>
		protected PresetBarComponent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		[global::Android.Runtime.Register ("setCompactMode", "(Z)V", "GetSetCompactMode_ZHandler")]
		public unsafe virtual void SetCompactMode (bool compactMode)
		{
			// Key is the method name plus its JNI signature: Z is one boolean in, V is no result.
			const string __id = "setCompactMode.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (compactMode);
			// Dispatches through the Java object, so a Java-side override of setCompactMode is
			// honored.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

	}
}
