/*
 * Binds a group of Java methods of the fragment to managed code, in both directions. A call from
 * C# packs its arguments into a stack-allocated JniArgumentValue array and invokes the Java method
 * through _members, keyed by name plus JNI signature. A call from Java goes through a Register
 * connector: a static Get...Handler builds a marshalling delegate and caches it in a static cb_
 * field. The delegate runs an n_ method, which looks up the managed peer for the Java handle and
 * calls the virtual C# method, so a managed subclass override is what runs. Reference arguments
 * are turned into handles on the way out and into managed wrappers on the way in.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace pdftron.PDF.Controls
{
    public abstract partial class PdfViewCtrlTabBaseFragment
    {
        /// <summary>
        /// The Register attribute ties this member to the Java method setSearchMatchCase with JNI
        /// signature (Z)V, meaning one boolean and a void return. It also names the connector that
        /// Java-side dispatch uses to reach managed overrides.
        /// </summary>
        [Register("setSearchMatchCase", "(Z)V", "GetSetSearchMatchCase_ZHandler")]
        public virtual unsafe void SetSearchMatchCase(bool matchCase)
        {
            // A single-slot argument block on the stack. It only lives until this method returns,
            // which is long enough because the Java call is synchronous.
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            args[0] = new JniArgumentValue(matchCase);
            // The lookup key is the Java name and signature joined by a dot, and it must match the
            // Java declaration exactly or the method lookup fails. When a managed subclass
            // overrides this method and calls base, JniPeerMembers calls the Java method without
            // virtual dispatch, so the call does not loop back into the override.
            _members.InstanceMethods.InvokeVirtualVoidMethod("setSearchMatchCase.(Z)V", this, args);
        }

        /// <summary>
        /// Connector named in the Register attribute on SetSearchNavButtonsVisible. The marshalling
        /// delegate is built on the first request, stored in the static
        /// cb_setSearchNavButtonsVisible_Z, and returned from the cache on later requests.
        /// </summary>
        private static Delegate GetSetSearchNavButtonsVisible_ZHandler()
        {
            // The null check is what makes creation happen once per field.
            // JNINativeWrapper.CreateDelegate wraps n_SetSearchNavButtonsVisible_Z so that managed
            // exceptions are handled at the JNI boundary instead of crossing into Java.
            if (cb_setSearchNavButtonsVisible_Z == null)
                cb_setSearchNavButtonsVisible_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPZ_V(n_SetSearchNavButtonsVisible_Z));
            return cb_setSearchNavButtonsVisible_Z;
        }

        /// <summary>
        /// Entry point Java calls with the JNI environment, the Java object's handle and the
        /// boolean argument, in that order. The delegate type above has to match this parameter
        /// list.
        /// </summary>
        private static void n_SetSearchNavButtonsVisible_Z(IntPtr jnienv, IntPtr native__this, bool visible)
        {
            // DoNotTransfer leaves the local reference owned by the JNI frame, so GetObject only
            // finds or wraps the peer and never releases the handle. The C# call is virtual, so an
            // override on the managed subclass receives the call.
            Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetSearchNavButtonsVisible(visible);
        }

        /// <summary>
        /// Same binding pattern as SetSearchMatchCase, with one boolean and a void return.
        /// </summary>
        [Register("setSearchNavButtonsVisible", "(Z)V", "GetSetSearchNavButtonsVisible_ZHandler")]
        public virtual unsafe void SetSearchNavButtonsVisible(bool visible)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            args[0] = new JniArgumentValue(visible);
            _members.InstanceMethods.InvokeVirtualVoidMethod("setSearchNavButtonsVisible.(Z)V", this, args);
        }

        /// <summary>
        /// Connector for setSearchQuery. It is cached in cb_setSearchQuery_Ljava_lang_String_ in
        /// the same way as the other handlers in this file.
        /// </summary>
        private static Delegate GetSetSearchQuery_Ljava_lang_String_Handler()
        {
            if (cb_setSearchQuery_Ljava_lang_String_ == null)
                cb_setSearchQuery_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_SetSearchQuery_Ljava_lang_String_));
            return cb_setSearchQuery_Ljava_lang_String_;
        }

        /// <summary>
        /// The string arrives as a raw jstring handle and must be turned into a managed string
        /// before the C# method can take it.
        /// </summary>
        private static void n_SetSearchQuery_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_text)
        {
            // Resolves the Java receiver to its managed fragment peer without taking ownership of
            // the reference.
            PdfViewCtrlTabBaseFragment fragment = Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Copies the Java string's characters into a new managed string. DoNotTransfer leaves
            // native_text to the JNI frame that passed it in, so it is not deleted here.
            string text = JNIEnv.GetString(native_text, JniHandleOwnership.DoNotTransfer);
            fragment.SetSearchQuery(text);
        }

        /// <summary>
        /// The signature (Ljava/lang/String;)V means one java.lang.String argument. Unlike the
        /// boolean setters, this one needs a Java object created for its argument.
        /// </summary>
        [Register("setSearchQuery", "(Ljava/lang/String;)V", "GetSetSearchQuery_Ljava_lang_String_Handler")]
        public virtual unsafe void SetSearchQuery(string text)
        {
            // Creates a JNI local reference holding a Java copy of text. This method owns that
            // reference and must release it.
            IntPtr nativeText = JNIEnv.NewString(text);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(nativeText);
                _members.InstanceMethods.InvokeVirtualVoidMethod("setSearchQuery.(Ljava/lang/String;)V", this, args);
            }
            finally
            {
                // Runs whether or not the Java call throws, so repeated calls do not pile up local
                // references in the current JNI frame.
                JNIEnv.DeleteLocalRef(nativeText);
            }
        }

        /// <summary>
        /// Connector for setSearchSettings. Its delegate carries two booleans after the environment
        /// and receiver pointers, matching n_SetSearchSettings_ZZ.
        /// </summary>
        private static Delegate GetSetSearchSettings_ZZHandler()
        {
            if (cb_setSearchSettings_ZZ == null)
                cb_setSearchSettings_ZZ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPZZ_V(n_SetSearchSettings_ZZ));
            return cb_setSearchSettings_ZZ;
        }

        /// <summary>
        /// Java passes matchCase first and wholeWord second. Both are forwarded in that order.
        /// </summary>
        private static void n_SetSearchSettings_ZZ(IntPtr jnienv, IntPtr native__this, bool matchCase, bool wholeWord)
        {
            Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetSearchSettings(matchCase, wholeWord);
        }

        [Register("setSearchSettings", "(ZZ)V", "GetSetSearchSettings_ZZHandler")]
        public virtual unsafe void SetSearchSettings(bool matchCase, bool wholeWord)
        {
            // Two slots in signature order, so a call such as (true, false) sends matchCase=true
            // as the first Java parameter and wholeWord=false as the second. Swapping the slots
            // would swap the settings on the Java side.
            JniArgumentValue* args = stackalloc JniArgumentValue[2];
            args[0] = new JniArgumentValue(matchCase);
            args[1] = new JniArgumentValue(wholeWord);
            _members.InstanceMethods.InvokeVirtualVoidMethod("setSearchSettings.(ZZ)V", this, args);
        }

        /// <summary>
        /// Connector for setSearchWholeWord, cached in cb_setSearchWholeWord_Z.
        /// </summary>
        private static Delegate GetSetSearchWholeWord_ZHandler()
        {
            if (cb_setSearchWholeWord_Z == null)
                cb_setSearchWholeWord_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPZ_V(n_SetSearchWholeWord_Z));
            return cb_setSearchWholeWord_Z;
        }

        private static void n_SetSearchWholeWord_Z(IntPtr jnienv, IntPtr native__this, bool wholeWord)
        {
            Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetSearchWholeWord(wholeWord);
        }

        /// <summary>
        /// Same single-boolean forwarding as SetSearchMatchCase, with the Java name
        /// setSearchWholeWord.
        /// </summary>
        [Register("setSearchWholeWord", "(Z)V", "GetSetSearchWholeWord_ZHandler")]
        public virtual unsafe void SetSearchWholeWord(bool wholeWord)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            args[0] = new JniArgumentValue(wholeWord);
            _members.InstanceMethods.InvokeVirtualVoidMethod("setSearchWholeWord.(Z)V", this, args);
        }

        /// <summary>
        /// Connector for setStateEnabled, built once and reused from cb_setStateEnabled_Z.
        /// </summary>
        private static Delegate GetSetStateEnabled_ZHandler()
        {
            if (cb_setStateEnabled_Z == null)
                cb_setStateEnabled_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPZ_V(n_SetStateEnabled_Z));
            return cb_setStateEnabled_Z;
        }

        private static void n_SetStateEnabled_Z(IntPtr jnienv, IntPtr native__this, bool enabled)
        {
            Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetStateEnabled(enabled);
        }

        /// <summary>
        /// Sends the flag to the Java setStateEnabled. No state is kept on the managed side.
        /// </summary>
        [Register("setStateEnabled", "(Z)V", "GetSetStateEnabled_ZHandler")]
        public virtual unsafe void SetStateEnabled(bool enabled)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            args[0] = new JniArgumentValue(enabled);
            _members.InstanceMethods.InvokeVirtualVoidMethod("setStateEnabled.(Z)V", this, args);
        }

        /// <summary>
        /// Connector for setTabListener. Its delegate takes one object handle after the environment
        /// and receiver.
        /// </summary>
        private static Delegate GetSetTabListener_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_TabListener_Handler()
        {
            if (cb_setTabListener_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_TabListener_ == null)
                cb_setTabListener_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_TabListener_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_SetTabListener_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_TabListener_));
            return cb_setTabListener_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_TabListener_;
        }

        /// <summary>
        /// Both the fragment and the listener arrive as raw handles and are each resolved to
        /// managed objects before the call.
        /// </summary>
        private static void n_SetTabListener_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_TabListener_(IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
        {
            PdfViewCtrlTabBaseFragment fragment = Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Wraps the listener handle as the ITabListener interface. A Java listener with no
            // managed peer gets a wrapper rather than a managed implementation.
            PdfViewCtrlTabBaseFragment.ITabListener listener = Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment.ITabListener>(native_listener, JniHandleOwnership.DoNotTransfer);
            fragment.SetTabListener(listener);
        }

        /// <summary>
        /// The $ in the signature marks TabListener as a nested type of the Java
        /// PdfViewCtrlTabBaseFragment.
        /// </summary>
        [Register("setTabListener", "(Lcom/pdftron/pdf/controls/PdfViewCtrlTabBaseFragment$TabListener;)V", "GetSetTabListener_Lcom_pdftron_pdf_controls_PdfViewCtrlTabBaseFragment_TabListener_Handler")]
        public virtual unsafe void SetTabListener(PdfViewCtrlTabBaseFragment.ITabListener listener)
        {
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                // A null listener goes to Java as a null reference, IntPtr.Zero. Any other
                // listener must be a Java.Lang.Object subclass for the cast to its Handle to
                // succeed, otherwise the cast throws before the Java call.
                args[0] = new JniArgumentValue(listener == null ? IntPtr.Zero : ((Java.Lang.Object)listener).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod("setTabListener.(Lcom/pdftron/pdf/controls/PdfViewCtrlTabBaseFragment$TabListener;)V", this, args);
            }
            finally
            {
                // Once Handle has been read, nothing else keeps the listener alive. This keeps the
                // managed peer reachable until the Java call returns, so its handle cannot be
                // released while Java is using it.
                GC.KeepAlive(listener);
            }
        }

        /// <summary>
        /// Connector for setThumbSliderVisible. Its delegate carries two booleans.
        /// </summary>
        private static Delegate GetSetThumbSliderVisible_ZZHandler()
        {
            if (cb_setThumbSliderVisible_ZZ == null)
                cb_setThumbSliderVisible_ZZ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPZZ_V(n_SetThumbSliderVisible_ZZ));
            return cb_setThumbSliderVisible_ZZ;
        }

        /// <summary>
        /// Java passes two unnamed booleans, and they are forwarded to SetThumbSliderVisible in the
        /// same order.
        /// </summary>
        private static void n_SetThumbSliderVisible_ZZ(IntPtr jnienv, IntPtr native__this, bool p0, bool p1)
        {
            Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetThumbSliderVisible(p0, p1);
        }

        /// <summary>
        /// Connector for setViewerHostVisible, cached in cb_setViewerHostVisible_Z.
        /// </summary>
        private static Delegate GetSetViewerHostVisible_ZHandler()
        {
            if (cb_setViewerHostVisible_Z == null)
                cb_setViewerHostVisible_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPZ_V(n_SetViewerHostVisible_Z));
            return cb_setViewerHostVisible_Z;
        }

        private static void n_SetViewerHostVisible_Z(IntPtr jnienv, IntPtr native__this, bool visible)
        {
            Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetViewerHostVisible(visible);
        }

        /// <summary>
        /// Protected, like its Java counterpart, so it can only be called from subclasses.
        /// Overrides are still reached from Java through the connector.
        /// </summary>
        [Register("setViewerHostVisible", "(Z)V", "GetSetViewerHostVisible_ZHandler")]
        protected virtual unsafe void SetViewerHostVisible(bool visible)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            args[0] = new JniArgumentValue(visible);
            _members.InstanceMethods.InvokeVirtualVoidMethod("setViewerHostVisible.(Z)V", this, args);
        }

        /// <summary>
        /// Connector for a method with no arguments. Its delegate takes only the environment and
        /// receiver pointers.
        /// </summary>
        private static Delegate GetShowDocumentSavedToastHandler()
        {
            if (cb_showDocumentSavedToast == null)
                cb_showDocumentSavedToast = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_ShowDocumentSavedToast));
            return cb_showDocumentSavedToast;
        }

        private static void n_ShowDocumentSavedToast(IntPtr jnienv, IntPtr native__this)
        {
            Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).ShowDocumentSavedToast();
        }

        /// <summary>
        /// No arguments, so null is passed as the argument pointer instead of allocating an empty
        /// block.
        /// </summary>
        [Register("showDocumentSavedToast", "()V", "GetShowDocumentSavedToastHandler")]
        protected virtual unsafe void ShowDocumentSavedToast()
        {
            _members.InstanceMethods.InvokeVirtualVoidMethod("showDocumentSavedToast.()V", this, null);
        }

        /// <summary>
        /// Connector for showPageBackButton. It has the same no-argument shape as
        /// GetShowDocumentSavedToastHandler.
        /// </summary>
        private static Delegate GetShowPageBackButtonHandler()
        {
            if (cb_showPageBackButton == null)
                cb_showPageBackButton = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_ShowPageBackButton));
            return cb_showPageBackButton;
        }

        private static void n_ShowPageBackButton(IntPtr jnienv, IntPtr native__this)
        {
            Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).ShowPageBackButton();
        }

        /// <summary>
        /// Forwards to the Java showPageBackButton with no arguments.
        /// </summary>
        [Register("showPageBackButton", "()V", "GetShowPageBackButtonHandler")]
        protected virtual unsafe void ShowPageBackButton()
        {
            _members.InstanceMethods.InvokeVirtualVoidMethod("showPageBackButton.()V", this, null);
        }

        /// <summary>
        /// Connector for showPageForwardButton, cached in cb_showPageForwardButton.
        /// </summary>
        private static Delegate GetShowPageForwardButtonHandler()
        {
            if (cb_showPageForwardButton == null)
                cb_showPageForwardButton = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_ShowPageForwardButton));
            return cb_showPageForwardButton;
        }

        private static void n_ShowPageForwardButton(IntPtr jnienv, IntPtr native__this)
        {
            Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).ShowPageForwardButton();
        }

        /// <summary>
        /// Forwards to the Java showPageForwardButton with no arguments.
        /// </summary>
        [Register("showPageForwardButton", "()V", "GetShowPageForwardButtonHandler")]
        protected virtual unsafe void ShowPageForwardButton()
        {
            _members.InstanceMethods.InvokeVirtualVoidMethod("showPageForwardButton.()V", this, null);
        }

        /// <summary>
        /// Connector for showReadOnlyAlert. Its delegate carries one object handle, for the dialog.
        /// </summary>
        private static Delegate GetShowReadOnlyAlert_Landroidx_fragment_app_DialogFragment_Handler()
        {
            if (cb_showReadOnlyAlert_Landroidx_fragment_app_DialogFragment_ == null)
                cb_showReadOnlyAlert_Landroidx_fragment_app_DialogFragment_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_ShowReadOnlyAlert_Landroidx_fragment_app_DialogFragment_));
            return cb_showReadOnlyAlert_Landroidx_fragment_app_DialogFragment_;
        }

        /// <summary>
        /// A null dialog handle from Java is resolved by GetObject before the call, and the result
        /// goes straight to ShowReadOnlyAlert.
        /// </summary>
        private static void n_ShowReadOnlyAlert_Landroidx_fragment_app_DialogFragment_(IntPtr jnienv, IntPtr native__this, IntPtr native_dialogToDismiss)
        {
            PdfViewCtrlTabBaseFragment fragment = Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            AndroidX.Fragment.App.DialogFragment dialogToDismiss = Java.Lang.Object.GetObject<AndroidX.Fragment.App.DialogFragment>(native_dialogToDismiss, JniHandleOwnership.DoNotTransfer);
            fragment.ShowReadOnlyAlert(dialogToDismiss);
        }

        /// <summary>
        /// Takes an AndroidX DialogFragment. The signature names the androidx class, so the Java
        /// side must be the AndroidX fragment type, not the framework one.
        /// </summary>
        [Register("showReadOnlyAlert", "(Landroidx/fragment/app/DialogFragment;)V", "GetShowReadOnlyAlert_Landroidx_fragment_app_DialogFragment_Handler")]
        public virtual unsafe void ShowReadOnlyAlert(AndroidX.Fragment.App.DialogFragment dialogToDismiss)
        {
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                // Null maps to IntPtr.Zero, which Java receives as null. Otherwise the wrapper's
                // existing handle is passed without creating a new reference.
                args[0] = new JniArgumentValue(dialogToDismiss == null ? IntPtr.Zero : dialogToDismiss.Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod("showReadOnlyAlert.(Landroidx/fragment/app/DialogFragment;)V", this, args);
            }
            finally
            {
                // Keeps the dialog wrapper alive until Java has finished with its handle.
                GC.KeepAlive(dialogToDismiss);
            }
        }

        /// <summary>
        /// Connector for showSpecialFileAlertDialog. Its delegate takes an object, an int and
        /// another object, matching the n_ method below.
        /// </summary>
        private static Delegate GetShowSpecialFileAlertDialog_Landroid_app_AlertDialog_Builder_ILandroidx_fragment_app_DialogFragment_Handler()
        {
            if (cb_showSpecialFileAlertDialog_Landroid_app_AlertDialog_Builder_ILandroidx_fragment_app_DialogFragment_ == null)
                cb_showSpecialFileAlertDialog_Landroid_app_AlertDialog_Builder_ILandroidx_fragment_app_DialogFragment_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLIL_V(n_ShowSpecialFileAlertDialog_Landroid_app_AlertDialog_Builder_ILandroidx_fragment_app_DialogFragment_));
            return cb_showSpecialFileAlertDialog_Landroid_app_AlertDialog_Builder_ILandroidx_fragment_app_DialogFragment_;
        }

        /// <summary>
        /// The int state arrives as a plain value and needs no conversion. Only the two object
        /// handles are resolved.
        /// </summary>
        private static void n_ShowSpecialFileAlertDialog_Landroid_app_AlertDialog_Builder_ILandroidx_fragment_app_DialogFragment_(IntPtr jnienv, IntPtr native__this, IntPtr native_builder, int state, IntPtr native_dialogToDismiss)
        {
            PdfViewCtrlTabBaseFragment fragment = Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            Android.App.AlertDialog.Builder builder = Java.Lang.Object.GetObject<Android.App.AlertDialog.Builder>(native_builder, JniHandleOwnership.DoNotTransfer);
            AndroidX.Fragment.App.DialogFragment dialogToDismiss = Java.Lang.Object.GetObject<AndroidX.Fragment.App.DialogFragment>(native_dialogToDismiss, JniHandleOwnership.DoNotTransfer);
            fragment.ShowSpecialFileAlertDialog(builder, state, dialogToDismiss);
        }

        [Register("showSpecialFileAlertDialog", "(Landroid/app/AlertDialog$Builder;ILandroidx/fragment/app/DialogFragment;)V", "GetShowSpecialFileAlertDialog_Landroid_app_AlertDialog_Builder_ILandroidx_fragment_app_DialogFragment_Handler")]
        protected virtual unsafe void ShowSpecialFileAlertDialog(Android.App.AlertDialog.Builder builder, int state, AndroidX.Fragment.App.DialogFragment dialogToDismiss)
        {
            try
            {
                // Slot 0 is the builder, slot 1 is the int state and slot 2 is the dialog. For
                // example, a call with state 2 puts 2 in slot 1 between the two handles.
                JniArgumentValue* args = stackalloc JniArgumentValue[3];
                args[0] = new JniArgumentValue(builder == null ? IntPtr.Zero : builder.Handle);
                args[1] = new JniArgumentValue(state);
                args[2] = new JniArgumentValue(dialogToDismiss == null ? IntPtr.Zero : dialogToDismiss.Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod("showSpecialFileAlertDialog.(Landroid/app/AlertDialog$Builder;ILandroidx/fragment/app/DialogFragment;)V", this, args);
            }
            finally
            {
                // Both wrapped objects are kept alive, because each handle was read into args and
                // the objects are not used again after that.
                GC.KeepAlive(builder);
                GC.KeepAlive(dialogToDismiss);
            }
        }

        /// <summary>
        /// Connector for sliderRefreshPageCount. The n_ method below forwards to
        /// SliderRefreshPageCount.
        /// </summary>
        private static Delegate GetSliderRefreshPageCountHandler()
        {
            if (cb_sliderRefreshPageCount == null)
                cb_sliderRefreshPageCount = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_SliderRefreshPageCount));
            return cb_sliderRefreshPageCount;
        }

        private static void n_SliderRefreshPageCount(IntPtr jnienv, IntPtr native__this)
        {
            Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).SliderRefreshPageCount();
        }

        /// <summary>
        /// Connector for sliderSetReversed, carrying one boolean.
        /// </summary>
        private static Delegate GetSliderSetReversed_ZHandler()
        {
            if (cb_sliderSetReversed_Z == null)
                cb_sliderSetReversed_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPZ_V(n_SliderSetReversed_Z));
            return cb_sliderSetReversed_Z;
        }

        /// <summary>
        /// Forwards Java's unnamed boolean to SliderSetReversed unchanged.
        /// </summary>
        private static void n_SliderSetReversed_Z(IntPtr jnienv, IntPtr native__this, bool p0)
        {
            Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).SliderSetReversed(p0);
        }

        private static Delegate GetSliderSetVisibility_IHandler()
        {
            if (cb_sliderSetVisibility_I == null)
                cb_sliderSetVisibility_I = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPI_V(n_SliderSetVisibility_I));
            return cb_sliderSetVisibility_I;
        }

        /// <summary>
        /// The int is forwarded to SliderSetVisibility as is, with no range check here.
        /// </summary>
        private static void n_SliderSetVisibility_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).SliderSetVisibility(p0);
        }

        /// <summary>
        /// Connector for sliderUpdateProgress, carrying one int.
        /// </summary>
        private static Delegate GetSliderUpdateProgress_IHandler()
        {
            if (cb_sliderUpdateProgress_I == null)
                cb_sliderUpdateProgress_I = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPI_V(n_SliderUpdateProgress_I));
            return cb_sliderUpdateProgress_I;
        }

        private static void n_SliderUpdateProgress_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).SliderUpdateProgress(p0);
        }

        /// <summary>
        /// Connector for stopAutoSavingTimer, a no-argument void method.
        /// </summary>
        private static Delegate GetStopAutoSavingTimerHandler()
        {
            if (cb_stopAutoSavingTimer == null)
                cb_stopAutoSavingTimer = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_StopAutoSavingTimer));
            return cb_stopAutoSavingTimer;
        }

        private static void n_StopAutoSavingTimer(IntPtr jnienv, IntPtr native__this)
        {
            Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).StopAutoSavingTimer();
        }

        /// <summary>
        /// Public, so callers outside the class can ask the Java side to stop the timer directly.
        /// </summary>
        [Register("stopAutoSavingTimer", "()V", "GetStopAutoSavingTimerHandler")]
        public virtual unsafe void StopAutoSavingTimer()
        {
            _members.InstanceMethods.InvokeVirtualVoidMethod("stopAutoSavingTimer.()V", this, null);
        }

        /// <summary>
        /// Connector for stopConversionFinishedTimer, cached in cb_stopConversionFinishedTimer.
        /// </summary>
        private static Delegate GetStopConversionFinishedTimerHandler()
        {
            if (cb_stopConversionFinishedTimer == null)
                cb_stopConversionFinishedTimer = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_StopConversionFinishedTimer));
            return cb_stopConversionFinishedTimer;
        }

        private static void n_StopConversionFinishedTimer(IntPtr jnienv, IntPtr native__this)
        {
            Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).StopConversionFinishedTimer();
        }

        [Register("stopConversionFinishedTimer", "()V", "GetStopConversionFinishedTimerHandler")]
        protected virtual unsafe void StopConversionFinishedTimer()
        {
            _members.InstanceMethods.InvokeVirtualVoidMethod("stopConversionFinishedTimer.()V", this, null);
        }

        /// <summary>
        /// Connector for stopConversionSpinningIndicator.
        /// </summary>
        private static Delegate GetStopConversionSpinningIndicatorHandler()
        {
            if (cb_stopConversionSpinningIndicator == null)
                cb_stopConversionSpinningIndicator = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_StopConversionSpinningIndicator));
            return cb_stopConversionSpinningIndicator;
        }

        private static void n_StopConversionSpinningIndicator(IntPtr jnienv, IntPtr native__this)
        {
            Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).StopConversionSpinningIndicator();
        }

        [Register("stopConversionSpinningIndicator", "()V", "GetStopConversionSpinningIndicatorHandler")]
        protected virtual unsafe void StopConversionSpinningIndicator()
        {
            _members.InstanceMethods.InvokeVirtualVoidMethod("stopConversionSpinningIndicator.()V", this, null);
        }

        /// <summary>
        /// Connector for stopHandlers, with the same no-argument shape.
        /// </summary>
        private static Delegate GetStopHandlersHandler()
        {
            if (cb_stopHandlers == null)
                cb_stopHandlers = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_StopHandlers));
            return cb_stopHandlers;
        }

        private static void n_StopHandlers(IntPtr jnienv, IntPtr native__this)
        {
            Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).StopHandlers();
        }

        [Register("stopHandlers", "()V", "GetStopHandlersHandler")]
        protected virtual unsafe void StopHandlers()
        {
            _members.InstanceMethods.InvokeVirtualVoidMethod("stopHandlers.()V", this, null);
        }

        /// <summary>
        /// Connector for toggleReflow. It uses a delegate that returns a boolean, unlike the void
        /// connectors above.
        /// </summary>
        private static Delegate GetToggleReflowHandler()
        {
            if (cb_toggleReflow == null)
                cb_toggleReflow = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_Z(n_ToggleReflow));
            return cb_toggleReflow;
        }

        /// <summary>
        /// The bool returned by the managed method, or by an override, goes back to the Java caller
        /// as the jboolean result.
        /// </summary>
        private static bool n_ToggleReflow(IntPtr jnienv, IntPtr native__this)
        {
            return Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).ToggleReflow();
        }

        [Register("toggleReflow", "()Z", "GetToggleReflowHandler")]
        public virtual unsafe bool ToggleReflow()
        {
            // Uses the boolean invoke variant so the Java method's return value comes back to the
            // caller. The (V) variants used elsewhere would discard it.
            return _members.InstanceMethods.InvokeVirtualBooleanMethod("toggleReflow.()Z", this, null);
        }

        /// <summary>
        /// Connector for toggleRtlMode. Like toggleReflow, it returns a boolean.
        /// </summary>
        private static Delegate GetToggleRtlModeHandler()
        {
            if (cb_toggleRtlMode == null)
                cb_toggleRtlMode = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_Z(n_ToggleRtlMode));
            return cb_toggleRtlMode;
        }

        private static bool n_ToggleRtlMode(IntPtr jnienv, IntPtr native__this)
        {
            return Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).ToggleRtlMode();
        }

        /// <summary>
        /// Returns whatever Java's toggleRtlMode reports. The meaning of true is set by the Java
        /// implementation.
        /// </summary>
        [Register("toggleRtlMode", "()Z", "GetToggleRtlModeHandler")]
        public virtual unsafe bool ToggleRtlMode()
        {
            return _members.InstanceMethods.InvokeVirtualBooleanMethod("toggleRtlMode.()Z", this, null);
        }

        /// <summary>
        /// Connector for toggleViewerVisibility, carrying one boolean.
        /// </summary>
        private static Delegate GetToggleViewerVisibility_ZHandler()
        {
            if (cb_toggleViewerVisibility_Z == null)
                cb_toggleViewerVisibility_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPZ_V(n_ToggleViewerVisibility_Z));
            return cb_toggleViewerVisibility_Z;
        }

        private static void n_ToggleViewerVisibility_Z(IntPtr jnienv, IntPtr native__this, bool visible)
        {
            Java.Lang.Object.GetObject<PdfViewCtrlTabBaseFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).ToggleViewerVisibility(visible);
        }

        /// <summary>
        /// Despite the toggle name, it takes an explicit visibility flag and passes it to Java
        /// unchanged.
        /// </summary>
        [Register("toggleViewerVisibility", "(Z)V", "GetToggleViewerVisibility_ZHandler")]
        protected virtual unsafe void ToggleViewerVisibility(bool visible)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            args[0] = new JniArgumentValue(visible);
            _members.InstanceMethods.InvokeVirtualVoidMethod("toggleViewerVisibility.(Z)V", this, args);
        }
    }
}
