/*
 * Exposes the tool manager's Java listener callbacks as .NET events by pairing each event with a
 * listener implementor object, which Java.Interop.EventHelper creates on the first subscription
 * and registers through the matching Add...Listener call. Events that set different handler
 * properties of one implementor share a single weak reference field. The first subscriber to any
 * of them therefore creates and registers the implementor, and later subscribers only attach
 * delegates to it. Removal detaches the delegate and, once the implementor's __IsEmpty check
 * reports no handlers left, unregisters it and clears the field, so the next subscription starts
 * over. ToolChanged and ToolCreated reuse one implementor type but keep separate fields and
 * registrations.
 */
namespace pdftron.PDF.Tools
{
	public partial class ToolManager : global::Java.Lang.Object, global::pdftronprivate.PDF.PDFViewCtrl.IActionCompletedListener, global::pdftronprivate.PDF.PDFViewCtrl.IToolManager
	{

		/// <summary>
		/// First of four events backed by the annotation-modification implementor stored in
		/// weak_implementor_AddAnnotationModificationListener. Each of the four sets a different
		/// handler property on that object, so one Java registration serves whichever of them have
		/// subscribers.
		/// </summary>
		public event global::System.EventHandler<global::pdftron.PDF.Tools.ToolManager.AnnotationsPreModifyEventArgs> AnnotationsPreModify {
			// If the weak reference holds no live implementor, EventHelper calls
			// __CreateIAnnotationModificationListenerImplementor and passes the result to
			// AddAnnotationModificationListener, then runs the lambda that appends value.
			// Otherwise it only runs the lambda on the existing implementor.
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListener, global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListenerImplementor>(
						ref weak_implementor_AddAnnotationModificationListener,
						__CreateIAnnotationModificationListenerImplementor,
						AddAnnotationModificationListener,
						__h => __h.OnAnnotationsPreModifyHandler += value);
			}
			// The lambda detaches value first. RemoveAnnotationModificationListener is called only
			// if __IsEmpty then reports the implementor empty, so a remaining subscriber of any
			// sibling event keeps the Java registration alive.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListener, global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListenerImplementor>(
						ref weak_implementor_AddAnnotationModificationListener,
						global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListenerImplementor.__IsEmpty,
						__v => RemoveAnnotationModificationListener (__v),
						__h => __h.OnAnnotationsPreModifyHandler -= value);
			}
		}

		/// <summary>
		/// Shares the implementor with AnnotationsPreModify. If that event already has a
		/// subscriber, subscribing here adds no second Java listener, only a delegate on
		/// OnAnnotationsPreRemoveHandler.
		/// </summary>
		public event global::System.EventHandler<global::pdftron.PDF.Tools.ToolManager.AnnotationsPreRemoveEventArgs> AnnotationsPreRemove {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListener, global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListenerImplementor>(
						ref weak_implementor_AddAnnotationModificationListener,
						__CreateIAnnotationModificationListenerImplementor,
						AddAnnotationModificationListener,
						__h => __h.OnAnnotationsPreRemoveHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListener, global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListenerImplementor>(
						ref weak_implementor_AddAnnotationModificationListener,
						global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListenerImplementor.__IsEmpty,
						__v => RemoveAnnotationModificationListener (__v),
						__h => __h.OnAnnotationsPreRemoveHandler -= value);
			}
		}

		/// <summary>
		/// The delegate lands on OnAnnotationsRemovedHandler, so removal and pre-removal
		/// subscribers stay in separate delegate lists even though one Java callback object carries
		/// both.
		/// </summary>
		public event global::System.EventHandler<global::pdftron.PDF.Tools.ToolManager.AnnotationsRemovedEventArgs> AnnotationsRemoved {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListener, global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListenerImplementor>(
						ref weak_implementor_AddAnnotationModificationListener,
						__CreateIAnnotationModificationListenerImplementor,
						AddAnnotationModificationListener,
						__h => __h.OnAnnotationsRemovedHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListener, global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListenerImplementor>(
						ref weak_implementor_AddAnnotationModificationListener,
						global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListenerImplementor.__IsEmpty,
						__v => RemoveAnnotationModificationListener (__v),
						__h => __h.OnAnnotationsRemovedHandler -= value);
			}
		}

		/// <summary>
		/// Example: subscribe here and to AnnotationsRemoved, then unsubscribe from
		/// AnnotationsRemoved. The implementor still holds this handler, __IsEmpty is false, and
		/// the Java listener stays registered until this handler is removed too.
		/// </summary>
		public event global::System.EventHandler<global::pdftron.PDF.Tools.ToolManager.AnnotationsRemovedOnPageEventArgs> AnnotationsRemovedOnPage {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListener, global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListenerImplementor>(
						ref weak_implementor_AddAnnotationModificationListener,
						__CreateIAnnotationModificationListenerImplementor,
						AddAnnotationModificationListener,
						__h => __h.OnAnnotationsRemovedOnPageHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListener, global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListenerImplementor>(
						ref weak_implementor_AddAnnotationModificationListener,
						global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListenerImplementor.__IsEmpty,
						__v => RemoveAnnotationModificationListener (__v),
						__h => __h.OnAnnotationsRemovedOnPageHandler -= value);
			}
		}
		/// <summary>
		/// Factory handed to EventHelper for the four annotation-modification events. EventHelper
		/// calls it only when the weak reference has no live implementor, so each object it returns
		/// is shared by those events until it is unregistered.
		/// </summary>
		private global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListenerImplementor __CreateIAnnotationModificationListenerImplementor ()
		{
			return new global::pdftron.PDF.Tools.ToolManager.IAnnotationModificationListenerImplementor (this);
		}

		/// <summary>
		/// The selection implementor exposes a single Handler property, so this event alone owns
		/// weak_implementor_AddAnnotationsSelectionListener and its Java registration.
		/// </summary>
		public event global::System.EventHandler<global::pdftron.PDF.Tools.ToolManager.AnnotationsSelectionEventArgs> AnnotationsSelection {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IAnnotationsSelectionListener, global::pdftron.PDF.Tools.ToolManager.IAnnotationsSelectionListenerImplementor>(
						ref weak_implementor_AddAnnotationsSelectionListener,
						__CreateIAnnotationsSelectionListenerImplementor,
						AddAnnotationsSelectionListener,
						__h => __h.Handler += value);
			}
			// Removing the last selection handler calls RemoveAnnotationsSelectionListener and
			// clears the weak field, so a later add creates and registers a fresh implementor
			// rather than reviving the old one.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IAnnotationsSelectionListener, global::pdftron.PDF.Tools.ToolManager.IAnnotationsSelectionListenerImplementor>(
						ref weak_implementor_AddAnnotationsSelectionListener,
						global::pdftron.PDF.Tools.ToolManager.IAnnotationsSelectionListenerImplementor.__IsEmpty,
						__v => RemoveAnnotationsSelectionListener (__v),
						__h => __h.Handler -= value);
			}
		}
		/// <summary>
		/// Called by EventHelper only when no live selection implementor exists, which makes it the
		/// single place where a new one is built.
		/// </summary>
		private global::pdftron.PDF.Tools.ToolManager.IAnnotationsSelectionListenerImplementor __CreateIAnnotationsSelectionListenerImplementor ()
		{
			return new global::pdftron.PDF.Tools.ToolManager.IAnnotationsSelectionListenerImplementor (this);
		}

		/// <summary>
		/// Subscribing follows the usual pattern: the first add creates the dialog implementor and
		/// registers it with AddDialogListener, and later adds only append to its Handler.
		/// </summary>
		public event global::System.EventHandler<global::pdftron.PDF.Tools.ToolManager.DialogEventArgs> Dialog {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IDialogListener, global::pdftron.PDF.Tools.ToolManager.IDialogListenerImplementor>(
						ref weak_implementor_AddDialogListener,
						__CreateIDialogListenerImplementor,
						AddDialogListener,
						__h => __h.Handler += value);
			}
			// No Java call is used here to remove a dialog listener. Delegates detach as
			// elsewhere, but if EventHelper reaches the unregister step because __IsEmpty reports
			// no handlers left, this lambda throws NotSupportedException. Code that unsubscribes
			// the last Dialog handler must be ready for that exception.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IDialogListener, global::pdftron.PDF.Tools.ToolManager.IDialogListenerImplementor>(
						ref weak_implementor_AddDialogListener,
						global::pdftron.PDF.Tools.ToolManager.IDialogListenerImplementor.__IsEmpty,
						__v => throw new global::System.NotSupportedException ("Cannot unregister from pdftron.PDF.Tools.ToolManager.IDialogListener.AddDialogListener"),
						__h => __h.Handler -= value);
			}
		}
		/// <summary>
		/// Used only by the Dialog event's add accessor, so each implementor it returns is
		/// registered through AddDialogListener.
		/// </summary>
		private global::pdftron.PDF.Tools.ToolManager.IDialogListenerImplementor __CreateIDialogListenerImplementor ()
		{
			return new global::pdftron.PDF.Tools.ToolManager.IDialogListenerImplementor (this);
		}

		/// <summary>
		/// Single-handler pattern: the first add registers through AddOnLayoutListener, and
		/// removing the last handler unregisters through RemoveOnLayoutListener and clears
		/// weak_implementor_AddOnLayoutListener.
		/// </summary>
		public event global::System.EventHandler<global::pdftron.PDF.Tools.ToolManager.LayoutEventArgs> Layout {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IOnLayoutListener, global::pdftron.PDF.Tools.ToolManager.IOnLayoutListenerImplementor>(
						ref weak_implementor_AddOnLayoutListener,
						__CreateIOnLayoutListenerImplementor,
						AddOnLayoutListener,
						__h => __h.Handler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IOnLayoutListener, global::pdftron.PDF.Tools.ToolManager.IOnLayoutListenerImplementor>(
						ref weak_implementor_AddOnLayoutListener,
						global::pdftron.PDF.Tools.ToolManager.IOnLayoutListenerImplementor.__IsEmpty,
						__v => RemoveOnLayoutListener (__v),
						__h => __h.Handler -= value);
			}
		}
		/// <summary>
		/// Invoked only while weak_implementor_AddOnLayoutListener holds no live implementor.
		/// </summary>
		private global::pdftron.PDF.Tools.ToolManager.IOnLayoutListenerImplementor __CreateIOnLayoutListenerImplementor ()
		{
			return new global::pdftron.PDF.Tools.ToolManager.IOnLayoutListenerImplementor (this);
		}

		/// <summary>
		/// First of nine document-modification events, AllAnnotationsRemoved through PagesRotated,
		/// that all share weak_implementor_AddPdfDocModificationListener and one registration via
		/// AddPdfDocModificationListener. This one is a plain EventHandler, so subscribers get no
		/// typed arguments describing which annotations were affected.
		/// </summary>
		public event global::System.EventHandler AllAnnotationsRemoved {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener, global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListenerImplementor>(
						ref weak_implementor_AddPdfDocModificationListener,
						__CreateIPdfDocModificationListenerImplementor,
						AddPdfDocModificationListener,
						__h => __h.OnAllAnnotationsRemovedHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener, global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListenerImplementor>(
						ref weak_implementor_AddPdfDocModificationListener,
						global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListenerImplementor.__IsEmpty,
						__v => RemovePdfDocModificationListener (__v),
						__h => __h.OnAllAnnotationsRemovedHandler -= value);
			}
		}

		/// <summary>
		/// Also a plain EventHandler. Its delegate goes on OnAnnotationActionHandler of the shared
		/// document-modification implementor, so subscribing here alone is enough to create and
		/// register that implementor.
		/// </summary>
		public event global::System.EventHandler AnnotationAction {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener, global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListenerImplementor>(
						ref weak_implementor_AddPdfDocModificationListener,
						__CreateIPdfDocModificationListenerImplementor,
						AddPdfDocModificationListener,
						__h => __h.OnAnnotationActionHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener, global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListenerImplementor>(
						ref weak_implementor_AddPdfDocModificationListener,
						global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListenerImplementor.__IsEmpty,
						__v => RemovePdfDocModificationListener (__v),
						__h => __h.OnAnnotationActionHandler -= value);
			}
		}

		/// <summary>
		/// Attaches to OnBookmarkModifiedHandler. Removing this handler unregisters the shared
		/// listener only when none of the other eight document-modification events still has a
		/// subscriber.
		/// </summary>
		public event global::System.EventHandler BookmarkModified {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener, global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListenerImplementor>(
						ref weak_implementor_AddPdfDocModificationListener,
						__CreateIPdfDocModificationListenerImplementor,
						AddPdfDocModificationListener,
						__h => __h.OnBookmarkModifiedHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener, global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListenerImplementor>(
						ref weak_implementor_AddPdfDocModificationListener,
						global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListenerImplementor.__IsEmpty,
						__v => RemovePdfDocModificationListener (__v),
						__h => __h.OnBookmarkModifiedHandler -= value);
			}
		}

		/// <summary>
		/// Plain EventHandler on OnPageLabelsChangedHandler of the shared implementor. Like the
		/// other members of this group, it never triggers a second AddPdfDocModificationListener
		/// call while a live implementor exists.
		/// </summary>
		public event global::System.EventHandler PageLabelsChanged {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener, global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListenerImplementor>(
						ref weak_implementor_AddPdfDocModificationListener,
						__CreateIPdfDocModificationListenerImplementor,
						AddPdfDocModificationListener,
						__h => __h.OnPageLabelsChangedHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener, global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListenerImplementor>(
						ref weak_implementor_AddPdfDocModificationListener,
						global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListenerImplementor.__IsEmpty,
						__v => RemovePdfDocModificationListener (__v),
						__h => __h.OnPageLabelsChangedHandler -= value);
			}
		}

		/// <summary>
		/// Uses typed PageMovedEventArgs, unlike the plain-EventHandler members of this group. The
		/// delegate is stored on OnPageMovedHandler of the same shared implementor.
		/// </summary>
		public event global::System.EventHandler<global::pdftron.PDF.Tools.ToolManager.PageMovedEventArgs> PageMoved {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener, global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListenerImplementor>(
						ref weak_implementor_AddPdfDocModificationListener,
						__CreateIPdfDocModificationListenerImplementor,
						AddPdfDocModificationListener,
						__h => __h.OnPageMovedHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener, global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListenerImplementor>(
						ref weak_implementor_AddPdfDocModificationListener,
						global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListenerImplementor.__IsEmpty,
						__v => RemovePdfDocModificationListener (__v),
						__h => __h.OnPageMovedHandler -= value);
			}
		}

		/// <summary>
		/// Example: subscribe to PagesAdded, then to PageMoved. The first add creates and registers
		/// the implementor, and the second reuses it. Removing the PagesAdded handler leaves
		/// PageMoved attached, so __IsEmpty is false and nothing is unregistered. Removing the
		/// PageMoved handler then empties it, which calls RemovePdfDocModificationListener and
		/// clears the field.
		/// </summary>
		public event global::System.EventHandler<global::pdftron.PDF.Tools.ToolManager.PagesAddedEventArgs> PagesAdded {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener, global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListenerImplementor>(
						ref weak_implementor_AddPdfDocModificationListener,
						__CreateIPdfDocModificationListenerImplementor,
						AddPdfDocModificationListener,
						__h => __h.OnPagesAddedHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener, global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListenerImplementor>(
						ref weak_implementor_AddPdfDocModificationListener,
						global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListenerImplementor.__IsEmpty,
						__v => RemovePdfDocModificationListener (__v),
						__h => __h.OnPagesAddedHandler -= value);
			}
		}

		/// <summary>
		/// Plain EventHandler on OnPagesCroppedHandler, so subscribers learn that a crop happened
		/// but receive no page numbers.
		/// </summary>
		public event global::System.EventHandler PagesCropped {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener, global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListenerImplementor>(
						ref weak_implementor_AddPdfDocModificationListener,
						__CreateIPdfDocModificationListenerImplementor,
						AddPdfDocModificationListener,
						__h => __h.OnPagesCroppedHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener, global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListenerImplementor>(
						ref weak_implementor_AddPdfDocModificationListener,
						global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListenerImplementor.__IsEmpty,
						__v => RemovePdfDocModificationListener (__v),
						__h => __h.OnPagesCroppedHandler -= value);
			}
		}

		/// <summary>
		/// Typed PagesDeletedEventArgs on OnPagesDeletedHandler. Add and remove follow the same
		/// shared-implementor rules as the rest of the document-modification group.
		/// </summary>
		public event global::System.EventHandler<global::pdftron.PDF.Tools.ToolManager.PagesDeletedEventArgs> PagesDeleted {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener, global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListenerImplementor>(
						ref weak_implementor_AddPdfDocModificationListener,
						__CreateIPdfDocModificationListenerImplementor,
						AddPdfDocModificationListener,
						__h => __h.OnPagesDeletedHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener, global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListenerImplementor>(
						ref weak_implementor_AddPdfDocModificationListener,
						global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListenerImplementor.__IsEmpty,
						__v => RemovePdfDocModificationListener (__v),
						__h => __h.OnPagesDeletedHandler -= value);
			}
		}

		/// <summary>
		/// Last of the nine document-modification events. Its delegate list is
		/// OnPagesRotatedHandler on the shared implementor.
		/// </summary>
		public event global::System.EventHandler<global::pdftron.PDF.Tools.ToolManager.PagesRotatedEventArgs> PagesRotated {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener, global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListenerImplementor>(
						ref weak_implementor_AddPdfDocModificationListener,
						__CreateIPdfDocModificationListenerImplementor,
						AddPdfDocModificationListener,
						__h => __h.OnPagesRotatedHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListener, global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListenerImplementor>(
						ref weak_implementor_AddPdfDocModificationListener,
						global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListenerImplementor.__IsEmpty,
						__v => RemovePdfDocModificationListener (__v),
						__h => __h.OnPagesRotatedHandler -= value);
			}
		}
		/// <summary>
		/// Shared factory for all nine document-modification events. Whichever of them is
		/// subscribed first while the weak field is empty causes this to run.
		/// </summary>
		private global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListenerImplementor __CreateIPdfDocModificationListenerImplementor ()
		{
			return new global::pdftron.PDF.Tools.ToolManager.IPdfDocModificationListenerImplementor (this);
		}

		/// <summary>
		/// PdfTextModification owns its own implementor and weak field. Its first subscriber
		/// registers through AddPdfTextModificationListener, and removing the last handler calls
		/// RemovePdfTextModificationListener.
		/// </summary>
		public event global::System.EventHandler PdfTextModification {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IPdfTextModificationListener, global::pdftron.PDF.Tools.ToolManager.IPdfTextModificationListenerImplementor>(
						ref weak_implementor_AddPdfTextModificationListener,
						__CreateIPdfTextModificationListenerImplementor,
						AddPdfTextModificationListener,
						__h => __h.Handler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IPdfTextModificationListener, global::pdftron.PDF.Tools.ToolManager.IPdfTextModificationListenerImplementor>(
						ref weak_implementor_AddPdfTextModificationListener,
						global::pdftron.PDF.Tools.ToolManager.IPdfTextModificationListenerImplementor.__IsEmpty,
						__v => RemovePdfTextModificationListener (__v),
						__h => __h.Handler -= value);
			}
		}
		/// <summary>
		/// Called by EventHelper only when the text-modification weak field holds no live
		/// implementor.
		/// </summary>
		private global::pdftron.PDF.Tools.ToolManager.IPdfTextModificationListenerImplementor __CreateIPdfTextModificationListenerImplementor ()
		{
			return new global::pdftron.PDF.Tools.ToolManager.IPdfTextModificationListenerImplementor (this);
		}

		/// <summary>
		/// ToolChanged and ToolCreated both use IToolChangedListenerImplementor and its single
		/// Handler property, but they keep separate weak fields and separate Add...Listener calls.
		/// Each event therefore gets its own implementor instance, and its handlers are kept apart
		/// from the other's.
		/// </summary>
		public event global::System.EventHandler<global::pdftron.PDF.Tools.ToolManager.ToolChangedEventArgs> ToolChanged {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IToolChangedListener, global::pdftron.PDF.Tools.ToolManager.IToolChangedListenerImplementor>(
						ref weak_implementor_AddToolChangedListener,
						__CreateIToolChangedListenerImplementor,
						AddToolChangedListener,
						__h => __h.Handler += value);
			}
			// Unregisters through RemoveToolChangedListener only, leaving any ToolCreated
			// implementor registered.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IToolChangedListener, global::pdftron.PDF.Tools.ToolManager.IToolChangedListenerImplementor>(
						ref weak_implementor_AddToolChangedListener,
						global::pdftron.PDF.Tools.ToolManager.IToolChangedListenerImplementor.__IsEmpty,
						__v => RemoveToolChangedListener (__v),
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Typed with ToolChangedEventArgs like ToolChanged, but stored in
		/// weak_implementor_AddToolCreatedListener and registered through AddToolCreatedListener.
		/// Subscribing here does not touch the ToolChanged implementor.
		/// </summary>
		public event global::System.EventHandler<global::pdftron.PDF.Tools.ToolManager.ToolChangedEventArgs> ToolCreated {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IToolChangedListener, global::pdftron.PDF.Tools.ToolManager.IToolChangedListenerImplementor>(
						ref weak_implementor_AddToolCreatedListener,
						__CreateIToolChangedListenerImplementor,
						AddToolCreatedListener,
						__h => __h.Handler += value);
			}
			// Removing the last ToolCreated handler calls RemoveToolCreatedListener and clears
			// only weak_implementor_AddToolCreatedListener.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IToolChangedListener, global::pdftron.PDF.Tools.ToolManager.IToolChangedListenerImplementor>(
						ref weak_implementor_AddToolCreatedListener,
						global::pdftron.PDF.Tools.ToolManager.IToolChangedListenerImplementor.__IsEmpty,
						__v => RemoveToolCreatedListener (__v),
						__h => __h.Handler -= value);
			}
		}
		/// <summary>
		/// Shared by ToolChanged and ToolCreated. Each of them calls it separately when its own
		/// weak field is empty, so the two events never share an instance built here.
		/// </summary>
		private global::pdftron.PDF.Tools.ToolManager.IToolChangedListenerImplementor __CreateIToolChangedListenerImplementor ()
		{
			return new global::pdftron.PDF.Tools.ToolManager.IToolChangedListenerImplementor (this);
		}

		/// <summary>
		/// Attaches to OnDisabledToolModeChangedHandler of the tool-manager-changed implementor
		/// held in weak_implementor_AddToolManagerChangedListener. The first add registers that
		/// implementor through AddToolManagerChangedListener.
		/// </summary>
		public event global::System.EventHandler<global::pdftron.PDF.Tools.ToolManager.DisabledToolModeChangedEventArgs> DisabledToolModeChanged {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::pdftron.PDF.Tools.ToolManager.IToolManagerChangedListener, global::pdftron.PDF.Tools.ToolManager.IToolManagerChangedListenerImplementor>(
						ref weak_implementor_AddToolManagerChangedListener,
						__CreateIToolManagerChangedListenerImplementor,
						AddToolManagerChangedListener,
						__h => __h.OnDisabledToolModeChangedHandler += value);
			}
			// After detaching value, the implementor is unregistered through
			// RemoveToolManagerChangedListener only when __IsEmpty reports that it holds no
			// handlers.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::pdftron.PDF.Tools.ToolManager.IToolManagerChangedListener, global::pdftron.PDF.Tools.ToolManager.IToolManagerChangedListenerImplementor>(
						ref weak_implementor_AddToolManagerChangedListener,
						global::pdftron.PDF.Tools.ToolManager.IToolManagerChangedListenerImplementor.__IsEmpty,
						__v => RemoveToolManagerChangedListener  (__v),
						__h => __h.OnDisabledToolModeChangedHandler -= value);
			}
		}
	}
}
