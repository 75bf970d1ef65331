using Android.Runtime;
using Java.Interop;

namespace pdftron.PDF.Controls
{
	public partial class NavigationListDialogFragment {
		// Metadata.xml XPath interface reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='NavigationListDialogFragment']/interface[@name='NavigationListDialogFragment.AnalyticsEventListener']"
		[Register ("com/pdftron/pdf/controls/NavigationListDialogFragment$AnalyticsEventListener", "", "pdftron.PDF.Controls.NavigationListDialogFragment/IAnalyticsEventListenerInvoker")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Naming", "CA1711:Identifiers should not have incorrect suffix", Justification = "Xamarin.Android design requires types nested in a parent to begin with the parent's name and end with the interface name.")]
		public partial interface IAnalyticsEventListener : IJavaObject {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pdftron.pdf.controls']/class[@name='NavigationListDialogFragment']/interface[@name='NavigationListDialogFragment.AnalyticsEventListener']/method[@name='onEventAction' and count(parameter)=0]"
			[Register ("onEventAction", "()V", "GetOnEventActionHandler:pdftron.PDF.Controls.NavigationListDialogFragment/IAnalyticsEventListenerInvoker, PDFViewCtrlTools")]
			void OnEventAction ();

		}
	}
}
