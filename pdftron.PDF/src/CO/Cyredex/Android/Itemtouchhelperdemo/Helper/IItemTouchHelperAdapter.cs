/*
 * Binds a Java interface of three item callbacks to C#, so Java code can call a managed
 * implementation and managed code can call a Java one.
 */
using Android.Runtime;
using Java.Interop;

namespace CO.Cyredex.Android.Itemtouchhelperdemo.Helper {
	[Register ("co/cyredex/android/itemtouchhelperdemo/helper/ItemTouchHelperAdapter", "", "CO.Cyredex.Android.Itemtouchhelperdemo.Helper.IItemTouchHelperAdapterInvoker")]
	public interface IItemTouchHelperAdapter : IJavaObject {

		[Register ("onItemDismiss", "(I)V", "GetOnItemDismiss_IHandler:CO.Cyredex.Android.Itemtouchhelperdemo.Helper.IItemTouchHelperAdapterInvoker, PDFViewCtrlTools")]
		void OnItemDismiss (int p0);

		[Register ("onItemDrop", "(II)V", "GetOnItemDrop_IIHandler:CO.Cyredex.Android.Itemtouchhelperdemo.Helper.IItemTouchHelperAdapterInvoker, PDFViewCtrlTools")]
		void OnItemDrop (int p0, int p1);

		/// <summary>
		/// Unlike the two void callbacks, the signature (II)Z makes this one return a Java boolean
		/// to its caller.
		/// </summary>
		[Register ("onItemMove", "(II)Z", "GetOnItemMove_IIHandler:CO.Cyredex.Android.Itemtouchhelperdemo.Helper.IItemTouchHelperAdapterInvoker, PDFViewCtrlTools")]
		bool OnItemMove (int p0, int p1);

	}
}
