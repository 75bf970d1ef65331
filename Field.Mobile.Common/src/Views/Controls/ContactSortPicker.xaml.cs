/*
 * Shows a sort picker for a bound ProjectContactListViewModel: tapping a name option changes or
 * flips the sort, runs the view model's SortCommand, then hides the picker after a short pause,
 * while tapping the background only hides it. Handlers do nothing when the binding context is not
 * that view model.
 */
using System;
using System.Threading.Tasks;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContactSortPicker : ContentView
    {
        private ProjectContactListViewModel _projectContactListViewModel;

        public ContactSortPicker()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Recast on every context change; any other context type leaves this null.
            _projectContactListViewModel = BindingContext as ProjectContactListViewModel;
        }

        private void BackgroundTapped(object sender, EventArgs e)
        {
            if (_projectContactListViewModel == null)
                return;

            _projectContactListViewModel.IsPickingSort = false;
        }

        private async void ChangeSort(ContactSortOption newSort)
        {
            if (_projectContactListViewModel == null)
                return;

            // Repeating the current sort flips its direction, and a new sort starts ascending. For
            // example, LastName ascending then LastName gives descending, and FirstName then gives
            // FirstName ascending.
            if (_projectContactListViewModel.CurrentSort == newSort)
            {
                _projectContactListViewModel.IsDescendingSort = !_projectContactListViewModel.IsDescendingSort;
            }
            else
            {
                _projectContactListViewModel.CurrentSort = newSort;
                _projectContactListViewModel.IsDescendingSort = false;
            }
            
            // Runs only after the fields are set, so the sort reads the new values.
            _projectContactListViewModel.SortCommand?.Execute(null);

            // Keeps the picker visible for 300 ms after sorting before it is hidden.
            await Task.Delay(300);
            _projectContactListViewModel.IsPickingSort = false;
        }

        private void OnFirstNameTapped(object sender, EventArgs e)
        {
            ChangeSort(ContactSortOption.FirstName);
        }

        private void OnLastNameTapped(object sender, EventArgs e)
        {
            ChangeSort(ContactSortOption.LastName);
        }
    }
}
