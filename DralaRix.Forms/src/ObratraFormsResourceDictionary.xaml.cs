/*
 * Xamarin.Forms resource dictionary filled from its paired XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DralaRix.Forms
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ObratraFormsResourceDictionary : ResourceDictionary
	{
		/// <summary>
		/// InitializeComponent loads the XAML-declared resources; skipping it leaves the dictionary
		/// empty.
		/// </summary>
		public ObratraFormsResourceDictionary() => InitializeComponent();
	}
}
