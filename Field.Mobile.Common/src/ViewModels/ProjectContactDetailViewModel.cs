/*
 * Shows one project contact's details and lets the user phone or email them. Initialize reads a
 * user id and project id from the navigation parameters and loads the contact through the project
 * service. If the contact is not stored yet, it starts a background project pull, and a later
 * contacts sync event reloads the contact. Once a contact exists, its stored phone text is parsed
 * and formatted on a worker thread, and the results are pushed to bound properties on the main
 * thread. The dial command returns early while the loading text is still shown.
 */
using System;
using System.Windows.Input;
using Common.Events;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Style;
using Field.Models;
using Field.Strings;
using PhoneNumbers;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Unity;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Field.Mobile.Common.ViewModels
{
    public class ProjectContactDetailViewModel : BaseNavigationAwareViewModel<ITeamNavigationService>
    {
        private IProjectService _projectService;
        private Contact _contact;
        private PhoneNumber _contactPhoneNumber;
        private string _contactPhoneLocale;
        private PhoneNumberUtil _instance;
        private Guid _globalUserId;
        /// <summary>
        /// Starts true so the view shows its loading state until a contact is found locally or a
        /// contacts sync completes.
        /// </summary>
        private bool _isLoading = true;

        private ICommand _backCommand;
        private DelegateCommand _dialNumberCommand;
        private DelegateCommand _emailContactCommand;
        /// <summary>
        /// Starts as the localized loading text, and DialNumber compares against this exact value
        /// to tell whether formatting has run yet.
        /// </summary>
        private string _formattedPhoneNumber = FieldLocalization.Loading;
        /// <summary>
        /// Gravel until a number is formatted, when GetPhoneNumberFormat switches it to blue.
        /// </summary>
        private Color _phoneNumberTextColor = Colors.BritetecGravel;
        private bool _isPhoneNumberVisible = true;

        [Dependency]
        public IProjectService ProjectService
        {
            get { return _projectService; }
            set
            {
                if (object.Equals(_projectService, value))
                    return;

                _projectService = value;
                RaisePropertyChanged(nameof(ProjectService));
            }
        }

        public Contact Contact
        {
            get { return _contact; }
            set
            {
                if (object.Equals(_contact, value))
                    return;

                _contact = value;
                RaisePropertyChanged(nameof(Contact));
            }
        }

        public PhoneNumber ContactPhoneNumber
        {
            get { return _contactPhoneNumber; }
            set
            {
                if (object.Equals(_contactPhoneNumber, value))
                    return;

                _contactPhoneNumber = value;
                RaisePropertyChanged(nameof(ContactPhoneNumber));
            }
        }

        public string ContactPhoneLocale
        {
            get { return _contactPhoneLocale; }
            set
            {
                if (string.Equals(_contactPhoneLocale, value, StringComparison.Ordinal))
                    return;

                _contactPhoneLocale = value;
                RaisePropertyChanged(nameof(ContactPhoneLocale));
            }
        }

        public string FormattedPhoneNumber
        {
            get { return _formattedPhoneNumber; }
            set
            {
                if (string.Equals(_formattedPhoneNumber, value, StringComparison.Ordinal))
                    return;

                _formattedPhoneNumber = value;
                RaisePropertyChanged(nameof(FormattedPhoneNumber));
            }
        }

        public PhoneNumberUtil Instance
        {
            get { return _instance; }
            set
            {
                if (object.Equals(_instance, value))
                    return;

                _instance = value;
                RaisePropertyChanged(nameof(Instance));
            }
        }

        public Color PhoneNumberTextColor
        {
            get { return _phoneNumberTextColor; }
            set
            {
                if (_phoneNumberTextColor == value) return;
                _phoneNumberTextColor = value;
                RaisePropertyChanged(nameof(PhoneNumberTextColor));
            }
        }

        public bool IsPhoneNumberVisible
        {
            get { return _isPhoneNumberVisible; }
            set
            {
                if (_isPhoneNumberVisible == value) return;
                _isPhoneNumberVisible = value;
                RaisePropertyChanged(nameof(IsPhoneNumberVisible));
            }
        }
        public Guid GlobalUserId
        {
            get { return _globalUserId; }
            set
            {
                if (_globalUserId == value)
                    return;

                _globalUserId = value;
                RaisePropertyChanged(nameof(GlobalUserId));
            }
        }
        public bool IsLoading
        {
            get => _isLoading;
            set
            {
                if (_isLoading == value) return;
                _isLoading = value;
                RaisePropertyChanged(nameof(IsLoading));
            }
        }

        public ICommand BackCommand => _backCommand ?? (_backCommand = new DelegateCommand(GoBack));
        /// <summary>
        /// Each command is created on first access and cached in its field, so the view always
        /// binds the same instance.
        /// </summary>
        public ICommand DialNumberCommand => _dialNumberCommand ?? (_dialNumberCommand = new DelegateCommand(async () => await DialNumber()));
        public ICommand EmailContactCommand => _emailContactCommand ?? (_emailContactCommand = new DelegateCommand(async () => await EmailContact()));

        public ProjectContactDetailViewModel(INavigationService navigationService, ITeamNavigationService teamNavigationService, IEventAggregator eventAggregator, INavigationMenuViewModel navigationMenuViewModel, ILogger logger) : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
        }

        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            // The id may arrive as a Guid or as a string, and going through ToString and TryParse
            // accepts either. An unparseable value leaves GlobalUserId unchanged, which is
            // Guid.Empty on a fresh view model.
            if (parameters.TryGetValue("GlobalUserId", out object globalUserIdObject) &&
                globalUserIdObject != null &&
                Guid.TryParse(globalUserIdObject.ToString(), out Guid globalUserId))
            {
                GlobalUserId = globalUserId;
            }

            int projectId = parameters.GetValue<int>("ProjectId");

            // Without both ids there is nothing to look up or sync, so the page stays in its
            // loading state.
            if (GlobalUserId == Guid.Empty || projectId == 0) return;

            // Because of ConfigureAwait(false), the rest of Initialize, including the property
            // updates below, may run off the UI thread.
            Contact = await ProjectService.GetUserDetails(GlobalUserId).ConfigureAwait(false);

            if (Contact == null)
            {
                // if Contact is null that means we haven't synced yet.  Go sync.
                SyncManager
                    .StartBackgroundPull<Project, int>(projectId, true, true, false);
            }
            else
            {
                // The contact was already stored, so loading ends here; otherwise the contacts
                // sync handler ends it once the pull finishes.
                IsLoading = false;
                GetPhoneNumberFormat();
            }

        }

        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);

            // Every successful project sync reaches this handler, and UpdateContactInfo filters by
            // which part was synced.
            subscriber.Subscribe<ProjectSyncSuccessfulEvent, ProjectSyncKey>(
                async s => await UpdateContactInfo(s)
            );
        }

        private async System.Threading.Tasks.Task UpdateContactInfo(ProjectSyncKey projectKey)
        {
            // Only a contacts sync can bring in the contact. It also reloads a contact that
            // Initialize already found.
            if (projectKey != ProjectSyncKey.Contacts)
                return;

            IsLoading = false;
            await LoadContactInformation().ConfigureAwait(false);
        }

        private async System.Threading.Tasks.Task LoadContactInformation()
        {
            // Uses the GlobalUserId set in Initialize. If the contact is still null,
            // GetPhoneNumberFormat hides the phone row.
            Contact = await ProjectService.GetUserDetails(GlobalUserId).ConfigureAwait(false);

            GetPhoneNumberFormat();
        }

        private void GetPhoneNumberFormat()
        {
            // Kept in a property because DialNumber later uses the same utility to build the
            // dialing string.
            Instance = PhoneNumberUtil.GetInstance();
            if (string.IsNullOrEmpty(Contact?.PhoneNumber))
            {
                FormattedPhoneNumber = string.Empty;
                IsPhoneNumberVisible = false;
                return;
            }
            // Parsing and formatting run off the calling thread. The property setters are then
            // applied on the main thread so change notifications are raised there.
            System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    // The stored text is expected as region and number separated by a pipe. For
                    // example, "US|5550100" gives locale "US" and number "5550100". Text without a
                    // pipe yields a one-element array, so reading number[1] throws
                    // IndexOutOfRangeException, which the handler below catches.
                    string[] number = Contact.PhoneNumber.Split('|');
                    string locale = number[0];
                    string numberToParse = number[1];
                    PhoneNumber parsedNumber = Instance.Parse(numberToParse, locale);
                    // Formats the number as it would be dialed from the contact's own region,
                    // keeping any letters in the input.
                    string formatted = Instance.FormatOutOfCountryKeepingAlphaChars(parsedNumber, locale);
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        ContactPhoneLocale = locale;
                        ContactPhoneNumber = parsedNumber;
                        FormattedPhoneNumber = formatted;
                        // Blue replaces the gravel default once a usable number is shown.
                        PhoneNumberTextColor = Colors.BritetecBlue;
                    });
                }
                catch (Exception ex) when (ex is NumberParseException || ex is IndexOutOfRangeException)
                {
                    // A number that cannot be read is treated like a missing one.
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        FormattedPhoneNumber = string.Empty;
                        IsPhoneNumberVisible = false;
                    });
                }
            });
        }

        private async System.Threading.Tasks.Task DialNumber()
        {
            // While the loading text remains, ContactPhoneNumber and ContactPhoneLocale have not
            // been set, so dialing is skipped.
            if (FormattedPhoneNumber.Equals(FieldLocalization.Loading))
                return;

            // The last argument asks for the dialing string without formatting characters, suited
            // to a tel URI.
            var number = Instance.FormatNumberForMobileDialing(ContactPhoneNumber, ContactPhoneLocale, false);
            // TryOpenAsync reports through its result whether any app could open the URI, and that
            // result is not used here.
            await Launcher.TryOpenAsync(new Uri($"tel:{number}"));
        }

        private async System.Threading.Tasks.Task EmailContact()
        {
            // A missing address leaves nothing to open, so the command does nothing.
            if (string.IsNullOrEmpty(Contact?.EmailAddress))
                return;

            await Launcher.TryOpenAsync(new Uri($"mailto:{Contact.EmailAddress}"));
        }

        private async void GoBack()
        {
            // Pops the current page from the team navigation stack.
            await TeamNavigationService.Pop();
        }
    }
}
