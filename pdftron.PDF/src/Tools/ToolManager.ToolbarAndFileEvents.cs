/*
 * Exposes the ToolManager's Java-style listener callbacks as .NET events and delegate properties.
 * Each event's add accessor passes a delegate to EventHelper. EventHelper reuses the implementor
 * held in a weak_implementor_ field. If no implementor is alive, it builds one through the
 * matching __Create...Implementor factory and registers it with the Add... or Set... listener
 * method. The remove accessor detaches the delegate and unregisters the implementor once its
 * __IsEmpty check holds. Events that share one weak field share one implementor, and the three
 * handler properties instead create their implementor lazily behind a WeakReference without going
 * through EventHelper.
 */
using Android.Runtime;
using Java.Interop;
using pdftronprivate.PDF;
using System;

namespace pdftron.PDF.Tools {
	public partial class ToolManager : Java.Lang.Object, pdftronprivate.PDF.PDFViewCtrl.IActionCompletedListener, Android.Runtime.IJavaObject, System.IDisposable, pdftronprivate.PDF.PDFViewCtrl.IToolManager {
		/// <summary>
		/// Uses the Add/Remove listener pair, so the registration is one listener among possibly
		/// several rather than a single slot, and removal names this exact implementor.
		/// </summary>
		public event System.EventHandler<ToolManager.UndoRedoShownChangedEventArgs> UndoRedoShownChanged {
			// On the first subscription, or after the weakly held implementor has been collected,
			// EventHelper calls the factory and registers the result with
			// AddToolManagerChangedListener. Later subscriptions only append to
			// OnUndoRedoShownChangedHandler on the existing implementor.
			add {
				EventHelper.AddEventHandler<ToolManager.IToolManagerChangedListener, ToolManager.IToolManagerChangedListenerImplementor> (
						ref weak_implementor_AddToolManagerChangedListener,
						__CreateIToolManagerChangedListenerImplementor,
						AddToolManagerChangedListener,
						__h => __h.OnUndoRedoShownChangedHandler += value
					);
			}
			// Detaches the delegate first. The implementor is handed to
			// RemoveToolManagerChangedListener only when __IsEmpty holds, so removing one of two
			// subscribers leaves the registration in place.
			remove {
				EventHelper.RemoveEventHandler<ToolManager.IToolManagerChangedListener, ToolManager.IToolManagerChangedListenerImplementor> (
						ref weak_implementor_AddToolManagerChangedListener,
						ToolManager.IToolManagerChangedListenerImplementor.__IsEmpty,
						__v => RemoveToolManagerChangedListener (__v),
						__h => __h.OnUndoRedoShownChangedHandler -= value
					);
			}
		}
		
		/// <summary>
		/// Called by EventHelper only when no live implementor is stored. Each call yields a new
		/// implementor bound to this ToolManager, which EventHelper then keeps in
		/// weak_implementor_AddToolManagerChangedListener.
		/// </summary>
		private IToolManagerChangedListenerImplementor __CreateIToolManagerChangedListenerImplementor ()
		{
			return new IToolManagerChangedListenerImplementor (this);
		}
		
		/// <summary>
		/// Same Add/Remove wiring as UndoRedoShownChanged but with its own weak field and
		/// implementor type, so ToolSet subscriptions never decide when the tool-manager-changed
		/// listener is removed.
		/// </summary>
		public event System.EventHandler<ToolManager.ToolSetEventArgs> ToolSet {
			add {
				EventHelper.AddEventHandler<ToolManager.IToolSetListener, ToolManager.IToolSetListenerImplementor> (
						ref weak_implementor_AddToolSetListener,
						__CreateIToolSetListenerImplementor,
						AddToolSetListener,
						__h => __h.Handler += value
					);
			}
			remove {
				EventHelper.RemoveEventHandler<ToolManager.IToolSetListener, ToolManager.IToolSetListenerImplementor> (
						ref weak_implementor_AddToolSetListener,
						ToolManager.IToolSetListenerImplementor.__IsEmpty,
						__v => RemoveToolSetListener (__v),
						__h => __h.Handler -= value
					);
			}
		}
		
		/// <summary>
		/// Factory for the ToolSet implementor; EventHelper invokes it only when
		/// weak_implementor_AddToolSetListener holds no live target.
		/// </summary>
		private IToolSetListenerImplementor __CreateIToolSetListenerImplementor ()
		{
			return new IToolSetListenerImplementor (this);
		}
		
		/// <summary>
		/// Factory shared by the seven advanced-annotation events below. Whichever of them is
		/// subscribed first while no implementor is alive causes one to be built and installed.
		/// </summary>
		private IAdvancedAnnotationListenerImplementor __CreateIAdvancedAnnotationListenerImplementor ()
		{
			return new IAdvancedAnnotationListenerImplementor (this);
		}
		/// <summary>
		/// Uses the single-slot Set listener. Subscribing installs the shared implementor via
		/// SetAdvancedAnnotationListener, and removal clears the slot with
		/// SetAdvancedAnnotationListener(null) instead of naming the implementor.
		/// </summary>
		public event System.EventHandler<pdftron.PDF.Tools.ToolManager.FileAttachmentSelectedEventArgs> FileAttachmentSelected {
			add { global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListenerImplementor> (ref weak_implementor_SetAdvancedAnnotationListener, __CreateIAdvancedAnnotationListenerImplementor, SetAdvancedAnnotationListener, __h => __h.FileAttachmentSelectedHandler += value); }
			// Since weak_implementor_SetAdvancedAnnotationListener is shared by seven events,
			// clearing the slot drops the listener for all of them at once. This happens only when
			// __IsEmpty reports the shared implementor empty.
			remove { global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListenerImplementor> (ref weak_implementor_SetAdvancedAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListenerImplementor.__IsEmpty, __v => SetAdvancedAnnotationListener (null), __h => __h.FileAttachmentSelectedHandler -= value); }
		}
		
		/// <summary>
		/// Wired exactly like FileAttachmentSelected, differing only in the handler field it adds
		/// to and removes from (FileCreatedHandler).
		/// </summary>
		public event System.EventHandler<pdftron.PDF.Tools.ToolManager.FileCreatedEventArgs> FileCreated {
			add { global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListenerImplementor> (ref weak_implementor_SetAdvancedAnnotationListener, __CreateIAdvancedAnnotationListenerImplementor, SetAdvancedAnnotationListener, __h => __h.FileCreatedHandler += value); }
			remove { global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListenerImplementor> (ref weak_implementor_SetAdvancedAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListenerImplementor.__IsEmpty, __v => SetAdvancedAnnotationListener (null), __h => __h.FileCreatedHandler -= value); }
		}
		
		/// <summary>
		/// Raised as a plain EventHandler with no custom arguments, through the same shared
		/// advanced-annotation implementor.
		/// </summary>
		public event System.EventHandler FreeTextInlineEditingStarted {
			add { global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListenerImplementor> (ref weak_implementor_SetAdvancedAnnotationListener, __CreateIAdvancedAnnotationListenerImplementor, SetAdvancedAnnotationListener, __h => __h.FreeTextInlineEditingStartedHandler += value); }
			remove { global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListenerImplementor> (ref weak_implementor_SetAdvancedAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListenerImplementor.__IsEmpty, __v => SetAdvancedAnnotationListener (null), __h => __h.FreeTextInlineEditingStartedHandler -= value); }
		}
		
		/// <summary>
		/// Also a plain EventHandler on the shared advanced-annotation implementor; its handler
		/// field is FreehandStylusUsedFirstTimeHandler.
		/// </summary>
		public event System.EventHandler FreehandStylusUsedFirstTime {
			add { global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListenerImplementor> (ref weak_implementor_SetAdvancedAnnotationListener, __CreateIAdvancedAnnotationListenerImplementor, SetAdvancedAnnotationListener, __h => __h.FreehandStylusUsedFirstTimeHandler += value); }
			remove { global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListenerImplementor> (ref weak_implementor_SetAdvancedAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListenerImplementor.__IsEmpty, __v => SetAdvancedAnnotationListener (null), __h => __h.FreehandStylusUsedFirstTimeHandler -= value); }
		}
		
		/// <summary>
		/// Shares the advanced-annotation implementor. Adding a handler here can itself trigger
		/// installing the listener if no other advanced-annotation event is subscribed.
		/// </summary>
		public event System.EventHandler<pdftron.PDF.Tools.ToolManager.ImageSignatureSelectedEventArgs> ImageSignatureSelected {
			add { global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListenerImplementor> (ref weak_implementor_SetAdvancedAnnotationListener, __CreateIAdvancedAnnotationListenerImplementor, SetAdvancedAnnotationListener, __h => __h.ImageSignatureSelectedHandler += value); }
			remove { global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListenerImplementor> (ref weak_implementor_SetAdvancedAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListenerImplementor.__IsEmpty, __v => SetAdvancedAnnotationListener (null), __h => __h.ImageSignatureSelectedHandler -= value); }
		}
		
		/// <summary>
		/// Same shared advanced-annotation wiring, using ImageStamperSelectedHandler.
		/// </summary>
		public event System.EventHandler<pdftron.PDF.Tools.ToolManager.ImageStamperSelectedEventArgs> ImageStamperSelected {
			add { global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListenerImplementor> (ref weak_implementor_SetAdvancedAnnotationListener, __CreateIAdvancedAnnotationListenerImplementor, SetAdvancedAnnotationListener, __h => __h.ImageStamperSelectedHandler += value); }
			remove { global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListenerImplementor> (ref weak_implementor_SetAdvancedAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListenerImplementor.__IsEmpty, __v => SetAdvancedAnnotationListener (null), __h => __h.ImageStamperSelectedHandler -= value); }
		}
		
		/// <summary>
		/// Same shared advanced-annotation wiring, using NewFileSelectedFromToolHandler.
		/// </summary>
		public event System.EventHandler<pdftron.PDF.Tools.ToolManager.NewFileSelectedFromToolEventArgs> NewFileSelectedFromTool {
			add { global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListenerImplementor> (ref weak_implementor_SetAdvancedAnnotationListener, __CreateIAdvancedAnnotationListenerImplementor, SetAdvancedAnnotationListener, __h => __h.NewFileSelectedFromToolHandler += value); }
			remove { global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListenerImplementor> (ref weak_implementor_SetAdvancedAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListenerImplementor.__IsEmpty, __v => SetAdvancedAnnotationListener (null), __h => __h.NewFileSelectedFromToolHandler -= value); }
		}
		
		/// <summary>
		/// The last of the seven events on weak_implementor_SetAdvancedAnnotationListener; its
		/// remove path can clear the Set slot like any of the others.
		/// </summary>
		public event System.EventHandler<pdftron.PDF.Tools.ToolManager.AttachFileSelectedEventArgs> AttachFileSelected {
			add { global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListenerImplementor> (ref weak_implementor_SetAdvancedAnnotationListener, __CreateIAdvancedAnnotationListenerImplementor, SetAdvancedAnnotationListener, __h => __h.AttachFileSelectedHandler += value); }
			remove { global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListenerImplementor> (ref weak_implementor_SetAdvancedAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IAdvancedAnnotationListenerImplementor.__IsEmpty, __v => SetAdvancedAnnotationListener (null), __h => __h.AttachFileSelectedHandler -= value); }
		}

		/// <summary>
		/// Holds the implementor behind AnnotationToolbarHeightEvent only through a WeakReference,
		/// so this field alone does not keep the implementor alive.
		/// </summary>
		private ToolManager.IAnnotationToolbarListenerImplementor ImplAnnotationToolbarHeightEvent {
			get {
				// Null covers both "never set" and "target collected". The setter below treats
				// either case as a signal to build a new implementor.
				if (weak_implementor_AnnotationToolbarHeightEvent == null || !weak_implementor_AnnotationToolbarHeightEvent.IsAlive)
					return null;
				// The as cast also gives null if the stored target is some other type, which
				// callers handle the same way as a missing implementor.
				return weak_implementor_AnnotationToolbarHeightEvent.Target as ToolManager.IAnnotationToolbarListenerImplementor;
			}
			// Each assignment replaces the WeakReference object. trackResurrection true keeps the
			// target reachable through it until the object is actually reclaimed, not just queued
			// for finalization.
			set { weak_implementor_AnnotationToolbarHeightEvent = new System.WeakReference (value, true); }
		}

		/// <summary>
		/// A delegate property rather than an event. Assignment replaces the single handler on the
		/// implementor instead of adding to a list, and no Set/Add listener call is made here.
		/// </summary>
		public ToolManager.AnnotationToolbarAnnotationToolbarHeightHandler AnnotationToolbarHeightEvent {
			get {
				// Returns null when no live implementor exists. A handler assigned earlier can
				// therefore read back as null once its implementor has been collected.
				return ImplAnnotationToolbarHeightEvent == null ? null : ImplAnnotationToolbarHeightEvent.AnnotationToolbarHeightHandler;
			}
			set {
				// Reads the implementor once into l, so the null check and the handler assignment
				// act on the same object.
				var l = ImplAnnotationToolbarHeightEvent;
				if (l == null) {
					// Runs on the first assignment or after collection. It creates an implementor
					// bound to this ToolManager and stores it weakly; assigning null still creates
					// one.
					l = new ToolManager.IAnnotationToolbarListenerImplementor (this);
					ImplAnnotationToolbarHeightEvent = l;
				}
				// Stores the handler on the implementor, so the handler lives exactly as long as
				// that weakly held object.
				l.AnnotationToolbarHeightHandler = value;
			}
		}
		
		/// <summary>
		/// Uses its own weak field, distinct from weak_implementor_AnnotationToolbarHeightEvent,
		/// even though the implementor type is the same. The two height handlers therefore sit on
		/// two separate implementor instances.
		/// </summary>
		private ToolManager.IAnnotationToolbarListenerImplementor ImplToolbarHeightEvent {
			get {
				if (weak_implementor_ToolbarHeightEvent == null || !weak_implementor_ToolbarHeightEvent.IsAlive)
					return null;
				return weak_implementor_ToolbarHeightEvent.Target as ToolManager.IAnnotationToolbarListenerImplementor;
			}
			set { weak_implementor_ToolbarHeightEvent = new System.WeakReference (value, true); }
		}

		/// <summary>
		/// Follows the same lazy, weakly held pattern as AnnotationToolbarHeightEvent, but writes
		/// to ToolbarHeightHandler.
		/// </summary>
		public ToolManager.AnnotationToolbarToolbarHeightHandler ToolbarHeightEvent {
			get {
				return ImplToolbarHeightEvent == null ? null : ImplToolbarHeightEvent.ToolbarHeightHandler;
			}
			set {
				var l = ImplToolbarHeightEvent;
				if (l == null) {
					l = new ToolManager.IAnnotationToolbarListenerImplementor (this);
					ImplToolbarHeightEvent = l;
				}
				l.ToolbarHeightHandler = value;
			}
		}

		/// <summary>
		/// The three annotation-toolbar events share weak_implementor_SetAnnotationToolbarListener,
		/// which is separate from the two weak fields used by the height properties. They register
		/// through the single-slot SetAnnotationToolbarListener.
		/// </summary>
		public event System.EventHandler<ToolManager.InkEditSelectedEventArgs> InkEditSelected {
			add { global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IAnnotationToolbarListener, global::pdftron.PDF.Tools.ToolManager.IAnnotationToolbarListenerImplementor> (ref weak_implementor_SetAnnotationToolbarListener, __CreateIAnnotationToolbarListenerImplementor, SetAnnotationToolbarListener, __h => __h.InkEditSelectedHandler += value); }
			remove { global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IAnnotationToolbarListener, global::pdftron.PDF.Tools.ToolManager.IAnnotationToolbarListenerImplementor> (ref weak_implementor_SetAnnotationToolbarListener, global::pdftron.PDF.Tools.ToolManager.IAnnotationToolbarListenerImplementor.__IsEmpty, __v => SetAnnotationToolbarListener (null), __h => __h.InkEditSelectedHandler -= value); }
		}
		/// <summary>
		/// Shares the annotation-toolbar implementor. The remove path clears the slot with
		/// SetAnnotationToolbarListener(null) once __IsEmpty holds.
		/// </summary>
		public event System.EventHandler<ToolManager.OpenAnnotationToolbarEventArgs> OpenAnnotationToolbar {
			add { global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IAnnotationToolbarListener, global::pdftron.PDF.Tools.ToolManager.IAnnotationToolbarListenerImplementor> (ref weak_implementor_SetAnnotationToolbarListener, __CreateIAnnotationToolbarListenerImplementor, SetAnnotationToolbarListener, __h => __h.OpenAnnotationToolbarHandler += value); }
			remove { global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IAnnotationToolbarListener, global::pdftron.PDF.Tools.ToolManager.IAnnotationToolbarListenerImplementor> (ref weak_implementor_SetAnnotationToolbarListener, global::pdftron.PDF.Tools.ToolManager.IAnnotationToolbarListenerImplementor.__IsEmpty, __v => SetAnnotationToolbarListener (null), __h => __h.OpenAnnotationToolbarHandler -= value); }
		}
		/// <summary>
		/// Same shared annotation-toolbar wiring, using OpenEditToolbarHandler.
		/// </summary>
		public event System.EventHandler<ToolManager.OpenEditToolbarEventArgs> OpenEditToolbar {
			add { global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IAnnotationToolbarListener, global::pdftron.PDF.Tools.ToolManager.IAnnotationToolbarListenerImplementor> (ref weak_implementor_SetAnnotationToolbarListener, __CreateIAnnotationToolbarListenerImplementor, SetAnnotationToolbarListener, __h => __h.OpenEditToolbarHandler += value); }
			remove { global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IAnnotationToolbarListener, global::pdftron.PDF.Tools.ToolManager.IAnnotationToolbarListenerImplementor> (ref weak_implementor_SetAnnotationToolbarListener, global::pdftron.PDF.Tools.ToolManager.IAnnotationToolbarListenerImplementor.__IsEmpty, __v => SetAnnotationToolbarListener (null), __h => __h.OpenEditToolbarHandler -= value); }
		}
		
		/// <summary>
		/// Factory for the annotation-toolbar events only. The height properties construct their
		/// own implementors directly instead of calling this.
		/// </summary>
		private IAnnotationToolbarListenerImplementor __CreateIAnnotationToolbarListenerImplementor ()
		{
			return new IAnnotationToolbarListenerImplementor (this);
		}

		/// <summary>
		/// The four basic-annotation events share weak_implementor_SetBasicAnnotationListener and
		/// one implementor. They install it with SetBasicAnnotationListener and clear it with
		/// SetBasicAnnotationListener(null) once __IsEmpty holds.
		/// </summary>
		public event System.EventHandler<ToolManager.AnnotationSelectedEventArgs> AnnotationSelected {
			add { global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IBasicAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IBasicAnnotationListenerImplementor> (ref weak_implementor_SetBasicAnnotationListener, __CreateIBasicAnnotationListenerImplementor, SetBasicAnnotationListener, __h => __h.OnAnnotationSelectedHandler += value); }
			remove { global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IBasicAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IBasicAnnotationListenerImplementor> (ref weak_implementor_SetBasicAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IBasicAnnotationListenerImplementor.__IsEmpty, __v => SetBasicAnnotationListener (null), __h => __h.OnAnnotationSelectedHandler -= value); }
		}
		/// <summary>
		/// A plain EventHandler without custom arguments, wired through the shared basic-annotation
		/// implementor.
		/// </summary>
		public event System.EventHandler AnnotationUnselected {
			add { global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IBasicAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IBasicAnnotationListenerImplementor> (ref weak_implementor_SetBasicAnnotationListener, __CreateIBasicAnnotationListenerImplementor, SetBasicAnnotationListener, __h => __h.OnAnnotationUnselectedHandler += value); }
			remove { global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IBasicAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IBasicAnnotationListenerImplementor> (ref weak_implementor_SetBasicAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IBasicAnnotationListenerImplementor.__IsEmpty, __v => SetBasicAnnotationListener (null), __h => __h.OnAnnotationUnselectedHandler -= value); }
		}
		/// <summary>
		/// Shared basic-annotation wiring, using OnInterceptAnnotationHandlingHandler.
		/// </summary>
		public event System.EventHandler<ToolManager.InterceptAnnotationHandlingEventArgs> InterceptAnnotationHandling {
			add { global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IBasicAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IBasicAnnotationListenerImplementor> (ref weak_implementor_SetBasicAnnotationListener, __CreateIBasicAnnotationListenerImplementor, SetBasicAnnotationListener, __h => __h.OnInterceptAnnotationHandlingHandler += value); }
			remove { global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IBasicAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IBasicAnnotationListenerImplementor> (ref weak_implementor_SetBasicAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IBasicAnnotationListenerImplementor.__IsEmpty, __v => SetBasicAnnotationListener (null), __h => __h.OnInterceptAnnotationHandlingHandler -= value); }
		}
		/// <summary>
		/// Shared basic-annotation wiring, using OnInterceptDialogHandler.
		/// </summary>
		public event System.EventHandler<ToolManager.InterceptDialogEventArgs> InterceptDialog {
			add { global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IBasicAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IBasicAnnotationListenerImplementor> (ref weak_implementor_SetBasicAnnotationListener, __CreateIBasicAnnotationListenerImplementor, SetBasicAnnotationListener, __h => __h.OnInterceptDialogHandler += value); }
			remove { global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IBasicAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IBasicAnnotationListenerImplementor> (ref weak_implementor_SetBasicAnnotationListener, global::pdftron.PDF.Tools.ToolManager.IBasicAnnotationListenerImplementor.__IsEmpty, __v => SetBasicAnnotationListener (null), __h => __h.OnInterceptDialogHandler -= value); }
		}
		
		/// <summary>
		/// Factory EventHelper uses when the basic-annotation weak field holds no live implementor.
		/// </summary>
		private IBasicAnnotationListenerImplementor __CreateIBasicAnnotationListenerImplementor ()
		{
			return new IBasicAnnotationListenerImplementor (this);
		}
		
		/// <summary>
		/// Weakly held accessor like the two toolbar-height ones. It yields null when the field is
		/// unset, collected, or holds another type.
		/// </summary>
		private ToolManager.IExternalAnnotationManagerListenerImplementor ImplExternalAnnotationManager {
			get {
				if (weak_implementor_ExternalAnnotationManager == null || !weak_implementor_ExternalAnnotationManager.IsAlive)
					return null;
				return weak_implementor_ExternalAnnotationManager.Target as ToolManager.IExternalAnnotationManagerListenerImplementor;
			}
			set { weak_implementor_ExternalAnnotationManager = new System.WeakReference (value, true); }
		}

		/// <summary>
		/// A single-handler delegate property backed by a lazily created implementor. Reading it
		/// returns null when that implementor is gone.
		/// </summary>
		public ToolManager.ExternalAnnotationManagerHandler ExternalAnnotationManager {
			get {
				return ImplExternalAnnotationManager == null ? null : ImplExternalAnnotationManager.Handler;
			}
			set {
				var l = ImplExternalAnnotationManager;
				if (l == null) {
					// Unlike the toolbar implementors, this one is constructed without a
					// ToolManager argument.
					l = new ToolManager.IExternalAnnotationManagerListenerImplementor ();
					ImplExternalAnnotationManager = l;
				}
				// Replaces any handler previously set on this implementor.
				l.Handler = value;
			}
		}
	}
}
