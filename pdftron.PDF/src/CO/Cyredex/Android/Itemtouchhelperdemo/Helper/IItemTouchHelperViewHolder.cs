/*
 * Binds a two-method Java interface whose callbacks take no arguments and return nothing, per the
 * ()V signature on each.
 */
using Android.Runtime;
using Java.Interop;

namespace CO.Cyredex.Android.Itemtouchhelperdemo.Helper {
	[Register ("co/cyredex/android/itemtouchhelperdemo/helper/ItemTouchHelperViewHolder", "", "CO.Cyredex.Android.Itemtouchhelperdemo.Helper.IItemTouchHelperViewHolderInvoker")]
	public interface IItemTouchHelperViewHolder : IJavaObject {

		/// <summary>
		/// The connector string after the signature names the invoker type and the handler getter,
		/// in assembly PDFViewCtrlTools, that route the Java call.
		/// </summary>
		[Register ("onItemClear", "()V", "GetOnItemClearHandler:CO.Cyredex.Android.Itemtouchhelperdemo.Helper.IItemTouchHelperViewHolderInvoker, PDFViewCtrlTools")]
		void OnItemClear ();

		[Register ("onItemSelected", "()V", "GetOnItemSelectedHandler:CO.Cyredex.Android.Itemtouchhelperdemo.Helper.IItemTouchHelperViewHolderInvoker, PDFViewCtrlTools")]
		void OnItemSelected ();

	}
}
