/*
 * Edits the current user's profile: first name, last name, email, and a phone number that
 * libphonenumber checks against a chosen region. Initialize loads the sorted list of supported
 * regions. SetProfileInfo then fetches the profile, splits a stored "region|number" phone value
 * into SelectedRegion and a national number, and keeps a copy in InitialProfile. ShouldSave
 * validates the edited CurrentUserProfile and compares it with that copy; its result drives both
 * the Save button's visibility and the leave-page prompt. SaveProfile encodes the phone back into
 * the "region|number" form and hands the profile to the profile service, and sync events reload
 * the profile.
 */
using System;
using System.Linq;
using System.Net.Mail;
using System.Threading.Tasks;
using System.Windows.Input;
using Common.Events;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Models;
using Field.Strings;
using PhoneNumbers;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Unity;
using DralaRix.Telemetry;
using Xamarin.Forms;

namespace Field.Mobile.Common.ViewModels
{
    public class ProfileEditViewModel : BaseNavigationAwareViewModel<ITeamNavigationService>
    {
        private IProfileService _profileService;
        [Dependency]
        public IProfileService ProfileService
        {
            get => _profileService;
            set
            {
                if (Equals(_profileService, value)) return;
                _profileService = value;
                RaisePropertyChanged(nameof(ProfileService));
            }
        }


        /// <summary>
        /// Snapshot of the loaded profile; ShouldSave compares CurrentUserProfile field by field
        /// against it to detect changes.
        /// </summary>
        private Profile _profile;
        public Profile InitialProfile
        {
            get => _profile;
            set
            {
                if (Equals(_profile, value)) return;
                _profile = value;
                RaisePropertyChanged(nameof(InitialProfile));
            }
        }

        private Profile _currentUserProfile;
        public Profile CurrentUserProfile
        {
            get => _currentUserProfile;
            set
            {
                if (Equals(_currentUserProfile, value)) return;
                _currentUserProfile = value;
                RaisePropertyChanged(nameof(CurrentUserProfile));
            }
        }

        private Guid _currentUserGlobalUserId;
        public Guid CurrentUserGlobalUserId
        {
            get => _currentUserGlobalUserId;
            set
            {
                if (_currentUserGlobalUserId == value) return;
                _currentUserGlobalUserId = value;
                RaisePropertyChanged(nameof(CurrentUserGlobalUserId));
            }
        }

        private bool _isSaveVisible;
        public bool IsSaveVisible
        {
            get => _isSaveVisible;
            set
            {
                if (_isSaveVisible == value) return;
                _isSaveVisible = value;
                RaisePropertyChanged(nameof(IsSaveVisible));
            }
        }

        private string _selectedRegion;
        public string SelectedRegion
        {
            get => _selectedRegion;
            set
            {
                if (string.Equals(_selectedRegion, value)) return;
                _selectedRegion = value;
                RaisePropertyChanged(nameof(SelectedRegion));
            }
        }

        private string _examplePhoneNumber;
        public string ExamplePhoneNumber
        {
            get => _examplePhoneNumber;
            set
            {
                if (string.Equals(_examplePhoneNumber, value)) return;
                _examplePhoneNumber = value;
                RaisePropertyChanged(nameof(ExamplePhoneNumber));
            }
        }

        private ObservableRangeCollection<string> _regions = new ObservableRangeCollection<string>();
        public ObservableRangeCollection<string> Regions
        {
            get => _regions;
            set
            {
                if (Equals(Regions, value)) return;
                _regions = value;
                RaisePropertyChanged(nameof(Regions));
            }
        }

        private ICommand _saveCommand;
        public ICommand SaveCommand => _saveCommand ?? (_saveCommand = new DelegateCommand(async () => await SaveProfile()));

        #region Fields
        /// <summary>
        /// Region used when the profile has no phone number or its stored phone has no "region|"
        /// prefix.
        /// </summary>
        private string _defaultRegion = "US";
        #endregion

        #region Constructor
        /// <inheritdoc />
        public ProfileEditViewModel(INavigationService navigationService, ITeamNavigationService teamNavigationService, IEventAggregator eventAggregator, INavigationMenuViewModel navigationMenuViewModel, ILogger logger)
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
        }
        #endregion

        #region Properties

        /// <inheritdoc />
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            Telemetry.TrackEvent("AppSettings", "Profile", "Editing");
            CurrentUserGlobalUserId = AppSettingService.CurrentUserGlobalUserId;

            // Must be set before SetProfileInfo runs below, because that method, ShouldSave and
            // SaveProfile all parse through this field.
            _phoneUtil = PhoneNumberUtil.GetInstance();
            Regions.ReplaceRange(_phoneUtil.GetSupportedRegions().ToList().OrderBy(x => x));

            // ConfigureAwait(false) means the background pull after this line may start on a
            // thread other than the UI thread.
            await SetProfileInfo().ConfigureAwait(false);

            SyncManager.StartBackgroundPull<Profile, Guid>(CurrentUserGlobalUserId, false, true, false);
        }

        public void SetExamplePhoneNumber()
        {
            var phoneUtil = PhoneNumberUtil.GetInstance();
            // Formats the sample number for SelectedRegion in national form, as a hint for the
            // user.
            PhoneNumber num = phoneUtil.GetExampleNumber(SelectedRegion);
            ExamplePhoneNumber = phoneUtil.Format(num, PhoneNumberFormat.NATIONAL);
        }

        public void SetSaveVisibility()
        {
            IsSaveVisible = ShouldSave();
        }

        public async Task SaveProfile()
        {
            var profileToSend = new Profile();
            // Nothing is sent when the profile is invalid or unchanged, and Save visibility is
            // left as it was.
            if (ShouldSave())
            {
                // profileToSend gets the encoded phone below, while CurrentUserProfile keeps the
                // national number the user is editing.
                profileToSend.Copy(CurrentUserProfile);

                if (!CurrentUserProfile.PhoneNumber.IsNullOrEmpty())
                {
                    var number = _phoneUtil.Parse(CurrentUserProfile.PhoneNumber, SelectedRegion);

                    if (!profileToSend.PhoneNumber.IsNullOrEmpty())
                    {
                        // Stored form is region, '|', country code, then national significant
                        // number; for example, region "US" with country code 1 and national number
                        // 2015550123 gives "US|12015550123".
                        profileToSend.PhoneNumber = string.Format("{0}|{1}{2}", SelectedRegion, number.CountryCode, _phoneUtil.GetNationalSignificantNumber(number));
                    }
                }

                Telemetry.TrackEvent("AppSettings", "Profile", "Edited");
                // Copying the edits into the snapshot before sending makes ShouldSave return
                // false, so SetSaveVisibility hides Save and leaving no longer prompts.
                InitialProfile.Copy(CurrentUserProfile);

                await ProfileService.MarkProfileForSending(profileToSend).ConfigureAwait(false);
                SetSaveVisibility();
            }
        }

        /// <summary>
        /// Checks to see if the first name, last name, email, and phone (if trying to use it) are all viable.
        /// Also checks to see if there are currently any changes to the profile data.
        /// </summary>
        /// <returns>Returns a bool informing if the profile should be saved or not</returns>
        public bool ShouldSave()
        {
            if (CurrentUserProfile == null) return false;
            // An empty phone number counts as valid; a non-empty one stays invalid unless it is
            // viable, parses for SelectedRegion and is valid for that region.
            bool isValidPhone = CurrentUserProfile.PhoneNumber.IsNullOrEmpty();
            if (!isValidPhone && PhoneNumberUtil.IsViablePhoneNumber(CurrentUserProfile.PhoneNumber))
            {
                try
                {
                    var number = _phoneUtil.Parse(CurrentUserProfile.PhoneNumber, SelectedRegion);
                    isValidPhone = _phoneUtil.IsValidNumberForRegion(number, SelectedRegion);
                }
                catch (Exception)
                {
                    // Parse throws on numbers it cannot interpret, and that is treated as an
                    // invalid phone.
                    isValidPhone = false;
                }
            }

            bool areRequiredComponentsValid = CurrentUserProfile != null && IsValidEmail(CurrentUserProfile.EmailAddress) && !CurrentUserProfile.FirstName.IsNullOrEmpty() && !CurrentUserProfile.LastName.IsNullOrEmpty();
            // Only these four fields count as changes; an edit that restores the loaded value
            // makes anyChanges false again.
            bool anyChanges = CurrentUserProfile?.EmailAddress != InitialProfile?.EmailAddress || CurrentUserProfile?.FirstName != InitialProfile?.FirstName ||
                              CurrentUserProfile?.LastName != InitialProfile?.LastName || CurrentUserProfile?.PhoneNumber != InitialProfile?.PhoneNumber;
            
            return areRequiredComponentsValid && anyChanges && isValidPhone;
        }

        /// <summary>
        /// Gets the profile of the current user. If found, sets it as the current profile,
        /// splits the stored region off its phone number, and keeps a copy as the initial profile.
        /// </summary>
        /// <returns>Returns the task</returns>
        public async Task SetProfileInfo()
        {
            var userProfile = await ProfileService.GetProfile(CurrentUserGlobalUserId);

            SelectedRegion = _defaultRegion;
            if (userProfile != null)
            {
                CurrentUserProfile = userProfile; 

                if (!userProfile.PhoneNumber.IsNullOrEmpty())
                {
                    // For a stored value such as "GB|447700900123", the text before the first '|'
                    // becomes the region; a value without '|' falls back to the default region.
                    SelectedRegion = userProfile.PhoneNumber.Contains('|') ? userProfile.PhoneNumber.Split('|').FirstOrDefault() : _defaultRegion;

                    // ExtractPossibleNumber drops leading characters that cannot begin a number,
                    // such as the region prefix, before parsing; the user then edits only the
                    // national significant number.
                    string unformatedNumber = PhoneNumberUtil.ExtractPossibleNumber(userProfile.PhoneNumber);
                    PhoneNumber phoneNumber = _phoneUtil.Parse(unformatedNumber, SelectedRegion);
                    CurrentUserProfile.PhoneNumber = _phoneUtil.GetNationalSignificantNumber(phoneNumber);
                }
                
                SetExamplePhoneNumber();
                // The snapshot is taken after the phone has been reduced to its national form, so
                // an unedited phone matches in ShouldSave's comparison.
                InitialProfile = new Profile();
                InitialProfile.Copy(userProfile);
            }
        }

        private bool IsValidEmail(string email)
        {
            try
            {
                var addr = new MailAddress(email);
                return addr.Address == email;
            }
            catch
            {
                return false;
            }
        }
        #endregion
        private PhoneNumberUtil _phoneUtil;

        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);

            // Any successful profile sync reloads the profile, replacing unsaved edits in
            // CurrentUserProfile and resetting InitialProfile.
            subscriber.Subscribe<SyncSuccessfulEvent<Profile>, SyncKey>(
                async x => await SetProfileInfo());

            subscriber.Subscribe<PostProfileEvent, FailedSyncKey>(async x => await HandlePostEvent(x));

        }

        protected async Task HandlePostEvent(FailedSyncKey syncKey)
        {
            // Only FailedSyncKey.None reloads the profile; every other key is ignored and the
            // edits stay on screen.
            switch (syncKey)
            {
                case FailedSyncKey.None: //valid post, so pull latest profile
                    await SetProfileInfo();
                    break;
            }
        }

        protected override async void GoBack()
        {
            // With nothing savable, the page closes at once; otherwise it closes only if the user
            // picks Discard, and Cancel keeps it open.
            if (!ShouldSave() || await PageDialogService.DisplayAlertAsync(null, FieldLocalization.Unsaved_Changes, FieldLocalization.Discard, FieldLocalization.Cancel))
            {
                base.GoBack();
            }
        }
    }
}
