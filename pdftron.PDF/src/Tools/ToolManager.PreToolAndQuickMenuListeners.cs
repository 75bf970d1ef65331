/*
 * Connects Java listener interfaces for gestures and the quick menu to C# events on ToolManager,
 * in both directions. The implementor classes are Java-visible objects. Each of their callbacks
 * wraps the Java arguments in an EventArgs subclass and invokes the matching C# handler with the
 * stored sender. The boolean callbacks return the args' Handled value, which starts true, or false
 * when no handler is attached. The invoker classes go the other way: they wrap an existing Java
 * object handle, check its type, cache its class and method IDs, and forward C# interface calls
 * through JNI. Their static n_ methods let Java call into a managed listener.
 */
using System;
using System.Linq;
using Android.Runtime;
using Android.Graphics;
using Java.Lang;
using Java.Util;

using PdfViewCtrl = pdftronprivate.PDF.PDFViewCtrl;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using Android.Views;
using Android.Content.PM;
using pdftron.PDF.Tools.Controls;
using pdftronprivate.PDF;
using Android.Widget;
using Android.Support.Design.Widget;
using Android.Content;
using Android.App;
using pdftron.PDF.Tools.Utils;
using pdftron.Common;
using Java.Interop;
using AndroidX.Fragment.App;
using Android.Graphics.Pdf;

namespace pdftron.PDF.Tools
{
	/// <summary>
	/// A new ToolManager class.
	/// </summary>
	public partial class ToolManager : Java.Lang.Object, PdfViewCtrl.IActionCompletedListener, PdfViewCtrl.IToolManager
    {
        /// <summary>
        /// A class to send all double tap arguments from an event.
        /// </summary>
        public class DoubleTapEventArgs : EventArgs
        {
			private bool handled;
			private global::Android.Views.MotionEvent e;

			/// <summary>
			/// Starts as the constructor's value. The listener implementor passes true, so a
			/// handler must set this to false to report the double tap as not consumed. Whatever
			/// value remains after the handler runs is returned to the Java caller.
			/// </summary>
			public bool Handled
			{
				get{ return handled; }
				set{ handled = value; }
			}

			public DoubleTapEventArgs(bool handled, global::Android.Views.MotionEvent e)
			{
				this.handled = handled;
				this.e = e;
			}

			/// <summary>
			/// The MotionEvent passed to the Java callback, handed through unchanged.
			/// </summary>
			public global::Android.Views.MotionEvent Event
			{
				get { return this.e; }
			}
		}

        /// <summary>
        /// A class to send all down event arguments from an event.
        /// </summary>
        public class DownEventArgs : EventArgs
        {
			private bool handled;
			private global::Android.Views.MotionEvent p0;

			/// <summary>
			/// Same contract as DoubleTapEventArgs.Handled: it starts true when raised by the
			/// implementor, and the final value is returned to Java.
			/// </summary>
			public bool Handled
			{
				get{ return handled; }
				set{ handled = value; }
			}

			public DownEventArgs(bool handled, global::Android.Views.MotionEvent p0)
			{
				this.handled = handled;
				this.p0 = p0;
			}

			/// <summary>
			/// The down MotionEvent, exposed under the Java parameter name.
			/// </summary>
			public global::Android.Views.MotionEvent P0
			{
				get { return this.p0; }
			}
		}

        /// <summary>
        /// A class to send a key up event arguments from an event.
        /// </summary>
        public class KeyUpEventArgs : EventArgs
        {
			private bool handled;
			private int p0;
            private global::Android.Views.KeyEvent p1;

			/// <summary>
			/// Starts true when raised by the implementor. Leaving it true reports the key up as
			/// consumed.
			/// </summary>
			public bool Handled
			{
				get{ return handled; }
				set{ handled = value; }
			}

			public KeyUpEventArgs(bool handled, int p0, global::Android.Views.KeyEvent p1)
			{
				this.handled = handled;
				this.p0 = p0;
                this.p1 = p1;
            }

			/// <summary>
			/// The integer first argument of the Java onKeyUp callback. In Android key callbacks
			/// this is the key code.
			/// </summary>
			public int P0
			{
				get { return this.p0; }
			}

			/// <summary>
			/// The KeyEvent that accompanies the key code in P0.
			/// </summary>
			public global::Android.Views.KeyEvent P1
			{
				get { return this.p1; }
			}
		}

        /// <summary>
        /// A class to send all long press arguments from an event.
        /// </summary>
        public class LongPressEventArgs : EventArgs
        {
			private bool handled;
			private global::Android.Views.MotionEvent e1;

			/// <summary>
			/// Starts true when raised by the implementor, and the final value is returned to Java.
			/// </summary>
			public bool Handled
			{
				get{ return handled; }
				set{ handled = value; }
			}

			public LongPressEventArgs(bool handled, global::Android.Views.MotionEvent e1)
			{
				this.handled = handled;
				this.e1 = e1;
			}

			public global::Android.Views.MotionEvent Event
			{
				get { return this.e1; }
			}
		}

        /// <summary>
        /// A class to send all move event arguments from an event.
        /// </summary>
        public class MoveEventArgs : EventArgs
        {
			private bool handled;
			private global::Android.Views.MotionEvent e1;
            private global::Android.Views.MotionEvent e2;
            private float xDist;
            private float yDist;

			/// <summary>
			/// Starts true when raised by the implementor. A handler that declines the move must
			/// clear it.
			/// </summary>
			public bool Handled
			{
				get{ return handled; }
				set{ handled = value; }
			}

			/// <summary>
			/// Both events and both distances are stored exactly as Java supplied them. No sign
			/// flip or unit conversion is done here.
			/// </summary>
			public MoveEventArgs(bool handled, global::Android.Views.MotionEvent e1, global::Android.Views.MotionEvent e2, float xDist, float yDist)
			{
				this.handled = handled;
				this.e1 = e1;
                this.e2 = e2;
                this.xDist = xDist;
                this.yDist = yDist;
			}

			public global::Android.Views.MotionEvent E1
			{
				get { return this.e1; }
			}
            public global::Android.Views.MotionEvent E2
			{
				get { return this.e2; }
			}
            public float XDist
			{
				get { return this.xDist; }
			}
            public float YDist
            {
                get { return this.yDist; }
            }
        }

        /// <summary>
        /// A class to send all scale event arguments from an event.
        /// </summary>
        public class ScaleEventArgs : EventArgs
        {
			private bool handled;
			private float x;
			private float y;

			/// <summary>
			/// Same Handled contract as the other gesture args: it starts true and is returned to
			/// Java.
			/// </summary>
			public bool Handled
			{
				get{ return handled; }
				set{ handled = value; }
			}

			/// <summary>
			/// The x and y passed with the scale callback, stored without conversion.
			/// </summary>
			public ScaleEventArgs(bool handled, float x, float y)
			{
				this.handled = handled;
				this.x = x;
				this.y = y;
			}

			public float X
			{
				get { return this.x; }
			}

			public float Y
			{
				get { return this.y; }
			}
		}

        /// <summary>
        /// A class to send arguments from a scale begin event.
        /// </summary>
        public class ScaleBeginEventArgs : EventArgs
        {
			private bool handled;
			private float x;
			private float y;

			/// <summary>
			/// Starts true when raised by the implementor, and the final value is returned from
			/// OnScaleBegin.
			/// </summary>
			public bool Handled
			{
				get{ return handled; }
				set{ handled = value; }
			}

			public ScaleBeginEventArgs(bool handled, float x, float y)
			{
				this.handled = handled;
				this.x = x;
				this.y = y;
			}

			public float X
			{
				get { return this.x; }
			}

			public float Y
			{
				get { return this.y; }
			}
		}

        /// <summary>
        /// A class to send all scale end event arguments from an event.
        /// </summary>
        public class ScaleEndEventArgs : EventArgs
        {
			private bool handled;
			private float x;
			private float y;

			/// <summary>
			/// Starts true when raised by the implementor, and the final value is returned from
			/// OnScaleEnd.
			/// </summary>
			public bool Handled
			{
				get{ return handled; }
				set{ handled = value; }
			}

			public ScaleEndEventArgs(bool handled, float x, float y)
			{
				this.handled = handled;
				this.x = x;
				this.y = y;
			}

			public float X
			{
				get { return this.x; }
			}

			public float Y
			{
				get { return this.y; }
			}
		}

        /// <summary>
        /// A class to send all scroll changed event arguments from an event.
        /// </summary>
        public class ScrollChangedEventArgs : EventArgs
        {
			/// <summary>
			/// Has no Handled property because the matching OnScrollChanged callback returns void.
			/// Handlers cannot report back to Java.
			/// </summary>
			private int left;
			private int top;
			private int oldLeft;
            private int oldTop;

			/// <summary>
			/// New offsets come first and old offsets second. So a scroll from (0, 100) to (0, 250)
			/// arrives as left 0, top 250, oldLeft 0, oldTop 100.
			/// </summary>
			public ScrollChangedEventArgs(int left, int top, int oldLeft, int oldTop)
			{
				this.left = left;
				this.top = top;
				this.oldLeft = oldLeft;
				this.oldTop = oldTop;
			}

			public int Left
			{
				get { return this.left; }
			}

			public int Top
			{
				get { return this.top; }
			}

			public int OldLeft
			{
				get { return this.oldLeft; }
			}

			public int OldTop
			{
				get { return this.oldTop; }
			}
		}

        /// <summary>
        /// A class to send all single tap confirmed arguments from an event.
        /// </summary>
        public class SingleTapConfirmedEventArgs : EventArgs
        {
			private bool handled;
			private global::Android.Views.MotionEvent e1;

			/// <summary>
			/// Starts true when raised by the implementor, and the final value is returned from
			/// OnSingleTapConfirmed.
			/// </summary>
			public bool Handled
			{
				get{ return handled; }
				set{ handled = value; }
			}

			public SingleTapConfirmedEventArgs(bool handled, global::Android.Views.MotionEvent e1)
			{
				this.handled = handled;
				this.e1 = e1;
			}

			public global::Android.Views.MotionEvent Event
			{
				get { return this.e1; }
			}
		}

        /// <summary>
        /// A class to send the up events arguments from an event.
        /// </summary>
        public class UpEventArgs : EventArgs
        {
			private bool handled;
			private global::Android.Views.MotionEvent e1;
            /// <summary>
            /// Records which kind of gesture preceded this up event. The Java method signature
            /// refers to this type as PDFViewCtrl$PriorEventMode.
            /// </summary>
            private PdfViewCtrl.PriorEventType priorEventMode;

			/// <summary>
			/// Starts true when raised by the implementor, and the final value is returned from
			/// OnUp.
			/// </summary>
			public bool Handled
			{
				get{ return handled; }
				set{ handled = value; }
			}

			public UpEventArgs(bool handled, global::Android.Views.MotionEvent e1, PdfViewCtrl.PriorEventType priorEventMode)
			{
				this.handled = handled;
				this.e1 = e1;
                this.priorEventMode = priorEventMode;
			}

			public global::Android.Views.MotionEvent Event
			{
				get { return this.e1; }
			}

            public PdfViewCtrl.PriorEventType PriorEventMode
			{
				get { return this.priorEventMode; }
			}
		}

		/// <summary>
		/// Registers this managed class under a Java class name, so Java code can hold an instance
		/// as a PreToolManagerListener and call its methods.
		/// </summary>
		[global::Android.Runtime.Register("mono/com/pdftron/pdf/tools/ToolManager_PreToolManagerListenerImplementor")]
		internal sealed class IPreToolManagerListenerImplementor : global::Java.Lang.Object, IPreToolManagerListener
		{
			
			/// <summary>
			/// Passed as the sender argument to every handler. It is set once in the constructor
			/// and never changed.
			/// </summary>
			object sender;

            /// <summary>
            /// Public delegate fields, one per callback. A null field makes the matching boolean
            /// callback return false without building any args.
            /// </summary>
            public EventHandler<DoubleTapEventArgs> OnDoubleTapHandler;

            public EventHandler<DownEventArgs> OnDownHandler;

            public EventHandler<KeyUpEventArgs> OnKeyUpHandler;

            public EventHandler<LongPressEventArgs> OnLongPressHandler;

            public EventHandler<MoveEventArgs> OnMoveHandler;

            public EventHandler<ScaleEventArgs> OnScaleHandler;

            public EventHandler<ScaleBeginEventArgs> OnScaleBeginHandler;

            public EventHandler<ScaleEndEventArgs> OnScaleEndHandler;

            public EventHandler<ScrollChangedEventArgs> OnScrollChangedHandler;

            public EventHandler<SingleTapConfirmedEventArgs> OnSingleTapConfirmedHandler;

            public EventHandler<UpEventArgs> OnUpHandler;

			/// <summary>
			/// True only when all eleven handler fields are null. Setting one handler, for example
			/// OnScrollChangedHandler, makes it return false.
			/// </summary>
			internal static bool __IsEmpty (IPreToolManagerListenerImplementor value)
			{
				return value.OnDoubleTapHandler == null && value.OnDownHandler == null && value.OnKeyUpHandler == null && value.OnLongPressHandler == null && value.OnMoveHandler == null && value.OnScaleHandler == null && value.OnScaleBeginHandler == null && value.OnScaleEndHandler == null && value.OnScrollChangedHandler == null && value.OnSingleTapConfirmedHandler == null && value.OnUpHandler == null;
			}

			/// <summary>
			/// StartCreateInstance creates the Java peer through its no-argument constructor
			/// ("()V"). TransferLocalRef hands that local reference to the base object to manage.
			/// FinishCreateInstance must run before the handle is used, and only then is the sender
			/// stored.
			/// </summary>
			public IPreToolManagerListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/pdftron/pdf/tools/ToolManager_PreToolManagerListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Android.Runtime.IJavaObject) this).Handle, "()V");
				this.sender = sender;
			}

#pragma warning disable 0169

			public bool OnDoubleTap (MotionEvent e)
			{
                // Copying the delegate to a local first means a handler removed between the null
                // check and the call cannot cause a NullReferenceException.
                var __h = OnDoubleTapHandler;
				// No subscriber, so Java is told the double tap was not handled.
				if (__h == null)
					return false;
                // Handled is seeded with true. If several handlers are chained on this delegate,
                // they all share this one args object, so the last handler to write Handled
                // decides the result.
                DoubleTapEventArgs __e = new DoubleTapEventArgs(true, e);
				__h (sender, __e);

				return __e.Handled;
			}

			public bool OnDown (MotionEvent p0)
			{
                // Same copy, check and raise sequence as OnDoubleTap. It returns false when no
                // handler exists.
                var __h = OnDownHandler;
				if (__h == null)
					return false;
                DownEventArgs __e = new DownEventArgs(true, p0);
				__h (sender, __e);

				return __e.Handled;
			}

			public bool OnKeyUp (int p0, KeyEvent p1)
			{
                // With no handler the key up is reported as unhandled (false). Otherwise the
                // result is whatever Handled holds after the handler runs.
                var __h = OnKeyUpHandler;
				if (__h == null)
					return false;
                KeyUpEventArgs __e = new KeyUpEventArgs(true, p0, p1);
				__h (sender, __e);

				return __e.Handled;
			}

			public bool OnLongPress (MotionEvent e)
			{
                var __h = OnLongPressHandler;
				if (__h == null)
					return false;
                LongPressEventArgs __e = new LongPressEventArgs(true, e);
				__h (sender, __e);

				return __e.Handled;
			}

			public bool OnMove (MotionEvent e1, MotionEvent e2, float xDist, float yDist)
			{
                // All four gesture values are forwarded unchanged. A handler that leaves Handled
                // at true makes this return true to Java.
                var __h = OnMoveHandler;
				if (__h == null)
					return false;
                MoveEventArgs __e = new MoveEventArgs(true, e1, e2, xDist, yDist);
				__h (sender, __e);

				return __e.Handled;
			}

			public bool OnScale (float x, float y)
			{
                // The OnScale, OnScaleBegin and OnScaleEnd callbacks follow the same pattern, each
                // with its own args type and handler field.
                var __h = OnScaleHandler;
				if (__h == null)
					return false;
                ScaleEventArgs __e = new ScaleEventArgs(true, x, y);
				__h (sender, __e);

				return __e.Handled;
			}

			public bool OnScaleBegin (float x, float y)
			{
                var __h = OnScaleBeginHandler;
				if (__h == null)
					return false;
                ScaleBeginEventArgs __e = new ScaleBeginEventArgs(true, x, y);
				__h (sender, __e);

				return __e.Handled;
			}

			public bool OnScaleEnd (float x, float y)
			{
                var __h = OnScaleEndHandler;
				if (__h == null)
					return false;
                ScaleEndEventArgs __e = new ScaleEndEventArgs(true, x, y);
				__h (sender, __e);

				return __e.Handled;
			}

			public void OnScrollChanged (int left, int top, int oldLeft, int oldTop)
			{
                // The args object is only allocated when a handler exists, and nothing is reported
                // back to Java because the method is void.
                var __h = OnScrollChangedHandler;
				if (__h != null)
					__h (sender, new ScrollChangedEventArgs(left, top, oldLeft, oldTop));
			}

			public bool OnSingleTapConfirmed (MotionEvent e)
			{
                // Returns false with no handler. Otherwise it returns the Handled value, which
                // starts true.
                var __h = OnSingleTapConfirmedHandler;
				if (__h == null)
					return false;
                SingleTapConfirmedEventArgs __e = new SingleTapConfirmedEventArgs(true, e);
				__h (sender, __e);

				return __e.Handled;
			}

			public bool OnUp (MotionEvent e, PdfViewCtrl.PriorEventType priorEventMode)
			{
                // The prior event type travels with the MotionEvent. For example, with a handler
                // attached that sets Handled to false, Java receives false. With no handler, Java
                // also receives false, but the args are never built.
                var __h = OnUpHandler;
				if (__h == null)
					return false;
                UpEventArgs __e = new UpEventArgs(true, e, priorEventMode);
				__h (sender, __e);

				return __e.Handled;
			}

#pragma warning restore 0169
		}

		internal partial class IPreToolManagerListenerInvoker : global::Java.Lang.Object, IPreToolManagerListener
		{
			/// <summary>
			/// Binds this wrapper's peer members to the Java PreToolManagerListener interface name,
			/// so JNI lookups resolve against that type.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/pdftron/pdf/tools/ToolManager$PreToolManagerListener", typeof (IPreToolManagerListenerInvoker));

			/// <summary>
			/// Calls onUp on the wrapped Java object. The method ID is looked up once from
			/// class_ref and reused on later calls, and the Java method's boolean result is
			/// returned directly.
			/// </summary>
			public unsafe bool OnUp (global::Android.Views.MotionEvent e, PdfViewCtrl.PriorEventType priorEventMode)
			{
				if (id_onUp_Landroid_view_MotionEvent_Lcom_pdftron_pdf_PDFViewCtrl_PriorEventMode_ == IntPtr.Zero)
					id_onUp_Landroid_view_MotionEvent_Lcom_pdftron_pdf_PDFViewCtrl_PriorEventMode_ = JNIEnv.GetMethodID (class_ref, "onUp", "(Landroid/view/MotionEvent;Lcom/pdftron/pdf/PDFViewCtrl$PriorEventMode;)Z");
				// The two arguments go in a stack-allocated JValue array. It needs no heap
				// allocation and is released when the method returns. The order must match the JNI
				// signature above.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (e);
				__args [1] = new JValue (priorEventMode);
				var __rm = JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_onUp_Landroid_view_MotionEvent_Lcom_pdftron_pdf_PDFViewCtrl_PriorEventMode_, __args);
				return __rm;
			}

		}

        /// <summary>
        /// Registers this managed class under a Java class name so Java can use it as a
        /// QuickMenuListener that raises C# events.
        /// </summary>
        [global::Android.Runtime.Register("mono/com/pdftron/pdf/tools/ToolManager_QuickMenuListenerImplementor")]
        internal sealed class IQuickMenuListenerImplementor : global::Java.Lang.Object, IQuickMenuListener
        {

            /// <summary>
            /// Passed as the sender to every quick menu handler. It is set only by the constructor.
            /// </summary>
            object sender;

            public EventHandler<QuickMenuClickedEventArgs> OnQuickMenuClickedHandler;

            /// <summary>
            /// These two callbacks carry no data, so plain EventHandler is used and handlers
            /// receive a fresh EventArgs.
            /// </summary>
            public EventHandler OnQuickMenuDismissedHandler;

            public EventHandler OnQuickMenuShownHandler;

            public EventHandler<ShowQuickMenuEventArgs> OnShowQuickMenuHandler;

            /// <summary>
            /// True only when all four handler fields are null.
            /// </summary>
            internal static bool __IsEmpty(IQuickMenuListenerImplementor value)
            {
                return value.OnQuickMenuClickedHandler == null && value.OnQuickMenuDismissedHandler == null && value.OnQuickMenuShownHandler == null && value.OnShowQuickMenuHandler == null;
            }

            /// <summary>
            /// Creates the Java peer through its no-argument constructor, then stores the sender.
            /// This is the same two-step creation used for the pre-tool listener.
            /// </summary>
            public IQuickMenuListenerImplementor(object sender)
                : base(
                    global::Android.Runtime.JNIEnv.StartCreateInstance("mono/com/pdftron/pdf/tools/ToolManager_QuickMenuListenerImplementor", "()V"),
                    JniHandleOwnership.TransferLocalRef)
            {
                global::Android.Runtime.JNIEnv.FinishCreateInstance(((global::Android.Runtime.IJavaObject)this).Handle, "()V");
                this.sender = sender;
            }

#pragma warning disable 0169

            public bool OnQuickMenuClicked(QuickMenuItem menuItem)
            {
                // Copies the delegate before checking it, so a handler removed concurrently cannot
                // cause a null call.
                var __h = OnQuickMenuClickedHandler;
                if (__h == null)
                    return false;
                // Handled starts true, so a click is reported as consumed unless the handler
                // clears it.
                QuickMenuClickedEventArgs __e = new QuickMenuClickedEventArgs(true, menuItem);
                __h(sender, __e);

                return __e.Handled;
            }

            public void OnQuickMenuDismissed()
            {
                // A void callback: the handler, if any, is told the menu was dismissed, and
                // nothing is returned to Java.
                var __h = OnQuickMenuDismissedHandler;
                if (__h != null)
                    __h(sender, new EventArgs());
            }

            public void OnQuickMenuShown()
            {
                // A void callback with no payload, raised only when a handler is attached.
                var __h = OnQuickMenuShownHandler;
                if (__h != null)
                    __h(sender, new EventArgs());
            }

            public bool OnShowQuickMenu(QuickMenu quickmenu, pdftronprivate.PDF.Annot annot)
            {
                // Without a handler this returns false to Java.
                var __h = OnShowQuickMenuHandler;
                if (__h == null)
                    return false;
                // The quick menu and annotation are passed through as received. The handler's
                // final Handled value, starting at true, is what Java gets back.
                ShowQuickMenuEventArgs __e = new ShowQuickMenuEventArgs(true, quickmenu, annot);
                __h(sender, __e);

                return __e.Handled;
            }

#pragma warning restore 0169
        }


        /// <summary>
        /// DoNotGenerateAcw means no new Java class is produced for this type. It only wraps Java
        /// objects that already implement QuickMenuListener.
        /// </summary>
        [global::Android.Runtime.Register("com/pdftron/pdf/tools/ToolManager$QuickMenuListener", DoNotGenerateAcw = true)]
        internal class IQuickMenuListenerInvoker : global::Java.Lang.Object, IQuickMenuListener
        {
            static readonly JniPeerMembers _members = new XAPeerMembers("com/pdftron/pdf/tools/ToolManager$QuickMenuListener", typeof(IQuickMenuListenerInvoker));

            /// <summary>
            /// A global reference to the wrapped object's runtime class. It is created in the
            /// constructor, used for every method ID lookup, and released in Dispose.
            /// </summary>
            IntPtr class_ref;

            public override global::Java.Interop.JniPeerMembers JniPeerMembers
            {
                get { return _members; }
            }

            /// <summary>
            /// Reports the wrapped object's actual class, which is the same reference that method
            /// IDs are resolved against.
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
            /// Returns the managed peer for a Java handle as an IQuickMenuListener. The transfer
            /// value tells the runtime who owns the handle.
            /// </summary>
            public static new IQuickMenuListener GetObject(IntPtr handle, JniHandleOwnership transfer)
            {
                return global::Java.Lang.Object.GetObject<IQuickMenuListener>(handle, transfer);
            }
            /// <summary>
            /// The handle of the QuickMenuListener interface class itself, not of any instance.
            /// Validate checks against it.
            /// </summary>
            static IntPtr java_class_ref
            {
                get
                {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            /// <summary>
            /// Runs inside the constructor chain, before the base object takes the handle. A handle
            /// whose object does not implement the interface throws InvalidCastException naming its
            /// actual class.
            /// </summary>
            static IntPtr Validate(IntPtr handle)
            {
                if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
                    throw new InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.",
                            JNIEnv.GetClassNameFromInstance(handle), "com.pdftron.pdf.tools.ToolManager.QuickMenuListener"));
                return handle;
            }

            /// <summary>
            /// Deletes the global class reference only if it is still set, then zeroes it. A second
            /// Dispose therefore does not delete the same reference twice.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (this.class_ref != IntPtr.Zero)
                    JNIEnv.DeleteGlobalRef(this.class_ref);
                this.class_ref = IntPtr.Zero;
                base.Dispose(disposing);
            }

            /// <summary>
            /// GetObjectClass returns a local reference, which is promoted to a global one so it
            /// outlives the current JNI frame. The local reference is then deleted so it does not
            /// occupy a slot in the local reference table.
            /// </summary>
            public IQuickMenuListenerInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer)
            {
                IntPtr local_ref = JNIEnv.GetObjectClass(((global::Java.Lang.Object)this).Handle);
                this.class_ref = JNIEnv.NewGlobalRef(local_ref);
                JNIEnv.DeleteLocalRef(local_ref);
            }

            /// <summary>
            /// Shared across all instances. It holds the delegate that Java's onQuickMenuClicked is
            /// bound to once it has been created.
            /// </summary>
            static Delegate cb_onQuickMenuClicked_Lcom_pdftron_pdf_tools_QuickMenuItem_;
#pragma warning disable 0169
			/// <summary>
			/// Builds the delegate around n_OnQuickMenuClicked on first request and returns the
			/// same instance afterwards.
			/// </summary>
			static Delegate GetOnQuickMenuClicked_Lcom_pdftron_pdf_tools_QuickMenuItem_Handler ()
            {
                if (cb_onQuickMenuClicked_Lcom_pdftron_pdf_tools_QuickMenuItem_ == null)
                    cb_onQuickMenuClicked_Lcom_pdftron_pdf_tools_QuickMenuItem_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_Z)n_OnQuickMenuClicked_Lcom_pdftron_pdf_tools_QuickMenuItem_);
                return cb_onQuickMenuClicked_Lcom_pdftron_pdf_tools_QuickMenuItem_;
            }

            /// <summary>
            /// Entry point when Java calls onQuickMenuClicked on a managed listener. Both handles
            /// are looked up with DoNotTransfer, so Java keeps ownership of its references. The
            /// listener's boolean result goes straight back to Java.
            /// </summary>
            static bool n_OnQuickMenuClicked_Lcom_pdftron_pdf_tools_QuickMenuItem_(IntPtr jnienv, IntPtr native__this, IntPtr native_menuItem)
            {
                IQuickMenuListener __this = global::Java.Lang.Object.GetObject<IQuickMenuListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                global::pdftron.PDF.Tools.QuickMenuItem menuItem = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.QuickMenuItem>(native_menuItem, JniHandleOwnership.DoNotTransfer);
                return __this.OnQuickMenuClicked(menuItem);
            }
#pragma warning restore 0169

            /// <summary>
            /// A per-instance method ID cache. It is zero until the first OnQuickMenuClicked call
            /// resolves it against class_ref.
            /// </summary>
            IntPtr id_onQuickMenuClicked_Lcom_pdftron_pdf_tools_QuickMenuItem_;
            /// <summary>
            /// Managed-to-Java direction: it packs the menu item into one JValue and returns the
            /// Java method's boolean.
            /// </summary>
            public unsafe bool OnQuickMenuClicked(global::pdftron.PDF.Tools.QuickMenuItem menuItem)
            {
                if (id_onQuickMenuClicked_Lcom_pdftron_pdf_tools_QuickMenuItem_ == IntPtr.Zero)
                    id_onQuickMenuClicked_Lcom_pdftron_pdf_tools_QuickMenuItem_ = JNIEnv.GetMethodID(class_ref, "onQuickMenuClicked", "(Lcom/pdftron/pdf/tools/QuickMenuItem;)Z");
                JValue* __args = stackalloc JValue[1];
                __args[0] = new JValue(menuItem);
                var __rm = JNIEnv.CallBooleanMethod(((global::Java.Lang.Object)this).Handle, id_onQuickMenuClicked_Lcom_pdftron_pdf_tools_QuickMenuItem_, __args);
                return __rm;
            }

            /// <summary>
            /// Shared delegate for Java's onQuickMenuDismissed, created on first request by
            /// GetOnQuickMenuDismissedHandler.
            /// </summary>
            static Delegate cb_onQuickMenuDismissed;
#pragma warning disable 0169
			static Delegate GetOnQuickMenuDismissedHandler()
            {
                if (cb_onQuickMenuDismissed == null)
                    cb_onQuickMenuDismissed = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_V)n_OnQuickMenuDismissed);
                return cb_onQuickMenuDismissed;
            }

            /// <summary>
            /// Recovers the managed listener from the Java handle without taking ownership, then
            /// forwards the dismissal. It returns nothing.
            /// </summary>
            static void n_OnQuickMenuDismissed(IntPtr jnienv, IntPtr native__this)
            {
                IQuickMenuListener __this = global::Java.Lang.Object.GetObject<IQuickMenuListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.OnQuickMenuDismissed();
            }
#pragma warning restore 0169

            /// <summary>
            /// Resolved on the first OnQuickMenuDismissed call from the "()V" signature, then
            /// reused.
            /// </summary>
            IntPtr id_onQuickMenuDismissed;
            public void OnQuickMenuDismissed()
            {
                if (id_onQuickMenuDismissed == IntPtr.Zero)
                    id_onQuickMenuDismissed = JNIEnv.GetMethodID(class_ref, "onQuickMenuDismissed", "()V");
                JNIEnv.CallVoidMethod(((global::Java.Lang.Object)this).Handle, id_onQuickMenuDismissed);
            }

            /// <summary>
            /// Shared delegate for Java's onQuickMenuShown. It uses the same lazy creation as the
            /// dismissed callback.
            /// </summary>
            static Delegate cb_onQuickMenuShown;
#pragma warning disable 0169
			static Delegate GetOnQuickMenuShownHandler()
            {
                if (cb_onQuickMenuShown == null)
                    cb_onQuickMenuShown = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_V)n_OnQuickMenuShown);
                return cb_onQuickMenuShown;
            }

            /// <summary>
            /// Forwards a Java onQuickMenuShown call to the managed listener behind native__this.
            /// </summary>
            static void n_OnQuickMenuShown(IntPtr jnienv, IntPtr native__this)
            {
                IQuickMenuListener __this = global::Java.Lang.Object.GetObject<IQuickMenuListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.OnQuickMenuShown();
            }
#pragma warning restore 0169

            /// <summary>
            /// Cached method ID for onQuickMenuShown. It stays zero until the first call.
            /// </summary>
            IntPtr id_onQuickMenuShown;
            public void OnQuickMenuShown()
            {
                if (id_onQuickMenuShown == IntPtr.Zero)
                    id_onQuickMenuShown = JNIEnv.GetMethodID(class_ref, "onQuickMenuShown", "()V");
                JNIEnv.CallVoidMethod(((global::Java.Lang.Object)this).Handle, id_onQuickMenuShown);
            }

            /// <summary>
            /// Shared delegate for Java's onShowQuickMenu, which takes two object arguments and
            /// returns a boolean.
            /// </summary>
            static Delegate cb_onShowQuickMenu_Lcom_pdftron_pdf_tools_QuickMenu_Lcom_pdftron_pdf_Annot_;
#pragma warning disable 0169
			static Delegate GetOnShowQuickMenu_Lcom_pdftron_pdf_tools_QuickMenu_Lcom_pdftron_pdf_Annot_Handler()
            {
                if (cb_onShowQuickMenu_Lcom_pdftron_pdf_tools_QuickMenu_Lcom_pdftron_pdf_Annot_ == null)
                    cb_onShowQuickMenu_Lcom_pdftron_pdf_tools_QuickMenu_Lcom_pdftron_pdf_Annot_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPLL_Z)n_OnShowQuickMenu_Lcom_pdftron_pdf_tools_QuickMenu_Lcom_pdftron_pdf_Annot_);
                return cb_onShowQuickMenu_Lcom_pdftron_pdf_tools_QuickMenu_Lcom_pdftron_pdf_Annot_;
            }

            /// <summary>
            /// Converts both Java handles, the quick menu and the annotation, to managed peers
            /// without transferring ownership. It then returns the listener's decision to Java.
            /// </summary>
            static bool n_OnShowQuickMenu_Lcom_pdftron_pdf_tools_QuickMenu_Lcom_pdftron_pdf_Annot_(IntPtr jnienv, IntPtr native__this, IntPtr native_quickmenu, IntPtr native_annot)
            {
                IQuickMenuListener __this = global::Java.Lang.Object.GetObject<IQuickMenuListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                global::pdftron.PDF.Tools.QuickMenu quickmenu = global::Java.Lang.Object.GetObject<global::pdftron.PDF.Tools.QuickMenu>(native_quickmenu, JniHandleOwnership.DoNotTransfer);
                pdftronprivate.PDF.Annot annot = global::Java.Lang.Object.GetObject<pdftronprivate.PDF.Annot>(native_annot, JniHandleOwnership.DoNotTransfer);
                return __this.OnShowQuickMenu(quickmenu, annot);
            }
#pragma warning restore 0169

            /// <summary>
            /// Cached method ID for onShowQuickMenu. It is resolved against class_ref on first use.
            /// </summary>
            IntPtr id_onShowQuickMenu_Lcom_pdftron_pdf_tools_QuickMenu_Lcom_pdftron_pdf_Annot_;
            public unsafe bool OnShowQuickMenu(global::pdftron.PDF.Tools.QuickMenu quickmenu, pdftronprivate.PDF.Annot annot)
            {
                if (id_onShowQuickMenu_Lcom_pdftron_pdf_tools_QuickMenu_Lcom_pdftron_pdf_Annot_ == IntPtr.Zero)
                    id_onShowQuickMenu_Lcom_pdftron_pdf_tools_QuickMenu_Lcom_pdftron_pdf_Annot_ = JNIEnv.GetMethodID(class_ref, "onShowQuickMenu", "(Lcom/pdftron/pdf/tools/QuickMenu;Lcom/pdftron/pdf/Annot;)Z");
                // The quick menu comes first and the annotation second, in the order the JNI
                // signature declares.
                JValue* __args = stackalloc JValue[2];
                __args[0] = new JValue(quickmenu);
                __args[1] = new JValue(annot);
                var __rm = JNIEnv.CallBooleanMethod(((global::Java.Lang.Object)this).Handle, id_onShowQuickMenu_Lcom_pdftron_pdf_tools_QuickMenu_Lcom_pdftron_pdf_Annot_, __args);
                return __rm;
            }
        }

        /// <summary>
        /// Carries the clicked quick menu item to C# handlers. Handled starts true when raised by
        /// the listener implementor, and the final value is returned to Java.
        /// </summary>
        public class QuickMenuClickedEventArgs : EventArgs
        {
            private bool handled;
            private QuickMenuItem menuItem;

            public bool Handled
			{
				get{ return handled; }
				set{ handled = value; }
			}

            public QuickMenuClickedEventArgs(bool handled, QuickMenuItem menuItem)
			 {
				this.handled = handled;
                this.menuItem = menuItem;
			 }

			 public QuickMenuItem MenuItem
			 {
				 get { return this.menuItem; }
			 }
		 }

        /// <summary>
        /// Carries the quick menu about to be shown and its related annotation. Handled starts true
        /// and is what OnShowQuickMenu returns to Java.
        /// </summary>
        public class ShowQuickMenuEventArgs : EventArgs
		{
			private bool handled;
			private QuickMenu quickmenu;
			private pdftronprivate.PDF.Annot annot;

			public bool Handled
			{
				get{ return handled; }
				set{ handled = value; }
			}

			public ShowQuickMenuEventArgs(bool handled, QuickMenu quickmenu, pdftronprivate.PDF.Annot annot)
			{
				this.handled = handled;
				this.quickmenu = quickmenu;
				this.annot = annot;
			}

			public QuickMenu Quickmenu
			{
				get { return this.quickmenu; }
			}

			public pdftronprivate.PDF.Annot Annot
			{
				get { return this.annot; }
			}
		}

		[global::Android.Runtime.Register ("com/pdftron/pdf/tools/ToolManager$SpecialAnnotationListener", DoNotGenerateAcw = true)]
		internal partial class ISpecialAnnotationListenerInvoker : global::Java.Lang.Object, ISpecialAnnotationListener
		{
			/// <summary>
			/// Plays the same role as class_ref in IQuickMenuListenerInvoker: it is the class
			/// reference that ThresholdClass exposes.
			/// </summary>
			IntPtr class_ref;

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// The handle of the SpecialAnnotationListener interface class, taken from the shared
			/// peer members.
			/// </summary>
			static IntPtr java_class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Static slot for the delegate bound to Java's defineTranslateSelected callback. It
			/// starts null.
			/// </summary>
			static Delegate cb_defineTranslateSelected_Ljava_lang_String_Landroid_graphics_RectF_Ljava_lang_Boolean_;

			/// <summary>
			/// Per-instance slot for the defineTranslateSelected method ID. It starts at zero.
			/// </summary>
			IntPtr id_defineTranslateSelected_Ljava_lang_String_Landroid_graphics_RectF_Ljava_lang_Boolean_;
		}
	}
}
