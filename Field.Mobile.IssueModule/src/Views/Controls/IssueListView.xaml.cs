/*
 * Code-behind for a Xamarin.Forms view that builds its XAML elements and can clear IssueList's
 * selection.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.IssueModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IssueListView : ContentView
    {
        public IssueListView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Internal, so only code in this assembly can reset the selection.
        /// </summary>
        internal void ClearSelection() => IssueList.SelectedItem = null;
    }
}
