/*
 * Exposes a Java tool manager's tool-mode and listener callbacks to C# by moving calls both ways
 * across JNI. Calls from C# on an invoker look up a Java method ID once against a cached class
 * reference and then call it on the wrapped Java object. Calls from Java arrive through static n_
 * callbacks, which find the managed peer and call its interface member.
 * IToolSetListenerImplementor turns the Java onToolSet callback into a C# EventHandler carrying
 * ToolSetEventArgs. ToolMode wraps a Java enum and reaches its constants and static factory
 * methods by name and JNI signature through a shared static peer-members table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Content;
using Android.App;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Graphics;

using pdftron;
using pdftron.PDF;
using pdftron.PDF.Tools;
using pdftronprivate.PDF;

namespace pdftron.PDF.Tools
{
    public partial class ToolManager : Java.Lang.Object, global::pdftronprivate.PDF.PDFViewCtrl.IToolManager, global::pdftronprivate.PDF.PDFViewCtrl.IActionCompletedListener
    {
        public delegate int AnnotationToolbarAnnotationToolbarHeightHandler();

        public delegate int AnnotationToolbarToolbarHeightHandler();

        public delegate string ExternalAnnotationManagerHandler();

        /// <summary>
        /// Event data for a tool-set notification; IToolSetListenerImplementor builds a new
        /// instance for each OnToolSet callback it forwards.
        /// </summary>
        public class ToolSetEventArgs : EventArgs
        {
            /// <summary>
            /// Assigned only in the constructor and exposed through a getter alone, so the tool
            /// cannot change after the args are built.
            /// </summary>
            private ToolManager.ITool p0;


            public ToolSetEventArgs(ToolManager.ITool p0)
            {
                this.p0 = p0;
            }

            public ToolManager.ITool P0
            {
                get
                {
                    return p0;
                }
            }
        }

        /// <summary>
        /// DoNotGenerateAcw tells the build not to emit a Java wrapper class; this type only wraps
        /// existing Java objects that implement ToolModeBase.
        /// </summary>
        [global::Android.Runtime.Register("com/pdftron/pdf/tools/ToolManager$ToolModeBase", DoNotGenerateAcw = true)]
        internal class IToolModeBaseInvoker : global::Java.Lang.Object, global::pdftron.PDF.Tools.ToolManager.IToolModeBase
        {
            /// <summary>
            /// Peer metadata keyed by the Java interface name; java_class_ref resolves to that
            /// interface class, and Validate checks handles against it.
            /// </summary>
            static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("com/pdftron/pdf/tools/ToolManager$ToolModeBase", typeof(IToolModeBaseInvoker));

            static IntPtr java_class_ref
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            public override global::Java.Interop.JniPeerMembers JniPeerMembers
            {
                get { return _members; }
            }

            /// <summary>
            /// Returns the concrete class of the wrapped object, captured in the constructor,
            /// rather than the interface class held in _members.
            /// </summary>
            protected override IntPtr ThresholdClass
            {
                get { return class_ref; }
            }

            protected override global::System.Type ThresholdType
            {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Global reference to the wrapped object's runtime class; the constructor sets it,
            /// Dispose releases it, and Value looks up getValue against it.
            /// </summary>
            IntPtr class_ref;

            /// <summary>
            /// Returns the managed object tied to the handle, either an existing peer or a new
            /// wrapper; transfer states who owns the handle afterwards.
            /// </summary>
            public static global::pdftron.PDF.Tools.ToolManager.IToolModeBase GetObject(IntPtr handle, JniHandleOwnership transfer)
            {
                return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IToolModeBase>(handle, transfer);
            }

            /// <summary>
            /// Runs as the argument to the base constructor, so a handle whose object does not
            /// implement ToolModeBase throws InvalidCastException before the base constructor
            /// receives it.
            /// </summary>
            static IntPtr Validate(IntPtr handle)
            {
                if (!global::Android.Runtime.JNIEnv.IsInstanceOf(handle, java_class_ref))
                    throw new InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.",
                        global::Android.Runtime.JNIEnv.GetClassNameFromInstance(handle), "com.pdftron.pdf.tools.ToolManager.ToolModeBase"));
                return handle;
            }

            /// <summary>
            /// Zeroing class_ref after deleting it means a second Dispose call skips
            /// DeleteGlobalRef instead of freeing the same reference twice.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (this.class_ref != IntPtr.Zero)
                    global::Android.Runtime.JNIEnv.DeleteGlobalRef(this.class_ref);
                this.class_ref = IntPtr.Zero;
                base.Dispose(disposing);
            }

            /// <summary>
            /// GetObjectClass returns a local reference that is valid only for the current JNI
            /// frame, so it is promoted to a global reference for the object's lifetime and the
            /// local one is freed at once.
            /// </summary>
            public IToolModeBaseInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer)
            {
                IntPtr local_ref = global::Android.Runtime.JNIEnv.GetObjectClass(((global::Java.Lang.Object)this).Handle);
                this.class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef(local_ref);
                global::Android.Runtime.JNIEnv.DeleteLocalRef(local_ref);
            }

            /// <summary>
            /// Shared by every instance and created lazily on first request, so the native wrapper
            /// is built once per process.
            /// </summary>
            static Delegate cb_getValue;
            /// <summary>
            /// Wraps n_GetValue as a delegate of the pointer, pointer, int-result shape, so Java's
            /// getValue can be routed into managed code.
            /// </summary>
            static Delegate GetGetValueHandler()
            {
                if (cb_getValue == null)
                    cb_getValue = global::Android.Runtime.JNINativeWrapper.CreateDelegate((Delegate)new global::_JniMarshal_PP_I(n_GetValue));
                return cb_getValue;
            }

            /// <summary>
            /// Entry point from Java with the JNI environment and the Java this; DoNotTransfer
            /// leaves ownership of native__this with JNI, and the result is the managed peer's
            /// Value.
            /// </summary>
            static int n_GetValue(IntPtr jnienv, IntPtr native__this)
            {
                var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IToolModeBase>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return __this.Value;
            }

            IntPtr id_getValue;
            public int Value
            {
                get
                {
                    if (id_getValue == IntPtr.Zero)
                        id_getValue = global::Android.Runtime.JNIEnv.GetMethodID(class_ref, "getValue", "()I");
                    // Invoked on the wrapped object's handle, so whatever Java class implements
                    // getValue supplies the int.
                    return global::Android.Runtime.JNIEnv.CallIntMethod(((global::Java.Lang.Object)this).Handle, id_getValue);
                }
            }
        }

        /// <summary>
        /// Follows the same wrapper pattern as IToolModeBaseInvoker, here for Java objects
        /// implementing ToolSetListener, with onToolSet as the single bridged method.
        /// </summary>
        [global::Android.Runtime.Register("com/pdftron/pdf/tools/ToolManager$ToolSetListener", DoNotGenerateAcw = true)]
        internal class IToolSetListenerInvoker : global::Java.Lang.Object, global::pdftron.PDF.Tools.ToolManager.IToolSetListener
        {
            /// <summary>
            /// Peer metadata keyed by the ToolSetListener interface name; Validate uses its class
            /// reference for the instanceof check.
            /// </summary>
            static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("com/pdftron/pdf/tools/ToolManager$ToolSetListener", typeof(IToolSetListenerInvoker));

            static IntPtr java_class_ref
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            public override global::Java.Interop.JniPeerMembers JniPeerMembers
            {
                get { return _members; }
            }

            protected override IntPtr ThresholdClass
            {
                get { return class_ref; }
            }

            protected override global::System.Type ThresholdType
            {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Global reference to the wrapped object's runtime class, held from construction until
            /// Dispose; OnToolSet resolves its method ID against it.
            /// </summary>
            IntPtr class_ref;

            public static global::pdftron.PDF.Tools.ToolManager.IToolSetListener GetObject(IntPtr handle, JniHandleOwnership transfer)
            {
                return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IToolSetListener>(handle, transfer);
            }

            /// <summary>
            /// Rejects handles whose object is not a ToolSetListener with InvalidCastException
            /// before the base constructor runs.
            /// </summary>
            static IntPtr Validate(IntPtr handle)
            {
                if (!global::Android.Runtime.JNIEnv.IsInstanceOf(handle, java_class_ref))
                    throw new InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.",
                        global::Android.Runtime.JNIEnv.GetClassNameFromInstance(handle), "com.pdftron.pdf.tools.ToolManager.ToolSetListener"));
                return handle;
            }

            /// <summary>
            /// Frees the class reference at most once; the zero check and reset make repeated
            /// Dispose calls harmless.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (this.class_ref != IntPtr.Zero)
                    global::Android.Runtime.JNIEnv.DeleteGlobalRef(this.class_ref);
                this.class_ref = IntPtr.Zero;
                base.Dispose(disposing);
            }

            /// <summary>
            /// Turns the object's local class reference into a global one that outlives this JNI
            /// frame, then releases the local reference.
            /// </summary>
            public IToolSetListenerInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer)
            {
                IntPtr local_ref = global::Android.Runtime.JNIEnv.GetObjectClass(((global::Java.Lang.Object)this).Handle);
                this.class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef(local_ref);
                global::Android.Runtime.JNIEnv.DeleteLocalRef(local_ref);
            }

            /// <summary>
            /// Static, lazily built callback delegate shared across instances, handed out by the
            /// Get...Handler method below.
            /// </summary>
            static Delegate cb_onToolSet_Lcom_pdftron_pdf_tools_ToolManager_Tool_;
            /// <summary>
            /// Creates the native-facing delegate of the pointer, pointer, pointer, void shape the
            /// first time it is asked for and returns the cached one afterwards.
            /// </summary>
            static Delegate GetOnToolSet_Lcom_pdftron_pdf_tools_ToolManager_Tool_Handler()
            {
                if (cb_onToolSet_Lcom_pdftron_pdf_tools_ToolManager_Tool_ == null)
                    cb_onToolSet_Lcom_pdftron_pdf_tools_ToolManager_Tool_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate((Delegate)new global::_JniMarshal_PPL_V(n_OnToolSet_Lcom_pdftron_pdf_tools_ToolManager_Tool_));
                return cb_onToolSet_Lcom_pdftron_pdf_tools_ToolManager_Tool_;
            }

            /// <summary>
            /// Called from Java; both the receiver and the tool argument are looked up with
            /// DoNotTransfer because JNI owns those local references for the duration of the call.
            /// </summary>
            static void n_OnToolSet_Lcom_pdftron_pdf_tools_ToolManager_Tool_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                var __this = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IToolSetListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                var p0 = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ITool>(native_p0, JniHandleOwnership.DoNotTransfer);
                __this.OnToolSet(p0);
            }

            /// <summary>
            /// Method ID for onToolSet with signature (Lcom/pdftron/pdf/tools/ToolManager$Tool;)V,
            /// looked up on first call and reused after that.
            /// </summary>
            IntPtr id_onToolSet_Lcom_pdftron_pdf_tools_ToolManager_Tool_;
            /// <summary>
            /// Sends a managed tool to the Java listener; a null tool is passed as a zero handle,
            /// which Java receives as null.
            /// </summary>
            public unsafe void OnToolSet(global::pdftron.PDF.Tools.ToolManager.ITool p0)
            {
                if (id_onToolSet_Lcom_pdftron_pdf_tools_ToolManager_Tool_ == IntPtr.Zero)
                    id_onToolSet_Lcom_pdftron_pdf_tools_ToolManager_Tool_ = global::Android.Runtime.JNIEnv.GetMethodID(class_ref, "onToolSet", "(Lcom/pdftron/pdf/tools/ToolManager$Tool;)V");
                // One JValue argument is stack-allocated because CallVoidMethod is synchronous and
                // the buffer only has to live until it returns.
                global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue[1];
                __args[0] = new global::Android.Runtime.JValue((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                global::Android.Runtime.JNIEnv.CallVoidMethod(((global::Java.Lang.Object)this).Handle, id_onToolSet_Lcom_pdftron_pdf_tools_ToolManager_Tool_, __args);
            }
        }

        [global::Android.Runtime.Register("mono/com/pdftron/pdf/tools/ToolManager_ToolSetListenerImplementor")]
        internal sealed partial class IToolSetListenerImplementor : Java.Lang.Object, global::pdftron.PDF.Tools.ToolManager.IToolSetListener
        {

            /// <summary>
            /// Whatever object the creator supplied; it is passed unchanged as the sender of every
            /// Handler invocation.
            /// </summary>
            object sender;

            /// <summary>
            /// Public multicast field that callers combine or remove handlers on; when it is null,
            /// OnToolSet does nothing.
            /// </summary>
            public System.EventHandler<global::pdftron.PDF.Tools.ToolManager.ToolSetEventArgs> Handler;


            /// <summary>
            /// The Java companion object is created in two steps around the base constructor:
            /// StartCreateInstance allocates it and hands its local reference to the base, then
            /// FinishCreateInstance runs its no-argument constructor on the now-owned handle.
            /// </summary>
            public IToolSetListenerImplementor(object sender) : base(
                global::Android.Runtime.JNIEnv.StartCreateInstance("mono/com/pdftron/pdf/tools/ToolManager_ToolSetListenerImplementor", "()V"),
                JniHandleOwnership.TransferLocalRef)
            {
                global::Android.Runtime.JNIEnv.FinishCreateInstance(((global::Java.Lang.Object)this).Handle, "()V");
                this.sender = sender;
            }


            /// <summary>
            /// Callback from the Java companion; it wraps the tool in fresh ToolSetEventArgs and
            /// raises Handler with the stored sender.
            /// </summary>
            public void OnToolSet(global::pdftron.PDF.Tools.ToolManager.ITool p0)
            {
                // Reads Handler into a local once, so a handler removed by another thread between
                // the null check and the call cannot cause a null dereference.
                var __h = Handler;
                if (__h != null)
                    __h(sender, new global::pdftron.PDF.Tools.ToolManager.ToolSetEventArgs(p0));
            }

            /// <summary>
            /// Reports whether no handlers remain, so a caller removing handlers can tell when the
            /// listener has no more subscribers.
            /// </summary>
            internal static bool __IsEmpty(global::pdftron.PDF.Tools.ToolManager.IToolSetListenerImplementor value)
            {
                return value.Handler == null;
            }
        }

        [global::Android.Runtime.Register("com/pdftron/pdf/tools/ToolManager$AdvancedAnnotationListener", "", "pdftron.PDF.Tools.ToolManager/IAdvancedAnnotationListenerInvoker")]
        public partial interface IAdvancedAnnotationListener : global::Android.Runtime.IJavaObject, System.IDisposable, global::Java.Interop.IJavaPeerable
        {
            /// <summary>
            /// Register ties each member to a Java method name and JNI signature, plus the
            /// Get...Handler connector in IAdvancedAnnotationListenerInvoker in PDFViewCtrlTools;
            /// here (Landroid/graphics/PointF;)V means one PointF in and void out.
            /// </summary>
            [global::Android.Runtime.Register("attachFileSelected", "(Landroid/graphics/PointF;)V", "GetAttachFileSelected_Landroid_graphics_PointF_Handler:pdftron.PDF.Tools.ToolManager/IAdvancedAnnotationListenerInvoker, PDFViewCtrlTools")]
            void AttachFileSelected(global::Android.Graphics.PointF targetPoint);

            /// <summary>
            /// The Java FileAttachment parameter arrives as the managed pdftronprivate
            /// FileAttachment wrapper; returns void.
            /// </summary>
            [global::Android.Runtime.Register("fileAttachmentSelected", "(Lcom/pdftron/pdf/annots/FileAttachment;)V", "GetFileAttachmentSelected_Lcom_pdftron_pdf_annots_FileAttachment_Handler:pdftron.PDF.Tools.ToolManager/IAdvancedAnnotationListenerInvoker, PDFViewCtrlTools")]
            void FileAttachmentSelected(global::pdftronprivate.PDF.Annots.FileAttachment attachment);

            /// <summary>
            /// Takes a Java String and a nested AnnotAction value, which map to a managed string
            /// and AdvancedAnnotationListenerAnnotAction.
            /// </summary>
            [global::Android.Runtime.Register("fileCreated", "(Ljava/lang/String;Lcom/pdftron/pdf/tools/ToolManager$AdvancedAnnotationListener$AnnotAction;)V", "GetFileCreated_Ljava_lang_String_Lcom_pdftron_pdf_tools_ToolManager_AdvancedAnnotationListener_AnnotAction_Handler:pdftron.PDF.Tools.ToolManager/IAdvancedAnnotationListenerInvoker, PDFViewCtrlTools")]
            void FileCreated(string p0, global::pdftron.PDF.Tools.ToolManager.AdvancedAnnotationListenerAnnotAction p1);

            [global::Android.Runtime.Register("freeTextInlineEditingStarted", "()V", "GetFreeTextInlineEditingStartedHandler:pdftron.PDF.Tools.ToolManager/IAdvancedAnnotationListenerInvoker, PDFViewCtrlTools")]
            void FreeTextInlineEditingStarted();

            /// <summary>
            /// ()V: no arguments and no result, so the implementer only gets the notification.
            /// </summary>
            [global::Android.Runtime.Register("freehandStylusUsedFirstTime", "()V", "GetFreehandStylusUsedFirstTimeHandler:pdftron.PDF.Tools.ToolManager/IAdvancedAnnotationListenerInvoker, PDFViewCtrlTools")]
            void FreehandStylusUsedFirstTime();

            /// <summary>
            /// Signature (PointF, I, Ljava/lang/Long;)V: a point, a primitive int, and a boxed Long
            /// that Java can pass as null, hence Java.Lang.Long rather than long.
            /// </summary>
            [global::Android.Runtime.Register("imageSignatureSelected", "(Landroid/graphics/PointF;ILjava/lang/Long;)V", "GetImageSignatureSelected_Landroid_graphics_PointF_ILjava_lang_Long_Handler:pdftron.PDF.Tools.ToolManager/IAdvancedAnnotationListenerInvoker, PDFViewCtrlTools")]
            void ImageSignatureSelected(global::Android.Graphics.PointF p0, int p1, global::Java.Lang.Long p2);

            [global::Android.Runtime.Register("imageStamperSelected", "(Landroid/graphics/PointF;)V", "GetImageStamperSelected_Landroid_graphics_PointF_Handler:pdftron.PDF.Tools.ToolManager/IAdvancedAnnotationListenerInvoker, PDFViewCtrlTools")]
            void ImageStamperSelected(global::Android.Graphics.PointF targetPoint);

            /// <summary>
            /// The Z in the signature makes this the only member of the interface that returns a
            /// bool to the Java caller.
            /// </summary>
            [global::Android.Runtime.Register("newFileSelectedFromTool", "(Ljava/lang/String;)Z", "GetNewFileSelectedFromTool_Ljava_lang_String_Handler:pdftron.PDF.Tools.ToolManager/IAdvancedAnnotationListenerInvoker, PDFViewCtrlTools")]
            bool NewFileSelectedFromTool(string p0);
        }

        [global::Android.Runtime.Register("com/pdftron/pdf/tools/ToolManager$AnnotationModificationListener", "", "pdftron.PDF.Tools.ToolManager/IAnnotationModificationListenerInvoker")]
        public partial interface IAnnotationModificationListener : global::Android.Runtime.IJavaObject, System.IDisposable, global::Java.Interop.IJavaPeerable
        {
            /// <summary>
            /// Receives a single Java String, mapped to a managed string.
            /// </summary>
            [global::Android.Runtime.Register("annotationsCouldNotBeAdded", "(Ljava/lang/String;)V", "GetAnnotationsCouldNotBeAdded_Ljava_lang_String_Handler:pdftron.PDF.Tools.ToolManager/IAnnotationModificationListenerInvoker, PDFViewCtrlTools")]
            void AnnotationsCouldNotBeAdded(string errorMessage);

            /// <summary>
            /// A java.util.Map is exposed as an IDictionary keyed by Annot with boxed Java Integer
            /// values.
            /// </summary>
            [global::Android.Runtime.Register("onAnnotationsAdded", "(Ljava/util/Map;)V", "GetOnAnnotationsAdded_Ljava_util_Map_Handler:pdftron.PDF.Tools.ToolManager/IAnnotationModificationListenerInvoker, PDFViewCtrlTools")]
            void OnAnnotationsAdded(global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer> annots);

            /// <summary>
            /// Same map shape as OnAnnotationsAdded plus an Android Bundle carrying extra data.
            /// </summary>
            [global::Android.Runtime.Register("onAnnotationsModified", "(Ljava/util/Map;Landroid/os/Bundle;)V", "GetOnAnnotationsModified_Ljava_util_Map_Landroid_os_Bundle_Handler:pdftron.PDF.Tools.ToolManager/IAnnotationModificationListenerInvoker, PDFViewCtrlTools")]
            void OnAnnotationsModified(global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer> annots, global::Android.OS.Bundle extra);

            /// <summary>
            /// Takes the same Annot-to-Integer map shape as the other map callbacks in this
            /// interface.
            /// </summary>
            [global::Android.Runtime.Register("onAnnotationsPreModify", "(Ljava/util/Map;)V", "GetOnAnnotationsPreModify_Ljava_util_Map_Handler:pdftron.PDF.Tools.ToolManager/IAnnotationModificationListenerInvoker, PDFViewCtrlTools")]
            void OnAnnotationsPreModify(global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer> annots);

            [global::Android.Runtime.Register("onAnnotationsPreRemove", "(Ljava/util/Map;)V", "GetOnAnnotationsPreRemove_Ljava_util_Map_Handler:pdftron.PDF.Tools.ToolManager/IAnnotationModificationListenerInvoker, PDFViewCtrlTools")]
            void OnAnnotationsPreRemove(global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer> annots);

            [global::Android.Runtime.Register("onAnnotationsRemoved", "(Ljava/util/Map;)V", "GetOnAnnotationsRemoved_Ljava_util_Map_Handler:pdftron.PDF.Tools.ToolManager/IAnnotationModificationListenerInvoker, PDFViewCtrlTools")]
            void OnAnnotationsRemoved(global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer> annots);

            /// <summary>
            /// Signature (I)V: one primitive int and no map, unlike the other removal callbacks.
            /// </summary>
            [global::Android.Runtime.Register("onAnnotationsRemovedOnPage", "(I)V", "GetOnAnnotationsRemovedOnPage_IHandler:pdftron.PDF.Tools.ToolManager/IAnnotationModificationListenerInvoker, PDFViewCtrlTools")]
            void OnAnnotationsRemovedOnPage(int pageNum);
        }

        [global::Android.Runtime.Register("com/pdftron/pdf/tools/ToolManager$AnnotationToolbarListener", "", "pdftron.PDF.Tools.ToolManager/IAnnotationToolbarListenerInvoker")]
        public partial interface IAnnotationToolbarListener : global::Android.Runtime.IJavaObject, System.IDisposable, global::Java.Interop.IJavaPeerable
        {
            /// <summary>
            /// ()I: no arguments; the implementer returns an int to the Java caller.
            /// </summary>
            [global::Android.Runtime.Register("annotationToolbarHeight", "()I", "GetAnnotationToolbarHeightHandler:pdftron.PDF.Tools.ToolManager/IAnnotationToolbarListenerInvoker, PDFViewCtrlTools")]
            int AnnotationToolbarHeight();

            /// <summary>
            /// Takes an Annot and an int, (Lcom/pdftron/pdf/Annot;I)V.
            /// </summary>
            [global::Android.Runtime.Register("inkEditSelected", "(Lcom/pdftron/pdf/Annot;I)V", "GetInkEditSelected_Lcom_pdftron_pdf_Annot_IHandler:pdftron.PDF.Tools.ToolManager/IAnnotationToolbarListenerInvoker, PDFViewCtrlTools")]
            void InkEditSelected(global::pdftronprivate.PDF.Annot annot, int p1);

            /// <summary>
            /// Receives a ToolMode enum value from Java; returns void.
            /// </summary>
            [global::Android.Runtime.Register("openAnnotationToolbar", "(Lcom/pdftron/pdf/tools/ToolManager$ToolMode;)V", "GetOpenAnnotationToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_Handler:pdftron.PDF.Tools.ToolManager/IAnnotationToolbarListenerInvoker, PDFViewCtrlTools")]
            void OpenAnnotationToolbar(global::pdftron.PDF.Tools.ToolManager.ToolMode mode);

            [global::Android.Runtime.Register("openEditToolbar", "(Lcom/pdftron/pdf/tools/ToolManager$ToolMode;)V", "GetOpenEditToolbar_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_Handler:pdftron.PDF.Tools.ToolManager/IAnnotationToolbarListenerInvoker, PDFViewCtrlTools")]
            void OpenEditToolbar(global::pdftron.PDF.Tools.ToolManager.ToolMode mode);

            [global::Android.Runtime.Register("toolbarHeight", "()I", "GetToolbarHeightHandler:pdftron.PDF.Tools.ToolManager/IAnnotationToolbarListenerInvoker, PDFViewCtrlTools")]
            int ToolbarHeight();
        }

        [global::Android.Runtime.Register("com/pdftron/pdf/tools/ToolManager$AnnotationsSelectionListener", "", "pdftron.PDF.Tools.ToolManager/IAnnotationsSelectionListenerInvoker")]
        public partial interface IAnnotationsSelectionListener : global::Android.Runtime.IJavaObject, System.IDisposable, global::Java.Interop.IJavaPeerable
        {
            /// <summary>
            /// The Java signature declares a HashMap, but the managed parameter is typed as the
            /// broader IDictionary of Annot to boxed Integer.
            /// </summary>
            [global::Android.Runtime.Register("onAnnotationsSelectionChanged", "(Ljava/util/HashMap;)V", "GetOnAnnotationsSelectionChanged_Ljava_util_HashMap_Handler:pdftron.PDF.Tools.ToolManager/IAnnotationsSelectionListenerInvoker, PDFViewCtrlTools")]
            void OnAnnotationsSelectionChanged(global::System.Collections.Generic.IDictionary<global::pdftronprivate.PDF.Annot, global::Java.Lang.Integer> p0);
        }

        [global::Android.Runtime.Register("com/pdftron/pdf/tools/ToolManager$BasicAnnotationListener", "", "pdftron.PDF.Tools.ToolManager/IBasicAnnotationListenerInvoker")]
        public partial interface IBasicAnnotationListener : global::Android.Runtime.IJavaObject, System.IDisposable, global::Java.Interop.IJavaPeerable
        {
            /// <summary>
            /// Marked Obsolete on the managed side, as are OnAnnotationUnselected and
            /// OnInterceptDialog; OnInterceptAnnotationHandling is not.
            /// </summary>
            [global::Android.Runtime.Register("onAnnotationSelected", "(Lcom/pdftron/pdf/Annot;I)V", "GetOnAnnotationSelected_Lcom_pdftron_pdf_Annot_IHandler:pdftron.PDF.Tools.ToolManager/IBasicAnnotationListenerInvoker, PDFViewCtrlTools"), global::System.Obsolete(@"deprecated")]
            void OnAnnotationSelected(global::pdftronprivate.PDF.Annot annot, int pageNum);

            [global::Android.Runtime.Register("onAnnotationUnselected", "()V", "GetOnAnnotationUnselectedHandler:pdftron.PDF.Tools.ToolManager/IBasicAnnotationListenerInvoker, PDFViewCtrlTools"), global::System.Obsolete(@"deprecated")]
            void OnAnnotationUnselected();

            /// <summary>
            /// Returns a bool (Z) after receiving an Annot, a Bundle and a ToolMode.
            /// </summary>
            [global::Android.Runtime.Register("onInterceptAnnotationHandling", "(Lcom/pdftron/pdf/Annot;Landroid/os/Bundle;Lcom/pdftron/pdf/tools/ToolManager$ToolMode;)Z", "GetOnInterceptAnnotationHandling_Lcom_pdftron_pdf_Annot_Landroid_os_Bundle_Lcom_pdftron_pdf_tools_ToolManager_ToolMode_Handler:pdftron.PDF.Tools.ToolManager/IBasicAnnotationListenerInvoker, PDFViewCtrlTools")]
            bool OnInterceptAnnotationHandling(global::pdftronprivate.PDF.Annot annot, global::Android.OS.Bundle extra, global::pdftron.PDF.Tools.ToolManager.ToolMode toolMode);

            /// <summary>
            /// This overload takes a framework AlertDialog; the same Java method name in
            /// IDialogListener takes an AndroidX DialogFragment, so the two are told apart by
            /// signature.
            /// </summary>
            [global::Android.Runtime.Register("onInterceptDialog", "(Landroid/app/AlertDialog;)Z", "GetOnInterceptDialog_Landroid_app_AlertDialog_Handler:pdftron.PDF.Tools.ToolManager/IBasicAnnotationListenerInvoker, PDFViewCtrlTools"), global::System.Obsolete(@"deprecated")]
            bool OnInterceptDialog(global::Android.App.AlertDialog dialog);
        }

        [global::Android.Runtime.Register("com/pdftron/pdf/tools/ToolManager$DialogListener", "", "pdftron.PDF.Tools.ToolManager/IDialogListenerInvoker")]
        public partial interface IDialogListener : global::Android.Runtime.IJavaObject, System.IDisposable, global::Java.Interop.IJavaPeerable
        {
            /// <summary>
            /// Same method name as the obsolete IBasicAnnotationListener member, but with an
            /// AndroidX DialogFragment parameter.
            /// </summary>
            [global::Android.Runtime.Register("onInterceptDialog", "(Landroidx/fragment/app/DialogFragment;)Z", "GetOnInterceptDialog_Landroidx_fragment_app_DialogFragment_Handler:pdftron.PDF.Tools.ToolManager/IDialogListenerInvoker, PDFViewCtrlTools")]
            bool OnInterceptDialog(global::AndroidX.Fragment.App.DialogFragment p0);
        }

        public sealed partial class ToolMode : global::Java.Lang.Enum, global::pdftron.PDF.Tools.ToolManager.IToolModeBase
        {
            /// <summary>
            /// Static peer table for the Java enum class, shared by the constant getters, the Value
            /// property and the static factory methods.
            /// </summary>
            static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("com/pdftron/pdf/tools/ToolManager$ToolMode", typeof(ToolMode));

            /// <summary>
            /// The constant is read from Java on every access by field name and JNI type; the
            /// result is not cached on the managed side.
            /// </summary>
            [global::Android.Runtime.Register("TEXT_UNDERLINE")]
            public static global::pdftron.PDF.Tools.ToolManager.ToolMode TextUnderline
            {
                get
                {
                    const string __id = "TEXT_UNDERLINE.Lcom/pdftron/pdf/tools/ToolManager$ToolMode;";

                    var __v = _members.StaticFields.GetObjectValue(__id);
                    // TransferLocalRef gives the local reference from the field read to the
                    // wrapper, and GetObject can return an existing peer for the same Java object.
                    return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Static, unlike the per-instance class_ref in the invokers, because it names the
            /// single ToolMode class rather than an object's runtime class.
            /// </summary>
            internal static IntPtr class_ref
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            public override global::Java.Interop.JniPeerMembers JniPeerMembers
            {
                get { return _members; }
            }

            protected override IntPtr ThresholdClass
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            protected override global::System.Type ThresholdType
            {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            ///  Constructs an instance of this type from an existing JNI object reference.
            /// </summary>
            ///<param name="javaReference">A JNI object reference.</param>
            ///<param name="transfer">The disposition of the reference, e.g. <c>JniHandleOwnership.TransferLocalRef</c></param>
            /// <remarks>
            ///  <para>
            ///  When a type derives from a Java type, all constructors take a
            ///  <c>JniHandleOwnership</c> parameter.
            ///  </para>
            ///  <para>
            ///  The <paramref name="javaReference" /> is converted into a C#-usable instance by
            ///  either wrapping it in an appropriate C# wrapper type, or by returning an existing
            ///  C# instance which was generated from <paramref name="javaReference" />.
            ///  </para>
            ///  <para>
            ///  This constructor is used when there is an existing JNI object reference and
            ///  there is an associated C# peer instance. The most common associated C# peer
            ///  instance is of the same type as the Java object, but not always; if a generator
            ///  is managing marshaling and user exposure of the type, the associated C#
            ///  peer instance may be of a different type than the type being marshaled.
            ///  </para>
            /// </remarks>
            internal ToolMode(IntPtr javaReference, JniHandleOwnership transfer)
                : base(javaReference, transfer) { }

            /// <summary>
            /// Reads getValue with no arguments through the shared instance-method table.
            /// </summary>
            public unsafe int Value
            {
                [global::Android.Runtime.Register("getValue", "()I", "")]
                get
                {
                    return _members.InstanceMethods.InvokeAbstractInt32Method("getValue.()I", this, null);
                }
            }

            /// <summary>
            /// Declared to return IToolModeBase rather than ToolMode, so the result may be another
            /// Java class that implements ToolModeBase.
            /// </summary>
            [global::Android.Runtime.Register("addNewMode", "()Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;", "")]
            public static unsafe global::pdftron.PDF.Tools.ToolManager.IToolModeBase AddNewMode()
            {
                return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IToolModeBase>(_members.StaticMethods.InvokeObjectMethod("addNewMode.()Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;", null).Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Overload that passes one int, annotType, as the single JNI argument to the (I)
            /// signature of addNewMode.
            /// </summary>
            [global::Android.Runtime.Register("addNewMode", "(I)Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;", "")]
            public static unsafe global::pdftron.PDF.Tools.ToolManager.IToolModeBase AddNewMode(int annotType)
            {
                var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                __args[0] = new global::Java.Interop.JniArgumentValue(annotType);
                return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IToolModeBase>(_members.StaticMethods.InvokeObjectMethod("addNewMode.(I)Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;", __args).Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Passes one int and wraps whatever ToolModeBase object the Java method returns.
            /// </summary>
            [global::Android.Runtime.Register("toolModeFor", "(I)Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;", "")]
            public static unsafe global::pdftron.PDF.Tools.ToolManager.IToolModeBase ToolModeFor(int toolMode)
            {
                var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                __args[0] = new global::Java.Interop.JniArgumentValue(toolMode);
                return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.IToolModeBase>(_members.StaticMethods.InvokeObjectMethod("toolModeFor.(I)Lcom/pdftron/pdf/tools/ToolManager$ToolModeBase;", __args).Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Looks up a constant by name through the Java valueOf method; the result is wrapped
            /// with TransferLocalRef.
            /// </summary>
            [global::Android.Runtime.Register("valueOf", "(Ljava/lang/String;)Lcom/pdftron/pdf/tools/ToolManager$ToolMode;", "")]
            public static unsafe global::pdftron.PDF.Tools.ToolManager.ToolMode ValueOf(string name)
            {
                // A local Java string is made for the argument and freed in finally, so it is
                // released even when the Java call throws.
                IntPtr native_name = global::Android.Runtime.JNIEnv.NewString(name);
                try
                {
                    var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                    __args[0] = new global::Java.Interop.JniArgumentValue(native_name);
                    global::Java.Interop.JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod("valueOf.(Ljava/lang/String;)Lcom/pdftron/pdf/tools/ToolManager$ToolMode;", __args);
                    return global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.ToolManager.ToolMode>(__result.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    global::Android.Runtime.JNIEnv.DeleteLocalRef(native_name);
                }
            }

            /// <summary>
            /// Calls the Java values method and turns the returned Java array into a managed
            /// ToolMode[], transferring ownership of the array's local reference.
            /// </summary>
            [global::Android.Runtime.Register("values", "()[Lcom/pdftron/pdf/tools/ToolManager$ToolMode;", "")]
            public static unsafe global::pdftron.PDF.Tools.ToolManager.ToolMode[] Values()
            {
                return (global::pdftron.PDF.Tools.ToolManager.ToolMode[])global::Android.Runtime.JNIEnv.GetArray(_members.StaticMethods.InvokeObjectMethod("values.()[Lcom/pdftron/pdf/tools/ToolManager$ToolMode;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof(global::pdftron.PDF.Tools.ToolManager.ToolMode));
            }
        }
    }
}
