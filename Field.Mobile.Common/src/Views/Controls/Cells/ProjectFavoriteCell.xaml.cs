using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views.Controls.Cells
{
    /// <summary>
    /// Partial class for <see cref="ProjectFavoriteCell"/>.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProjectFavoriteCell
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ProjectFavoriteCell()
        {
            // Builds the cell from its XAML, which holds a single ProjectFavoriteView.
            InitializeComponent();
        }
    }
}
