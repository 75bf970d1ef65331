/*
 * Adds two properties to Assignment, and each setter returns early when the value is unchanged,
 * otherwise storing it and raising OnPropertyChanged with the property's name.
 */
namespace Field.Mobile.Common.Models
{
    public class AdditionalAssignment : Assignment
    {
        private bool? _hasDecided;
        public bool? HasDecided
        {
            get => _hasDecided;
            set
            {
                // Equals(object, object) treats two nulls as equal, so setting null over null
                // raises no notification.
                if (Equals(HasDecided, value))
                {
                    return;
                }

                _hasDecided = value;
                OnPropertyChanged(nameof(HasDecided));
            }
        }

        private string _orgName;
        public string OrgName
        {
            get => _orgName;
            set
            {
                if (string.Equals(_orgName, value))
                {
                    return;
                }
                _orgName = value;
                OnPropertyChanged(nameof(OrgName));
            }
        }
    }
}
