/*
 * Code-behind for a compiled XAML cell whose only logic is loading its markup when constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.IssueModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IssueCell : Common.Views.Controls.SelectionStyleViewCell
    {
        #region Constructors
        public IssueCell()
        {
            // Builds the controls declared in the paired XAML; without it the cell stays empty.
            InitializeComponent();
        }
        #endregion
    }
}
