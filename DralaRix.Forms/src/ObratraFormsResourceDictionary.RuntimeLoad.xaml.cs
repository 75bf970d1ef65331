/*
 * Populates this resource dictionary at run time by parsing the XAML associated with its type.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DralaRix.Forms
{
    [XamlFilePath("ObratraFormsResourceDictionary.xaml")]
    public partial class ObratraFormsResourceDictionary : global::Xamarin.Forms.ResourceDictionary
    {
        private void __InitComponentRuntime()
        {
            // The type argument selects which XAML to load, and the parsed resources are added to
            // this same instance.
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::DralaRix.Forms.ObratraFormsResourceDictionary));
        }
    }
}
