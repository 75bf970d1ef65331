/*
 * Binds a single-callback Java interface whose one method receives an AndroidX RecyclerView view
 * holder.
 */
using Android.Runtime;
using Java.Interop;

namespace CO.Cyredex.Android.Itemtouchhelperdemo.Helper {
	[Register ("co/cyredex/android/itemtouchhelperdemo/helper/OnStartDragListener", "", "CO.Cyredex.Android.Itemtouchhelperdemo.Helper.IOnStartDragListenerInvoker")]
	public interface IOnStartDragListener : IJavaObject {

		/// <summary>
		/// The JNI signature spells the parameter as the nested Java class RecyclerView$ViewHolder,
		/// which binds to the C# nested type RecyclerView.ViewHolder.
		/// </summary>
		[Register ("onStartDrag", "(Landroidx/recyclerview/widget/RecyclerView$ViewHolder;)V", "GetOnStartDrag_Landroidx_recyclerview_widget_RecyclerView_ViewHolder_Handler:CO.Cyredex.Android.Itemtouchhelperdemo.Helper.IOnStartDragListenerInvoker, PDFViewCtrlTools")]
		void OnStartDrag (AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder p0);

	}
}
