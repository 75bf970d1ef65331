using Android.Runtime;

namespace pdftron.PDF.Tools
{
	public partial class ToolManager : global::Java.Lang.Object, global::pdftronprivate.PDF.PDFViewCtrl.IActionCompletedListener, global::pdftronprivate.PDF.PDFViewCtrl.IToolManager
	{
		/// <summary>
		/// Builds the implementor without passing this ToolManager, unlike every other factory in
		/// this file, which hands `this` to the new implementor.
		/// </summary>
		private ToolManager.IExternalAnnotationManagerListenerImplementor __CreateIExternalAnnotationManagerListenerImplementor ()
		{
			// Each call yields a new instance. Nothing here keeps it, so whoever calls this owns
			// the only reference.
			return new ToolManager.IExternalAnnotationManagerListenerImplementor ();
		}

		/// <summary>
		/// <para>Adds an ChangePointerIcon event handler.</para>
		/// </summary>
		/// <remarks>
		/// <para>
		/// Adds an ChangePointerIcon event handler. 
		/// <example>
		/// <code>
		/// toolManager.ChangePointerIcon += (object sender, ToolManager.ChangePointerIconEventArgs e) =&gt; {};
		/// toolManager.ChangePointerIcon -= (object sender, ToolManager.ChangePointerIconEventArgs e) =&gt; {};
		/// </code>
		/// </example>
		/// </para>
		/// </remarks>
		public event global::System.EventHandler<global::pdftron.PDF.Tools.ToolManager.ChangePointerIconEventArgs> ChangePointerIcon {
			// EventHelper handles subscribing. If the weak field holds no live implementor, it
			// creates one, stores it, passes it to SetOnGenericMotionEventListener, and only then
			// attaches the handler. So the native listener is set on the first subscription only,
			// and later subscriptions just add to the existing implementor.
			add {
				// ChangePointerIcon and GenericMotionEvent feed one implementor through the same
				// weak field, factory and setter. Changing any of these here without the matching
				// one in GenericMotionEvent would give the two events separate implementors behind
				// one setter.
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IOnGenericMotionEventListener, global::pdftron.PDF.Tools.ToolManager.IOnGenericMotionEventListenerImplementor>(
						ref weak_implementor_SetOnGenericMotionEventListener,
						__CreateIOnGenericMotionEventListenerImplementor,
						SetOnGenericMotionEventListener,
						(__h) => __h.OnChangePointerIconHandler += value);
			}
			// Unsubscribing does nothing when no live implementor is held. Otherwise the handler
			// is detached first. Only if __IsEmpty then reports the shared implementor empty is
			// the setter called with null and the weak field cleared.
			remove {
				// Removing a handler that was never added leaves the delegate unchanged, but the
				// emptiness check still runs. An implementor that is already empty is therefore
				// unregistered here as well.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IOnGenericMotionEventListener, global::pdftron.PDF.Tools.ToolManager.IOnGenericMotionEventListenerImplementor>(
						ref weak_implementor_SetOnGenericMotionEventListener,
						global::pdftron.PDF.Tools.ToolManager.IOnGenericMotionEventListenerImplementor.__IsEmpty,
						(__v) => SetOnGenericMotionEventListener (null),
						(__h) => __h.OnChangePointerIconHandler -= value);
			}
		}

		/// <summary>
		/// <para>Adds an GenericMotionEvent event handler.</para>
		/// </summary>
		/// <remarks>
		/// <para>
		/// Adds an GenericMotionEvent event handler. 
		/// <example>
		/// <code>
		/// toolManager.GenericMotionEvent += (object sender, ToolManager.GenericMotionEventEventArgs e) =&gt; {};
		/// toolManager.GenericMotionEvent -= (object sender, ToolManager.GenericMotionEventEventArgs e) =&gt; {};
		/// </code>
		/// </example>
		/// </para>
		/// </remarks>
		public event global::System.EventHandler<global::pdftron.PDF.Tools.ToolManager.GenericMotionEventEventArgs> GenericMotionEvent {
			// Shares the generic-motion implementor with ChangePointerIcon. The native listener
			// stays set while __IsEmpty finds any handler left on it, whichever event that handler
			// came from.
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IOnGenericMotionEventListener, global::pdftron.PDF.Tools.ToolManager.IOnGenericMotionEventListenerImplementor>(
						ref weak_implementor_SetOnGenericMotionEventListener,
						__CreateIOnGenericMotionEventListenerImplementor,
						SetOnGenericMotionEventListener,
						(__h) => __h.OnGenericMotionEventHandler += value);
			}
			// Delegate removal drops one matching subscription at a time. A handler added twice
			// must be removed twice before the implementor can count as empty and the listener be
			// cleared.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IOnGenericMotionEventListener, global::pdftron.PDF.Tools.ToolManager.IOnGenericMotionEventListenerImplementor>(
						ref weak_implementor_SetOnGenericMotionEventListener,
						global::pdftron.PDF.Tools.ToolManager.IOnGenericMotionEventListenerImplementor.__IsEmpty,
						(__v) => SetOnGenericMotionEventListener (null),
						(__h) => __h.OnGenericMotionEventHandler -= value);
			}
		}

		/// <summary>
		/// EventHelper calls this only when the weak field holds no live implementor. The returned
		/// instance is registered through the setter and kept only weakly here. If it is ever
		/// collected, the next subscription creates and registers a fresh one, and handlers
		/// attached to the old one can no longer be reached or removed through this class.
		/// </summary>
		global::pdftron.PDF.Tools.ToolManager.IOnGenericMotionEventListenerImplementor? __CreateIOnGenericMotionEventListenerImplementor ()
		{
			return new IOnGenericMotionEventListenerImplementor (this);
		}

		/// <summary>
		/// <para>Adds an Fling event handler.</para>
		/// </summary>
		/// <remarks>
		/// <para>
		/// Adds an Fling event handler. 
		/// <example>
		/// <code>
		/// toolManager.Fling += (object sender, ToolManager.FlingEventArgs e) =&gt; {};
		/// toolManager.Fling -= (object sender, ToolManager.FlingEventArgs e) =&gt; {};
		/// </code>
		/// </example>
		/// <example>
		/// <code>
		/// toolManager.FlingStop += (object sender, ToolManager.FlingStopEventArgs e) =&gt; {};
		/// toolManager.FlingStop -= (object sender, ToolManager.FlingStopEventArgs e) =&gt; {};
		/// </code>
		/// </example>
		/// </para>
		/// </remarks>
		public event global::System.EventHandler<global::pdftron.PDF.Tools.ToolManager.FlingEventArgs> Fling {
			// Fling and FlingStop share the pre-fling implementor. Subscribing to either sets the
			// listener. It is cleared only by the removal that leaves __IsEmpty true, so dropping
			// every Fling handler keeps it set while a FlingStop handler remains.
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IPreFlingListener, global::pdftron.PDF.Tools.ToolManager.IPreFlingListenerImplementor>(
						ref weak_implementor_SetPreFlingListener,
						__CreateIPreFlingListenerImplementor,
						SetPreFlingListener,
						(__h) => __h.OnFlingHandler += value);
			}
			// The setter gets null only after this removal leaves the shared implementor empty. A
			// removal that leaves other handlers in place never touches the native registration.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IPreFlingListener, global::pdftron.PDF.Tools.ToolManager.IPreFlingListenerImplementor>(
						ref weak_implementor_SetPreFlingListener,
						global::pdftron.PDF.Tools.ToolManager.IPreFlingListenerImplementor.__IsEmpty,
						(__v) => SetPreFlingListener (null),
						(__h) => __h.OnFlingHandler -= value);
			}
		}

		/// <summary>
		/// <para>Adds an FlingStop event handler.</para>
		/// </summary>
		/// <inheritdoc cref="global::pdftron.PDF.Tools.ToolManager.Fling" />
		public event global::System.EventHandler<global::pdftron.PDF.Tools.ToolManager.FlingStopEventArgs> FlingStop {
			// Must use the same weak field, factory and setter as Fling, or the two events would
			// stop sharing one implementor.
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IPreFlingListener, global::pdftron.PDF.Tools.ToolManager.IPreFlingListenerImplementor>(
						ref weak_implementor_SetPreFlingListener,
						__CreateIPreFlingListenerImplementor,
						SetPreFlingListener,
						(__h) => __h.OnFlingStopHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IPreFlingListener, global::pdftron.PDF.Tools.ToolManager.IPreFlingListenerImplementor>(
						ref weak_implementor_SetPreFlingListener,
						global::pdftron.PDF.Tools.ToolManager.IPreFlingListenerImplementor.__IsEmpty,
						(__v) => SetPreFlingListener (null),
						(__h) => __h.OnFlingStopHandler -= value);
			}
		}

		/// <summary>
		/// Called only when no live pre-fling implementor exists, so at most one live instance at a
		/// time backs Fling and FlingStop.
		/// </summary>
		global::pdftron.PDF.Tools.ToolManager.IPreFlingListenerImplementor? __CreateIPreFlingListenerImplementor ()
		{
			return new IPreFlingListenerImplementor (this);
		}

		/// <summary>
		/// <para>Adds an DoubleTap event handler.</para>
		/// </summary>
		/// <remarks>
		/// <para>
		/// Adds an DoubleTap event handler. 
		/// <example>
		/// <code>
		/// toolManager.DoubleTap += (object sender, ToolManager.DoubleTapEventArgs e) =&gt; {};
		/// toolManager.DoubleTap -= (object sender, ToolManager.DoubleTapEventArgs e) =&gt; {};
		/// </code>
		/// </example>
		/// <example>
		/// <code>
		/// toolManager.Down += (object sender, ToolManager.DownEventArgs e) =&gt; {};
		/// toolManager.Down -= (object sender, ToolManager.DownEventArgs e) =&gt; {};
		/// </code>
		/// </example>
		/// <example>
		/// <code>
		/// toolManager.KeyUp += (object sender, ToolManager.KeyUpEventArgs e) =&gt; {};
		/// toolManager.KeyUp -= (object sender, ToolManager.KeyUpEventArgs e) =&gt; {};
		/// </code>
		/// </example>
		/// <example>
		/// <code>
		/// toolManager.LongPress += (object sender, ToolManager.LongPressEventArgs e) =&gt; {};
		/// toolManager.LongPress -= (object sender, ToolManager.LongPressEventArgs e) =&gt; {};
		/// </code>
		/// </example>
		/// <example>
		/// <code>
		/// toolManager.Move += (object sender, ToolManager.MoveEventArgs e) =&gt; {};
		/// toolManager.Move -= (object sender, ToolManager.MoveEventArgs e) =&gt; {};
		/// </code>
		/// </example>
		/// <example>
		/// <code>
		/// toolManager.Scale += (object sender, ToolManager.ScaleEventArgs e) =&gt; {};
		/// toolManager.Scale -= (object sender, ToolManager.ScaleEventArgs e) =&gt; {};
		/// </code>
		/// </example>
		/// <example>
		/// <code>
		/// toolManager.ScaleBegin += (object sender, ToolManager.ScaleBeginEventArgs e) =&gt; {};
		/// toolManager.ScaleBegin -= (object sender, ToolManager.ScaleBeginEventArgs e) =&gt; {};
		/// </code>
		/// </example>
		/// <example>
		/// <code>
		/// toolManager.ScaleEnd += (object sender, ToolManager.ScaleEndEventArgs e) =&gt; {};
		/// toolManager.ScaleEnd -= (object sender, ToolManager.ScaleEndEventArgs e) =&gt; {};
		/// </code>
		/// </example>
		/// <example>
		/// <code>
		/// toolManager.ScrollChanged += (object sender, ToolManager.ScrollChangedEventArgs e) =&gt; {};
		/// toolManager.ScrollChanged -= (object sender, ToolManager.ScrollChangedEventArgs e) =&gt; {};
		/// </code>
		/// </example>
		/// <example>
		/// <code>
		/// toolManager.SingleTapConfirmed += (object sender, ToolManager.SingleTapConfirmedEventArgs e) =&gt; {};
		/// toolManager.SingleTapConfirmed -= (object sender, ToolManager.SingleTapConfirmedEventArgs e) =&gt; {};
		/// </code>
		/// </example>
		/// <example>
		/// <code>
		/// toolManager.Up += (object sender, ToolManager.UpEventArgs e) =&gt; {};
		/// toolManager.Up -= (object sender, ToolManager.UpEventArgs e) =&gt; {};
		/// </code>
		/// </example>
		/// </para>
		/// </remarks>
		public event global::System.EventHandler<global::pdftron.PDF.Tools.ToolManager.DoubleTapEventArgs> DoubleTap {
			// Eleven events, DoubleTap through Up, all feed one IPreToolManagerListenerImplementor
			// through weak_implementor_SetPreToolManagerListener. Subscribing to any of them
			// registers the single native listener. It stays registered while any of the eleven
			// still holds a handler, as __IsEmpty decides.
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListener, global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListenerImplementor>(
						ref weak_implementor_SetPreToolManagerListener,
						__CreateIPreToolManagerListenerImplementor,
						SetPreToolManagerListener,
						(__h) => __h.OnDoubleTapHandler += value);
			}
			// Unsubscribing from one of the eleven events leaves the listener registered while
			// others still have handlers. Null is passed to SetPreToolManagerListener only after
			// the removal that empties the implementor.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListener, global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListenerImplementor>(
						ref weak_implementor_SetPreToolManagerListener,
						global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListenerImplementor.__IsEmpty,
						(__v) => SetPreToolManagerListener (null),
						(__h) => __h.OnDoubleTapHandler -= value);
			}
		}

		/// <summary>
		/// <para>Adds an Down event handler.</para>
		/// </summary>
		/// <inheritdoc cref="global::pdftron.PDF.Tools.ToolManager.DoubleTap" />
		public event global::System.EventHandler<global::pdftron.PDF.Tools.ToolManager.DownEventArgs> Down {
			// Uses the same shared implementor as DoubleTap. The field, factory and setter must
			// stay identical across all eleven pre-tool-manager events.
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListener, global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListenerImplementor>(
						ref weak_implementor_SetPreToolManagerListener,
						__CreateIPreToolManagerListenerImplementor,
						SetPreToolManagerListener,
						(__h) => __h.OnDownHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListener, global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListenerImplementor>(
						ref weak_implementor_SetPreToolManagerListener,
						global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListenerImplementor.__IsEmpty,
						(__v) => SetPreToolManagerListener (null),
						(__h) => __h.OnDownHandler -= value);
			}
		}

		/// <summary>
		/// <para>Adds an KeyUp event handler.</para>
		/// </summary>
		/// <inheritdoc cref="global::pdftron.PDF.Tools.ToolManager.DoubleTap" />
		public event global::System.EventHandler<global::pdftron.PDF.Tools.ToolManager.KeyUpEventArgs> KeyUp {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListener, global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListenerImplementor>(
						ref weak_implementor_SetPreToolManagerListener,
						__CreateIPreToolManagerListenerImplementor,
						SetPreToolManagerListener,
						(__h) => __h.OnKeyUpHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListener, global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListenerImplementor>(
						ref weak_implementor_SetPreToolManagerListener,
						global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListenerImplementor.__IsEmpty,
						(__v) => SetPreToolManagerListener (null),
						(__h) => __h.OnKeyUpHandler -= value);
			}
		}

		/// <summary>
		/// <para>Adds an LongPress event handler.</para>
		/// </summary>
		/// <inheritdoc cref="global::pdftron.PDF.Tools.ToolManager.DoubleTap" />
		public event global::System.EventHandler<global::pdftron.PDF.Tools.ToolManager.LongPressEventArgs> LongPress {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListener, global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListenerImplementor>(
						ref weak_implementor_SetPreToolManagerListener,
						__CreateIPreToolManagerListenerImplementor,
						SetPreToolManagerListener,
						(__h) => __h.OnLongPressHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListener, global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListenerImplementor>(
						ref weak_implementor_SetPreToolManagerListener,
						global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListenerImplementor.__IsEmpty,
						(__v) => SetPreToolManagerListener (null),
						(__h) => __h.OnLongPressHandler -= value);
			}
		}

		/// <summary>
		/// <para>Adds an Move event handler.</para>
		/// </summary>
		/// <inheritdoc cref="global::pdftron.PDF.Tools.ToolManager.DoubleTap" />
		public event global::System.EventHandler<global::pdftron.PDF.Tools.ToolManager.MoveEventArgs> Move {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListener, global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListenerImplementor>(
						ref weak_implementor_SetPreToolManagerListener,
						__CreateIPreToolManagerListenerImplementor,
						SetPreToolManagerListener,
						(__h) => __h.OnMoveHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListener, global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListenerImplementor>(
						ref weak_implementor_SetPreToolManagerListener,
						global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListenerImplementor.__IsEmpty,
						(__v) => SetPreToolManagerListener (null),
						(__h) => __h.OnMoveHandler -= value);
			}
		}

		/// <summary>
		/// <para>Adds an Scale event handler.</para>
		/// </summary>
		/// <inheritdoc cref="global::pdftron.PDF.Tools.ToolManager.DoubleTap" />
		public event global::System.EventHandler<global::pdftron.PDF.Tools.ToolManager.ScaleEventArgs> Scale {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListener, global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListenerImplementor>(
						ref weak_implementor_SetPreToolManagerListener,
						__CreateIPreToolManagerListenerImplementor,
						SetPreToolManagerListener,
						(__h) => __h.OnScaleHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListener, global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListenerImplementor>(
						ref weak_implementor_SetPreToolManagerListener,
						global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListenerImplementor.__IsEmpty,
						(__v) => SetPreToolManagerListener (null),
						(__h) => __h.OnScaleHandler -= value);
			}
		}

		/// <summary>
		/// <para>Adds an ScaleBegin event handler.</para>
		/// </summary>
		/// <inheritdoc cref="global::pdftron.PDF.Tools.ToolManager.DoubleTap" />
		public event global::System.EventHandler<global::pdftron.PDF.Tools.ToolManager.ScaleBeginEventArgs> ScaleBegin {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListener, global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListenerImplementor>(
						ref weak_implementor_SetPreToolManagerListener,
						__CreateIPreToolManagerListenerImplementor,
						SetPreToolManagerListener,
						(__h) => __h.OnScaleBeginHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListener, global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListenerImplementor>(
						ref weak_implementor_SetPreToolManagerListener,
						global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListenerImplementor.__IsEmpty,
						(__v) => SetPreToolManagerListener (null),
						(__h) => __h.OnScaleBeginHandler -= value);
			}
		}

		/// <summary>
		/// <para>Adds an ScaleEnd event handler.</para>
		/// </summary>
		/// <inheritdoc cref="global::pdftron.PDF.Tools.ToolManager.DoubleTap" />
		public event global::System.EventHandler<global::pdftron.PDF.Tools.ToolManager.ScaleEndEventArgs> ScaleEnd {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListener, global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListenerImplementor>(
						ref weak_implementor_SetPreToolManagerListener,
						__CreateIPreToolManagerListenerImplementor,
						SetPreToolManagerListener,
						(__h) => __h.OnScaleEndHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListener, global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListenerImplementor>(
						ref weak_implementor_SetPreToolManagerListener,
						global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListenerImplementor.__IsEmpty,
						(__v) => SetPreToolManagerListener (null),
						(__h) => __h.OnScaleEndHandler -= value);
			}
		}

		/// <summary>
		/// <para>Adds an ScrollChanged event handler.</para>
		/// </summary>
		/// <inheritdoc cref="global::pdftron.PDF.Tools.ToolManager.DoubleTap" />
		public event global::System.EventHandler<global::pdftron.PDF.Tools.ToolManager.ScrollChangedEventArgs> ScrollChanged {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListener, global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListenerImplementor>(
						ref weak_implementor_SetPreToolManagerListener,
						__CreateIPreToolManagerListenerImplementor,
						SetPreToolManagerListener,
						(__h) => __h.OnScrollChangedHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListener, global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListenerImplementor>(
						ref weak_implementor_SetPreToolManagerListener,
						global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListenerImplementor.__IsEmpty,
						(__v) => SetPreToolManagerListener (null),
						(__h) => __h.OnScrollChangedHandler -= value);
			}
		}

		/// <summary>
		/// <para>Adds an SingleTapConfirmed event handler.</para>
		/// </summary>
		/// <inheritdoc cref="global::pdftron.PDF.Tools.ToolManager.DoubleTap" />
		public event global::System.EventHandler<global::pdftron.PDF.Tools.ToolManager.SingleTapConfirmedEventArgs> SingleTapConfirmed {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListener, global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListenerImplementor>(
						ref weak_implementor_SetPreToolManagerListener,
						__CreateIPreToolManagerListenerImplementor,
						SetPreToolManagerListener,
						(__h) => __h.OnSingleTapConfirmedHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListener, global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListenerImplementor>(
						ref weak_implementor_SetPreToolManagerListener,
						global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListenerImplementor.__IsEmpty,
						(__v) => SetPreToolManagerListener (null),
						(__h) => __h.OnSingleTapConfirmedHandler -= value);
			}
		}

		/// <summary>
		/// <para>Adds an Up event handler.</para>
		/// </summary>
		/// <inheritdoc cref="global::pdftron.PDF.Tools.ToolManager.DoubleTap" />
		public event global::System.EventHandler<global::pdftron.PDF.Tools.ToolManager.UpEventArgs> Up {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListener, global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListenerImplementor>(
						ref weak_implementor_SetPreToolManagerListener,
						__CreateIPreToolManagerListenerImplementor,
						SetPreToolManagerListener,
						(__h) => __h.OnUpHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListener, global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListenerImplementor>(
						ref weak_implementor_SetPreToolManagerListener,
						global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListenerImplementor.__IsEmpty,
						(__v) => SetPreToolManagerListener (null),
						(__h) => __h.OnUpHandler -= value);
			}
		}

		/// <summary>
		/// Called only when no live pre-tool-manager implementor exists. The instance it returns
		/// then serves every one of the eleven events until it is emptied or collected.
		/// </summary>
		global::pdftron.PDF.Tools.ToolManager.IPreToolManagerListenerImplementor? __CreateIPreToolManagerListenerImplementor ()
		{
			return new IPreToolManagerListenerImplementor (this);
		}

		/// <summary>
		/// <para>Adds an QuickMenuClicked event handler.</para>
		/// </summary>
		/// <remarks>
		/// <para>
		/// Adds an QuickMenuClicked event handler. 
		/// <example>
		/// <code>
		/// toolManager.QuickMenuClicked += (object sender, ToolManager.QuickMenuClickedEventArgs e) =&gt; {};
		/// toolManager.QuickMenuClicked -= (object sender, ToolManager.QuickMenuClickedEventArgs e) =&gt; {};
		/// </code>
		/// </example>
		/// <example>
		/// <code>
		/// toolManager.QuickMenuDismissed += (object sender, EventArgs e) =&gt; {};
		/// toolManager.QuickMenuDismissed -= (object sender, EventArgs e) =&gt; {};
		/// </code>
		/// </example>
		/// <example>
		/// <code>
		/// toolManager.QuickMenuShown += (object sender, EventArgs e) =&gt; {};
		/// toolManager.QuickMenuShown -= (object sender, EventArgs e) =&gt; {};
		/// </code>
		/// </example>
		/// <example>
		/// <code>
		/// toolManager.ShowQuickMenu += (object sender, ToolManager.ShowQuickMenuEventArgs e) =&gt; {};
		/// toolManager.ShowQuickMenu -= (object sender, ToolManager.ShowQuickMenuEventArgs e) =&gt; {};
		/// </code>
		/// </example>
		/// </para>
		/// </remarks>
		public event global::System.EventHandler<global::pdftron.PDF.Tools.ToolManager.QuickMenuClickedEventArgs> QuickMenuClicked {
			// QuickMenuClicked, QuickMenuDismissed, QuickMenuShown and ShowQuickMenu share one
			// quick-menu implementor. The listener is set by the first subscription to any of the
			// four and cleared once __IsEmpty reports all of them drained.
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IQuickMenuListener, global::pdftron.PDF.Tools.ToolManager.IQuickMenuListenerImplementor>(
						ref weak_implementor_SetQuickMenuListener,
						__CreateIQuickMenuListenerImplementor,
						SetQuickMenuListener,
						(__h) => __h.OnQuickMenuClickedHandler += value);
			}
			// Removing the last QuickMenuClicked handler leaves the quick-menu listener set while
			// any of the other three quick-menu events still has a subscriber.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IQuickMenuListener, global::pdftron.PDF.Tools.ToolManager.IQuickMenuListenerImplementor>(
						ref weak_implementor_SetQuickMenuListener,
						global::pdftron.PDF.Tools.ToolManager.IQuickMenuListenerImplementor.__IsEmpty,
						(__v) => SetQuickMenuListener (null),
						(__h) => __h.OnQuickMenuClickedHandler -= value);
			}
		}

		/// <summary>
		/// <para>Adds an QuickMenuDismissed event handler.</para>
		/// </summary>
		/// <inheritdoc cref="global::pdftron.PDF.Tools.ToolManager.QuickMenuClicked" />
		public event global::System.EventHandler QuickMenuDismissed {
			// QuickMenuDismissed and QuickMenuShown use the plain EventHandler type, so their
			// handlers receive EventArgs with no payload. They still attach to the same
			// implementor as the typed quick-menu events.
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IQuickMenuListener, global::pdftron.PDF.Tools.ToolManager.IQuickMenuListenerImplementor>(
						ref weak_implementor_SetQuickMenuListener,
						__CreateIQuickMenuListenerImplementor,
						SetQuickMenuListener,
						(__h) => __h.OnQuickMenuDismissedHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IQuickMenuListener, global::pdftron.PDF.Tools.ToolManager.IQuickMenuListenerImplementor>(
						ref weak_implementor_SetQuickMenuListener,
						global::pdftron.PDF.Tools.ToolManager.IQuickMenuListenerImplementor.__IsEmpty,
						(__v) => SetQuickMenuListener (null),
						(__h) => __h.OnQuickMenuDismissedHandler -= value);
			}
		}

		/// <summary>
		/// <para>Adds an QuickMenuShown event handler.</para>
		/// </summary>
		/// <inheritdoc cref="global::pdftron.PDF.Tools.ToolManager.QuickMenuClicked" />
		public event global::System.EventHandler QuickMenuShown {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IQuickMenuListener, global::pdftron.PDF.Tools.ToolManager.IQuickMenuListenerImplementor>(
						ref weak_implementor_SetQuickMenuListener,
						__CreateIQuickMenuListenerImplementor,
						SetQuickMenuListener,
						(__h) => __h.OnQuickMenuShownHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IQuickMenuListener, global::pdftron.PDF.Tools.ToolManager.IQuickMenuListenerImplementor>(
						ref weak_implementor_SetQuickMenuListener,
						global::pdftron.PDF.Tools.ToolManager.IQuickMenuListenerImplementor.__IsEmpty,
						(__v) => SetQuickMenuListener (null),
						(__h) => __h.OnQuickMenuShownHandler -= value);
			}
		}

		/// <summary>
		/// <para>Adds an ShowQuickMenu event handler.</para>
		/// </summary>
		/// <inheritdoc cref="global::pdftron.PDF.Tools.ToolManager.QuickMenuClicked" />
		public event global::System.EventHandler<global::pdftron.PDF.Tools.ToolManager.ShowQuickMenuEventArgs> ShowQuickMenu {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IQuickMenuListener, global::pdftron.PDF.Tools.ToolManager.IQuickMenuListenerImplementor>(
						ref weak_implementor_SetQuickMenuListener,
						__CreateIQuickMenuListenerImplementor,
						SetQuickMenuListener,
						(__h) => __h.OnShowQuickMenuHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IQuickMenuListener, global::pdftron.PDF.Tools.ToolManager.IQuickMenuListenerImplementor>(
						ref weak_implementor_SetQuickMenuListener,
						global::pdftron.PDF.Tools.ToolManager.IQuickMenuListenerImplementor.__IsEmpty,
						(__v) => SetQuickMenuListener (null),
						(__h) => __h.OnShowQuickMenuHandler -= value);
			}
		}

		/// <summary>
		/// Called only when no live quick-menu implementor exists. Every quick-menu event shares
		/// the instance it returns.
		/// </summary>
		global::pdftron.PDF.Tools.ToolManager.IQuickMenuListenerImplementor? __CreateIQuickMenuListenerImplementor ()
		{
			return new IQuickMenuListenerImplementor (this);
		}

		/// <summary>
		/// <para>Adds an SpecialAnnotation event handler.</para>
		/// </summary>
		/// <remarks>
		/// <para>
		/// Adds an SpecialAnnotation event handler. 
		/// <example>
		/// <code>
		/// toolManager.SpecialAnnotation += (object sender, ToolManager.SpecialAnnotationEventArgs e) =&gt; {};
		/// toolManager.SpecialAnnotation -= (object sender, ToolManager.SpecialAnnotationEventArgs e) =&gt; {};
		/// </code>
		/// </example>
		/// </para>
		/// </remarks>
		public event global::System.EventHandler<global::pdftron.PDF.Tools.ToolManager.SpecialAnnotationEventArgs> SpecialAnnotation {
			// SpecialAnnotation is the only event on its listener, so its handler field is just
			// Handler. The listener is set by the first subscription and cleared when the last
			// handler is removed.
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.ISpecialAnnotationListener, global::pdftron.PDF.Tools.ToolManager.ISpecialAnnotationListenerImplementor>(
						ref weak_implementor_SetSpecialAnnotationListener,
						__CreateISpecialAnnotationListenerImplementor,
						SetSpecialAnnotationListener,
						(__h) => __h.Handler += value);
			}
			// Here the implementor becomes empty as soon as the last SpecialAnnotation handler
			// leaves, because no other event shares it.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.ISpecialAnnotationListener, global::pdftron.PDF.Tools.ToolManager.ISpecialAnnotationListenerImplementor>(
						ref weak_implementor_SetSpecialAnnotationListener,
						global::pdftron.PDF.Tools.ToolManager.ISpecialAnnotationListenerImplementor.__IsEmpty,
						(__v) => SetSpecialAnnotationListener (null),
						(__h) => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Called only when no live special-annotation implementor is held, so each registration
		/// through SetSpecialAnnotationListener gets a fresh instance.
		/// </summary>
		global::pdftron.PDF.Tools.ToolManager.ISpecialAnnotationListenerImplementor? __CreateISpecialAnnotationListenerImplementor ()
		{
			return new ISpecialAnnotationListenerImplementor (this);
		}
	}
}
