/*
 * Exposes the Java class com/pdftron/pdf/utils/ShortcutHelper to C# as a Java.Lang.Object peer
 * whose static methods each call the Java static method of the same name through JNI. Every call
 * takes the same path: arguments are packed into a stack-allocated JniArgumentValue buffer, with a
 * null object sent as a zero handle; the shared _members table then finds the Java method by its
 * name-and-signature string and invokes it. Booleans come back unchanged, and the one object
 * result is wrapped as a managed peer. Every managed object argument is kept reachable until the
 * call returns, and no state is kept on the C# side apart from _members.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Android.Views;
using Java.Interop;
using DefaultToolbars = pdftron.PDF.Widget.Toolbar.Component.DefaultToolbars;

namespace pdftron.PDF.Tools.Utils;

/// <summary>
/// The string must match the Java class path exactly, because it is also passed to _members below.
/// DoNotGenerateAcw tells the Android build not to create a Java class for this type, since the
/// named Java class already exists.
/// </summary>
[Register("com/pdftron/pdf/utils/ShortcutHelper", DoNotGenerateAcw = true)]
public class ShortcutHelper : Java.Lang.Object
{
    /// <summary>
    /// The JNI class handle comes from the cached peer type in _members. The new modifier hides the
    /// base class member of the same name, so code in this class gets this class's reference rather
    /// than that of Java.Lang.Object.
    /// </summary>
    internal static new IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

    /// <summary>
    /// The runtime reads this to reach the member table for the bound Java class. It is hidden from
    /// the debugger and from IntelliSense because it is plumbing rather than API.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override JniPeerMembers JniPeerMembers => _members;

    /// <summary>
    /// ThresholdClass and ThresholdType name the bound Java class and managed type. The runtime
    /// uses them to tell this class apart from managed subclasses of it. Both read from _members,
    /// so they stay consistent with the Register path above.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

    /// <summary>
    /// This is the managed type recorded in _members, which is typeof(ShortcutHelper) as set at its
    /// initialisation.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    protected override Type ThresholdType => _members.ManagedPeerType;

    /// <summary>
    /// The runtime uses this constructor to wrap a Java reference that already exists. The transfer
    /// value decides whether the wrapper takes over the reference or makes its own copy, and no
    /// Java constructor runs.
    /// </summary>
    protected ShortcutHelper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
    {
    }

    /// <summary>
    /// This maps to the Java no-argument constructor, signature ()V. The base call starts with a
    /// zero handle so that the body can decide whether a Java instance still has to be created.
    /// </summary>
    [Register(".ctor", "()V", "")]
    public unsafe ShortcutHelper()
        : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    {
        // If a handle is already set by the time this body runs, the method returns early so that
        // no second Java instance is created and bound to the same managed object.
        if (Handle != IntPtr.Zero)
            return;

        // GetType() passes the runtime type rather than ShortcutHelper, so a managed subclass is
        // created with its own type. The returned local reference has not yet been stored
        // anywhere.
        var __o = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
        // TransferLocalRef makes this object take over the local reference returned above. It must
        // run before FinishCreateInstance, which needs this instance to carry a valid handle.
        SetHandle(__o.Handle, JniHandleOwnership.TransferLocalRef);
        // The two-step create must be finished in this order: the handle is stored first, then
        // construction completes on the Java instance that handle points to.
        _members.InstanceMethods.FinishCreateInstance("()V", this, null);
    }

    /// <summary>
    /// Reads a boolean from the Java static method isEnabled on every access. Nothing is cached, so
    /// two reads can differ if Java-side state changes between them.
    /// </summary>
    public static unsafe bool IsEnabled {
        // ()Z in JNI notation means no arguments and a boolean result. A null argument buffer is
        // passed because there is nothing to marshal.
        [Register("isEnabled", "()Z", "")]
        get { return _members.StaticMethods.InvokeBooleanMethod("isEnabled.()Z", null); }
    }

    [Register("canHandleShortcut", "(Lcom/pdftron/pdf/tools/ToolManager;ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool CanHandleShortcut(ToolManager toolManager, int keyCode, KeyEvent e)
    {
        // The try/finally exists only so that both object arguments are pinned alive even if the
        // JNI call throws.
        try
        {
            // The buffer lives on the stack, which is why the method is unsafe. Its length of
            // three matches the parameter count in the signature, one slot per argument.
            var __args = stackalloc JniArgumentValue[3];
            // A null toolManager is sent as IntPtr.Zero, so Java receives null; how the Java
            // method treats null is decided there. The cast makes the call use
            // Java.Lang.Object.Handle, the raw JNI reference.
            __args[0] = new JniArgumentValue(toolManager == null ? IntPtr.Zero : ((Java.Lang.Object)toolManager).Handle);
            __args[1] = new JniArgumentValue(keyCode);
            // The KeyEvent handle is marshaled the same way as the ToolManager handle, with null
            // becoming a zero handle.
            __args[2] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            // The lookup key joins the Java method name and its signature with a dot. A mismatch
            // with the Java method fails only when the method is first looked up at run time, not
            // at build time.
            return _members.StaticMethods.InvokeBooleanMethod(
                "canHandleShortcut.(Lcom/pdftron/pdf/tools/ToolManager;ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            // Only handles were copied into the buffer, so without these calls the managed
            // wrappers could be collected and their Java references released while Java is still
            // using them. Keeping them alive to this point prevents that.
            GC.KeepAlive(toolManager);
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// (Z)V takes one boolean and returns nothing. No object is passed, so this method needs no
    /// try/finally and no KeepAlive.
    /// </summary>
    [Register("enable", "(Z)V", "")]
    public static unsafe void Enable(bool enabled)
    {
        // There is a single slot, for the boolean flag.
        var __args = stackalloc JniArgumentValue[1];
        // The bool is encoded as a JNI boolean: Enable(true) sends 1 and Enable(false) sends 0.
        __args[0] = new JniArgumentValue(enabled);
        // Any effect of the call happens on the Java side, and the C# side does not cache it;
        // IsEnabled asks Java again on each read.
        _members.StaticMethods.InvokeVoidMethod("enable.(Z)V", __args);
    }

    /// <summary>
    /// The return type in the signature is the nested Java type DefaultToolbars$ButtonId, where $
    /// separates the outer class from the inner one. The arguments are the same three as in
    /// CanHandleShortcut, in the same order.
    /// </summary>
    [Register("getButtonId", "(Lcom/pdftron/pdf/tools/ToolManager;ILandroid/view/KeyEvent;)Lcom/pdftron/pdf/widget/toolbar/component/DefaultToolbars$ButtonId;", "")]
    public static unsafe DefaultToolbars.ButtonId GetButtonId(ToolManager toolManager, int keyCode, KeyEvent e)
    {
        try
        {
            // The three slots are filled in the same order as in the signature: ToolManager, then
            // the int key code, then the KeyEvent.
            var __args = stackalloc JniArgumentValue[3];
            __args[0] = new JniArgumentValue(toolManager == null ? IntPtr.Zero : ((Java.Lang.Object)toolManager).Handle);
            __args[1] = new JniArgumentValue(keyCode);
            __args[2] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            // The result is a JNI local reference to the Java ButtonId, or a null reference if
            // Java returned null.
            var __id = _members.StaticMethods.InvokeObjectMethod(
                "getButtonId.(Lcom/pdftron/pdf/tools/ToolManager;ILandroid/view/KeyEvent;)Lcom/pdftron/pdf/widget/toolbar/component/DefaultToolbars$ButtonId;", __args);
            // GetObject takes over the local reference and returns a managed ButtonId peer for it.
            // A zero handle comes back as null, so callers must check for null.
            return Java.Lang.Object.GetObject<DefaultToolbars.ButtonId>(__id.Handle, JniHandleOwnership.TransferLocalRef);
        }
        finally
        {
            // The ToolManager wrapper is pinned the same way as in CanHandleShortcut.
            GC.KeepAlive(toolManager);
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This is the first of many checks with the shape (int key code, KeyEvent) returning boolean;
    /// each one forwards both values to the Java static method named in its Register string.
    /// </summary>
    [Register("isAddBookmark", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsAddBookmark(int keyCode, KeyEvent e)
    {
        // As in CanHandleShortcut, the finally block exists only for the KeyEvent pin.
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            // A null KeyEvent goes to Java as null. Java alone decides whether that yields false
            // or an exception.
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            // The result is returned exactly as the Java isAddBookmark produced it; no check is
            // made on the C# side.
            return _members.StaticMethods.InvokeBooleanMethod("isAddBookmark.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            // Only e needs pinning, because keyCode is a plain int copied into the buffer.
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This forwards to the Java isArrowAnnot with the same key-code-and-event marshaling as
    /// IsAddBookmark.
    /// </summary>
    [Register("isArrowAnnot", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsArrowAnnot(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isArrowAnnot.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// The Java isCancelTool gives the answer; null e is handled as in IsAddBookmark.
    /// </summary>
    [Register("isCancelTool", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsCancelTool(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isCancelTool.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This calls the Java isCloseApp. Nothing is acted on here, and the method only returns the
    /// boolean to its caller.
    /// </summary>
    [Register("isCloseApp", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsCloseApp(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isCloseApp.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This is a pass-through to the Java isCloseMenu with the two-slot buffer and the KeepAlive
    /// pin on e.
    /// </summary>
    [Register("isCloseMenu", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsCloseMenu(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isCloseMenu.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This is bound to the Java isCloseTab; its signature string must stay the same as in the
    /// Register attribute.
    /// </summary>
    [Register("isCloseTab", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsCloseTab(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isCloseTab.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This forwards keyCode and e to the Java isCommentAnnot and returns its boolean.
    /// </summary>
    [Register("isCommentAnnot", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsCommentAnnot(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isCommentAnnot.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// The Java isCommitDraw gives the result; the managed side only marshals the arguments and
    /// pins e.
    /// </summary>
    [Register("isCommitDraw", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsCommitDraw(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isCommitDraw.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This calls the Java isCommitText with the same argument order, int first and then the event.
    /// </summary>
    [Register("isCommitText", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsCommitText(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isCommitText.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This is a pass-through to the Java isCopy; a null event becomes a null Java argument.
    /// </summary>
    [Register("isCopy", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsCopy(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isCopy.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This forwards to the Java isCut and returns its boolean as is.
    /// </summary>
    [Register("isCut", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsCut(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isCut.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This is bound to the Java isDeleteAnnot through the (ILandroid/view/KeyEvent;)Z signature.
    /// </summary>
    [Register("isDeleteAnnot", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsDeleteAnnot(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isDeleteAnnot.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This calls the Java isDrawAnnot, marshaling the arguments the same way as IsAddBookmark.
    /// </summary>
    [Register("isDrawAnnot", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsDrawAnnot(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isDrawAnnot.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This forwards to the Java isEraseInk; only the KeyEvent wrapper needs to be kept alive.
    /// </summary>
    [Register("isEraseInk", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsEraseInk(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isEraseInk.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This is bound to the Java isEraserAnnot, which is a separate Java method from isEraseInk
    /// above.
    /// </summary>
    [Register("isEraserAnnot", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsEraserAnnot(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isEraserAnnot.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This is a pass-through to the Java isFind with key code and event.
    /// </summary>
    [Register("isFind", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsFind(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isFind.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This calls the Java isGotoFirstPage and returns its boolean.
    /// </summary>
    [Register("isGotoFirstPage", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsGotoFirstPage(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isGotoFirstPage.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This forwards to the Java isGotoLastPage with the same two-slot buffer.
    /// </summary>
    [Register("isGotoLastPage", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsGotoLastPage(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isGotoLastPage.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This is bound to the Java isGotoNextDoc; nothing is cached between calls.
    /// </summary>
    [Register("isGotoNextDoc", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsGotoNextDoc(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isGotoNextDoc.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This calls the Java isGotoNextSearch with keyCode and e.
    /// </summary>
    [Register("isGotoNextSearch", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsGotoNextSearch(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isGotoNextSearch.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This forwards to the Java isGotoPreviousDoc, which pairs with IsGotoNextDoc on the C# side
    /// only by name.
    /// </summary>
    [Register("isGotoPreviousDoc", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsGotoPreviousDoc(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isGotoPreviousDoc.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This is a pass-through to the Java isGotoPreviousSearch.
    /// </summary>
    [Register("isGotoPreviousSearch", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsGotoPreviousSearch(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isGotoPreviousSearch.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This calls the Java isHighlightAnnot and returns the JNI boolean unchanged.
    /// </summary>
    [Register("isHighlightAnnot", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsHighlightAnnot(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isHighlightAnnot.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This is bound to the Java isHyperlinkAnnot with the usual key-event marshaling.
    /// </summary>
    [Register("isHyperlinkAnnot", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsHyperlinkAnnot(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isHyperlinkAnnot.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This forwards keyCode and e to the Java isImageAnnot.
    /// </summary>
    [Register("isImageAnnot", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsImageAnnot(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isImageAnnot.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This calls the Java isJumpPageBack; a null event is passed on as a null Java argument.
    /// </summary>
    [Register("isJumpPageBack", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsJumpPageBack(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isJumpPageBack.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This is a pass-through to the Java isJumpPageForward.
    /// </summary>
    [Register("isJumpPageForward", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsJumpPageForward(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isJumpPageForward.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This forwards to the Java isLineAnnot and pins e until the call returns.
    /// </summary>
    [Register("isLineAnnot", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsLineAnnot(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isLineAnnot.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// Unlike the key checks, this one takes only a MotionEvent, so its signature has a single
    /// object parameter and no int.
    /// </summary>
    [Register("isLongPress", "(Landroid/view/MotionEvent;)Z", "")]
    public static unsafe bool IsLongPress(MotionEvent e)
    {
        try
        {
            // The single slot holds the MotionEvent handle, or zero when e is null.
            var __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isLongPress.(Landroid/view/MotionEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This returns to the key-code form and forwards to the Java isOpenDrawer.
    /// </summary>
    [Register("isOpenDrawer", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsOpenDrawer(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isOpenDrawer.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This calls the Java isOvalAnnot with keyCode and e.
    /// </summary>
    [Register("isOvalAnnot", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsOvalAnnot(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isOvalAnnot.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This is bound to the Java isPageDown and returns its boolean.
    /// </summary>
    [Register("isPageDown", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsPageDown(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isPageDown.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This forwards to the Java isPageUp using the same marshaling as IsPageDown.
    /// </summary>
    [Register("isPageUp", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsPageUp(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isPageUp.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This is a pass-through to the Java isPaste; only e is pinned.
    /// </summary>
    [Register("isPaste", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsPaste(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isPaste.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This calls the Java isPrint; the C# side takes no action on the result.
    /// </summary>
    [Register("isPrint", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsPrint(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isPrint.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This forwards keyCode and e to the Java isRectangleAnnot.
    /// </summary>
    [Register("isRectangleAnnot", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsRectangleAnnot(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isRectangleAnnot.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This is bound to the Java isRedo through its name-and-signature key.
    /// </summary>
    [Register("isRedo", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsRedo(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isRedo.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This calls the Java isResetZoom with the two-argument form.
    /// </summary>
    [Register("isResetZoom", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsResetZoom(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isResetZoom.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This forwards to the Java isRotateClockwise and returns its boolean unchanged.
    /// </summary>
    [Register("isRotateClockwise", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsRotateClockwise(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isRotateClockwise.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This is a pass-through to the Java isRotateCounterClockwise.
    /// </summary>
    [Register("isRotateCounterClockwise", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsRotateCounterClockwise(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isRotateCounterClockwise.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This is a MotionEvent-only check bound to the Java isScroll; a null e reaches Java as null.
    /// </summary>
    [Register("isScroll", "(Landroid/view/MotionEvent;)Z", "")]
    public static unsafe bool IsScroll(MotionEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isScroll.(Landroid/view/MotionEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This calls the Java isScrollToDown with a key code and a KeyEvent, unlike the MotionEvent
    /// IsScroll above.
    /// </summary>
    [Register("isScrollToDown", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsScrollToDown(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isScrollToDown.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This forwards to the Java isScrollToLeft.
    /// </summary>
    [Register("isScrollToLeft", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsScrollToLeft(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isScrollToLeft.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This is bound to the Java isScrollToRight with the usual two slots.
    /// </summary>
    [Register("isScrollToRight", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsScrollToRight(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isScrollToRight.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This calls the Java isScrollToUp and pins e for the duration of the call.
    /// </summary>
    [Register("isScrollToUp", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsScrollToUp(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isScrollToUp.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This forwards keyCode and e to the Java isSignatureAnnot.
    /// </summary>
    [Register("isSignatureAnnot", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsSignatureAnnot(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isSignatureAnnot.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This is a pass-through to the Java isSquigglyAnnot.
    /// </summary>
    [Register("isSquigglyAnnot", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsSquigglyAnnot(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isSquigglyAnnot.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This calls the Java isStartEdit and returns its boolean.
    /// </summary>
    [Register("isStartEdit", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsStartEdit(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isStartEdit.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This forwards to the Java isStrikethroughAnnot with the key-code-and-event marshaling.
    /// </summary>
    [Register("isStrikethroughAnnot", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsStrikethroughAnnot(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isStrikethroughAnnot.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This is bound to the Java isSwitchForm.
    /// </summary>
    [Register("isSwitchForm", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsSwitchForm(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isSwitchForm.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This calls the Java isSwitchInk with keyCode and e.
    /// </summary>
    [Register("isSwitchInk", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsSwitchInk(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isSwitchInk.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This is a MotionEvent-only check forwarded to the Java isTextSelect, with one slot and one
    /// pin.
    /// </summary>
    [Register("isTextSelect", "(Landroid/view/MotionEvent;)Z", "")]
    public static unsafe bool IsTextSelect(MotionEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isTextSelect.(Landroid/view/MotionEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This forwards keyCode and e to the Java isTextboxAnnot.
    /// </summary>
    [Register("isTextboxAnnot", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsTextboxAnnot(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isTextboxAnnot.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This is a pass-through to the Java isUnderlineAnnot.
    /// </summary>
    [Register("isUnderlineAnnot", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsUnderlineAnnot(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isUnderlineAnnot.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This calls the Java isUndo and returns its result unchanged.
    /// </summary>
    [Register("isUndo", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsUndo(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isUndo.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This is the first of two IsZoomIn overloads. C# picks it when a MotionEvent is passed, and
    /// its key selects the Java overload of isZoomIn that takes a MotionEvent.
    /// </summary>
    [Register("isZoomIn", "(Landroid/view/MotionEvent;)Z", "")]
    public static unsafe bool IsZoomIn(MotionEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isZoomIn.(Landroid/view/MotionEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This is the key-code overload of IsZoomIn. The identical method name is told apart only by
    /// the signature part of the lookup key, so the two strings must not be swapped.
    /// </summary>
    [Register("isZoomIn", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsZoomIn(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isZoomIn.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This is a MotionEvent-only check forwarded to the Java isZoomInOut.
    /// </summary>
    [Register("isZoomInOut", "(Landroid/view/MotionEvent;)Z", "")]
    public static unsafe bool IsZoomInOut(MotionEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isZoomInOut.(Landroid/view/MotionEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This is the MotionEvent overload of IsZoomOut, selected in the same way as the MotionEvent
    /// IsZoomIn.
    /// </summary>
    [Register("isZoomOut", "(Landroid/view/MotionEvent;)Z", "")]
    public static unsafe bool IsZoomOut(MotionEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isZoomOut.(Landroid/view/MotionEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This is the key-code overload of IsZoomOut. It calls the Java isZoomOut that takes an int
    /// and a KeyEvent.
    /// </summary>
    [Register("isZoomOut", "(ILandroid/view/KeyEvent;)Z", "")]
    public static unsafe bool IsZoomOut(int keyCode, KeyEvent e)
    {
        try
        {
            var __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(keyCode);
            __args[1] = new JniArgumentValue(e == null ? IntPtr.Zero : ((Java.Lang.Object)e).Handle);
            return _members.StaticMethods.InvokeBooleanMethod("isZoomOut.(ILandroid/view/KeyEvent;)Z", __args);
        }
        finally
        {
            GC.KeepAlive(e);
        }
    }

    /// <summary>
    /// This is the member table that every property and method above uses to find the Java class
    /// and its methods. Everything else in the class is a property or a method rather than a field,
    /// so declaring this field last does not matter: static field initialisers run before first
    /// use. The path and type must match the Register attribute on the class.
    /// </summary>
    static readonly JniPeerMembers _members = new XAPeerMembers("com/pdftron/pdf/utils/ShortcutHelper", typeof(ShortcutHelper));
}
