/*
 * Loads this view's XAML onto the instance at runtime, then assigns the ScrollView named
 * "DetailsSrollView" to the DetailsSrollView field.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.IssueModule.Views.Controls
{
    public partial class IssueDetailView : ContentView
    {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void __InitComponentRuntime() {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml<Field.Mobile.IssueModule.Views.Controls.IssueDetailView>(this, typeof(Field.Mobile.IssueModule.Views.Controls.IssueDetailView));
            // The name lookup only finds the element once LoadFromXaml has built the tree above.
            DetailsSrollView = this.FindByName<global::Xamarin.Forms.ScrollView>("DetailsSrollView");
        }
    }
}
