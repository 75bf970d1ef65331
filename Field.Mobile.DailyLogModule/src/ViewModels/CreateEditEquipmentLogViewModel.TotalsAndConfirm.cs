using System.ComponentModel;
using System.Threading.Tasks;

namespace Field.Mobile.DailyLogModule.ViewModels
{
    public partial class CreateEditEquipmentLogViewModel
    {
        /// <summary>
        /// The total follows the quantity and the hours each unit worked.
        /// </summary>
        private void CreateEditEquipmentLogViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Quantity) || e.PropertyName == nameof(Hours))
                TotalHours = Quantity * Hours;
        }

        /// <summary>
        /// Asks for a confirmation; true when the user chose the accept button.
        /// </summary>
        private Task<bool> AreYouSureYouWantTo(string accept, string cancel, string message, string title, bool isDestructive)
        {
            return PageDialogService.DisplayAlertAsync(title, message, accept, cancel);
        }
    }
}
