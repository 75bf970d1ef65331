/*
 * Loads one project's details and turns them into strings ready for binding. Initialize reads the
 * project identifier from the navigation parameters and fetches the project through the injected
 * project service. It then formats the start and end dates, picks a mailing and a site address,
 * and picks an office and a fax number, in that order. Each phone entry is stored as a region code
 * and a number joined by a bar, and that region drives parsing and formatting with the phone
 * number library. The two dial commands reuse the parsed numbers and the library instance set
 * during loading.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Models;
using Field.Models.Enums;
using Field.Strings;
using PhoneNumbers;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Unity;
using Xamarin.Essentials;

namespace Field.Mobile.Common.ViewModels
{
    /// <summary>
    /// Every bindable property below follows one pattern: compare, store, then raise a change
    /// notice. Setting the value it already holds therefore raises nothing.
    /// </summary>
    public class ProjectInfoViewModel : BaseNavigationAwareViewModel<ITeamNavigationService>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IProjectService projectService;

        /// <summary>
        /// Unity fills this property while resolving the view model, after the constructor has run.
        /// Initialize calls through it, so it must be set before navigation reaches this page.
        /// </summary>
        [Unity.Dependency]
        public IProjectService ProjectService
        {
            get => projectService;
            set
            {
                // object.Equals counts two nulls as equal and otherwise defers to the instance's
                // own Equals, so a null on either side is handled.
                if (Equals(projectService, value)) return;
                projectService = value;
                RaisePropertyChanged();
            }
        }


        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Project project;

        public Project Project
        {
            get => project;
            set
            {
                if (Equals(project, value)) return;
                project = value;
                RaisePropertyChanged();
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ProjectAddress firstAddress;

        public ProjectAddress FirstAddress
        {
            get => firstAddress;
            set
            {
                if (Equals(firstAddress, value)) return;
                firstAddress = value;
                RaisePropertyChanged();
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ProjectAddress secondAddress;

        public ProjectAddress SecondAddress
        {
            get => secondAddress;
            set
            {
                if (Equals(secondAddress, value)) return;
                secondAddress = value;
                RaisePropertyChanged();
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ProjectPhoneNumber firstNumber;

        public ProjectPhoneNumber FirstNumber
        {
            get => firstNumber;
            set
            {
                if (Equals(firstNumber, value)) return;
                firstNumber = value;
                RaisePropertyChanged();
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ProjectPhoneNumber secondNumber;

        public ProjectPhoneNumber SecondNumber
        {
            get => secondNumber;
            set
            {
                if (Equals(secondNumber, value)) return;
                secondNumber = value;
                RaisePropertyChanged();
            }
        }
        /// <summary>
        /// Starts as an empty string rather than null. A project with no start date keeps this
        /// empty label.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string startDate = string.Empty;

        public string StartDate
        {
            get => startDate;
            set
            {
                // The ordinal comparison treats any difference in characters as a change, whatever
                // the culture.
                if (string.Equals(startDate, value, StringComparison.Ordinal)) return;
                startDate = value;
                RaisePropertyChanged();
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string endDate = string.Empty;

        public string EndDate
        {
            get => endDate;
            set
            {
                if (string.Equals(endDate, value, StringComparison.Ordinal)) return;
                endDate = value;
                RaisePropertyChanged();
            }
        }
        /// <summary>
        /// Defaults to null, unlike the date labels. It stays null when no mailing address is
        /// found.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string firstAddressCityStateZip;

        public string FirstAddressCityStateZip
        {
            get => firstAddressCityStateZip;
            set
            {
                if (string.Equals(firstAddressCityStateZip, value, StringComparison.Ordinal)) return;
                firstAddressCityStateZip = value;
                RaisePropertyChanged();
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string secondAddressCityStateZip;

        public string SecondAddressCityStateZip
        {
            get => secondAddressCityStateZip;
            set
            {
                if (string.Equals(secondAddressCityStateZip, value, StringComparison.Ordinal)) return;
                secondAddressCityStateZip = value;
                RaisePropertyChanged();
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string firstNumberString;

        public string FirstNumberString
        {
            get => firstNumberString;
            set
            {
                if (string.Equals(firstNumberString, value, StringComparison.Ordinal)) return;
                firstNumberString = value;
                RaisePropertyChanged();
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private PhoneNumber firstPhoneNumber;

        public PhoneNumber FirstPhoneNumber
        {
            get => firstPhoneNumber;
            set
            {
                if (Equals(firstPhoneNumber, value)) return;
                firstPhoneNumber = value;
                RaisePropertyChanged();
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string secondLocale;

        public string SecondLocale
        {
            get => secondLocale;
            set
            {
                if (string.Equals(secondLocale, value, StringComparison.Ordinal)) return;
                secondLocale = value;
                RaisePropertyChanged();
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string secondNumberString;

        public string SecondNumberString
        {
            get => secondNumberString;
            set
            {
                if (string.Equals(secondNumberString, value, StringComparison.Ordinal)) return;
                secondNumberString = value;
                RaisePropertyChanged();
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private PhoneNumber secondPhoneNumber;

        public PhoneNumber SecondPhoneNumber
        {
            get => secondPhoneNumber;
            set
            {
                if (Equals(secondPhoneNumber, value)) return;
                secondPhoneNumber = value;
                RaisePropertyChanged();
            }
        }
        /// <summary>
        /// Holds the region code taken from the text before the bar. It is passed to Parse as the
        /// default region and to the formatter and dialer as the region being called from.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string firstLocale;

        public string FirstLocale
        {
            get => firstLocale;
            set
            {
                if (string.Equals(firstLocale, value, StringComparison.Ordinal)) return;
                firstLocale = value;
                RaisePropertyChanged();
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private PhoneNumberUtil instance;

        /// <summary>
        /// Set at the start of GetPhoneNumbers. The dial methods call through it, so it must be set
        /// before either command runs.
        /// </summary>
        public PhoneNumberUtil Instance
        {
            get => instance;
            set
            {
                if (Equals(instance, value)) return;
                instance = value;
                RaisePropertyChanged();
            }
        }

        private CancellationTokenSource _cts;

        private CancellationTokenSource Cts => _cts ?? (_cts = new CancellationTokenSource());

        private ProjectIdentifier _projectIdentifier;
        private DelegateCommand _backCommand;
        private DelegateCommand _dialNumberCommand;
        private DelegateCommand _dialFaxCommand;

        /// <summary>
        /// Each command is created on first read and then cached, so the view always binds to the
        /// same instance.
        /// </summary>
        public ICommand BackCommand => _backCommand ?? (_backCommand = new DelegateCommand(GoBack));

        public ICommand DialNumberCommand => _dialNumberCommand ?? (_dialNumberCommand =
         new DelegateCommand(async () => await DialNumber()));

        public ICommand DialFaxCommand => _dialFaxCommand ?? (_dialFaxCommand =
               new DelegateCommand(async () => await DialFaxNumber()));

        public ProjectInfoViewModel(INavigationService navigationService, ITeamNavigationService teamNavigationService,
           IEventAggregator eventAggregator, INavigationMenuViewModel navigationMenuViewModel, ILogger logger)
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
        }

        /// <summary>
        /// Prism's Initialize returns void, so this override is async void and its caller does not
        /// wait for it. Properties fill in as each await completes, and the bindings update through
        /// the change notices.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            // The project id read here is the only input the loading steps below use.
            _projectIdentifier = parameters.GetProjectIdentifierFromParams();

            // Because of ConfigureAwait(false), the rest of this method, including the property
            // sets, may run off the thread that called Initialize.
            Project = await ProjectService.GetProjectInfo(_projectIdentifier.ProjectId).ConfigureAwait(false);

            // When no project is returned, every label keeps its default and the phone library
            // instance is never set.
            if (Project != null)
            {
                // Dates are formatted first and synchronously. Addresses and phone numbers are
                // then loaded one after the other, never in parallel.
                SetProjectDates(Project.StartDate, Project.EndDate);
                await GetAddresses(Project.Id).ConfigureAwait(false);
                await GetPhoneNumbers(Project.Id).ConfigureAwait(false);
            }
        }

        private async Task GetPhoneNumbers(int projectId)
        {
            // GetInstance returns the library's shared instance, so repeated loads reuse one
            // object.
            Instance = PhoneNumberUtil.GetInstance();

            var projectPhoneNumbers = await ProjectService.GetProjectPhoneNumbers(projectId).ConfigureAwait(false);
            if (projectPhoneNumbers.Any())
            {
                // The first number is taken from the Office entry and the second from the Fax
                // entry. A list holding neither type leaves both null, and only
                // the first match of each type is used.
                FirstNumber = projectPhoneNumbers.FirstOrDefault(x => x.PhoneNumberTypeId == Field.Models.Enums.PhoneNumberType.Office);

                if (FirstNumber != null && !string.IsNullOrEmpty(FirstNumber.Number))
                {
                    // A stored value such as US|2125550100 splits into the region US and the
                    // digits 2125550100. Any text after a second bar is ignored.
                    var modelNumberString = FirstNumber.Number.Split('|');
                    if (modelNumberString.Any())
                    {
                        FirstLocale = modelNumberString[0];
                        // An entry with no bar gives a single part. The locale is still set, but
                        // no number is parsed or shown.
                        if (modelNumberString.Length > 1)
                        {
                            var phoneNumber = modelNumberString[1];
                            // Parse throws NumberParseException for input it cannot read as a
                            // number in that region. That case leaves FirstPhoneNumber and
                            // FirstNumberString unset.
                            try
                            {
                                // Parse reads the digits as a number from the given region.
                                // Formatting from that same region then yields a readable form
                                // that keeps any letters in the number.
                                FirstPhoneNumber = Instance.Parse(phoneNumber, FirstLocale);
                                FirstNumberString = Instance.FormatOutOfCountryKeepingAlphaChars(FirstPhoneNumber, FirstLocale);
                            }
                            catch (NumberParseException)
                            {
                            }
                        }
                    }
                }

                // The second number is looked for only when the list has at least two entries. A
                // lone Fax entry is therefore never shown.
                if (projectPhoneNumbers.Count > 1)
                {
                    // This runs only when the list holds two or more entries. It is the first Fax
                    // entry, whichever position it holds in the list.
                    SecondNumber = projectPhoneNumbers
                    .FirstOrDefault(x => x.PhoneNumberTypeId == Field.Models.Enums.PhoneNumberType.Fax);

                    if (SecondNumber != null && !string.IsNullOrEmpty(SecondNumber.Number))
                    {
                        var secondModelString = SecondNumber.Number.Split('|');
                        if (secondModelString.Any())
                        {
                            SecondLocale = secondModelString[0];
                            if (secondModelString.Length > 1)
                            {
                                var secondPhoneNumber = secondModelString[1];
                                try
                                {
                                    SecondPhoneNumber = Instance.Parse(secondPhoneNumber, SecondLocale);
                                    SecondNumberString = Instance.FormatOutOfCountryKeepingAlphaChars(SecondPhoneNumber, SecondLocale);
                                }
                                catch (NumberParseException)
                                {
                                }
                            }
                        }
                    }
                }
            }
        }

        private async Task GetAddresses(int projectId)
        {
            var projectAddresses = await ProjectService.GetProjectAddresses(projectId).ConfigureAwait(false);
            if (projectAddresses != null && projectAddresses.Any())
            {
                // This takes the first Mailing entry. If the list has none, it stays null and the
                // city line stays unset.
                FirstAddress = projectAddresses.FirstOrDefault(x => (x.AddressTypeId) ==
                    AddressType.Mailing);
                if (FirstAddress != null)
                {
                    // For City Austin, StateCode TX and PostalCode 78701 this yields "Austin, TX
                    // 78701". A null part is interpolated as an empty string.
                    FirstAddressCityStateZip = $"{FirstAddress.City}, {FirstAddress.StateCode} {FirstAddress.PostalCode}";
                }
                // As with phone numbers, a Site address is looked for only when there are at least
                // two entries. A lone Site address is never shown.
                if (projectAddresses.Count > 1)
                {
                    SecondAddress = projectAddresses.FirstOrDefault(x => (x.AddressTypeId) ==
                        AddressType.Site);
                    if (SecondAddress != null)
                    {
                        SecondAddressCityStateZip = $"{SecondAddress.City}, {SecondAddress.StateCode} {SecondAddress.PostalCode}";
                    }
                }
            }
        }

        private void SetProjectDates(DateTimeOffset? startDate, DateTimeOffset? endDate)
        {
            if (startDate.HasValue)
            {
                DateTimeOffset localStartDate = startDate.Value;
                // The stored offset is discarded. The wall-clock part is relabelled as UTC and
                // then converted to device time. For example, 02:00 stored, viewed on a device at
                // UTC-5, becomes 21:00 on the previous day, so the previous day is displayed.
                localStartDate = new DateTimeOffset(DateTime.SpecifyKind(localStartDate.DateTime, DateTimeKind.Utc));
                // MMM gives the abbreviated month name of the current culture, so the label
                // changes with the device language.
                StartDate = localStartDate.LocalDateTime.ToString("MMM dd, yyyy");
            }

            if (endDate.HasValue)
            {
                DateTimeOffset localEndDate = endDate.Value;
                localEndDate = new DateTimeOffset(DateTime.SpecifyKind(localEndDate.DateTime, DateTimeKind.Utc));
                EndDate = localEndDate.LocalDateTime.ToString("MMM dd, yyyy");
            }
        }

        private async Task DialNumber()
        {
            // Turning formatting off leaves only dialable characters, so the result can go
            // straight into a tel: URI. It uses FirstPhoneNumber and FirstLocale as parsed during
            // loading.
            var number = Instance.FormatNumberForMobileDialing(FirstPhoneNumber, FirstLocale, false);
            // TryOpenAsync reports false instead of throwing when no app can handle the tel:
            // scheme.
            await Launcher.TryOpenAsync(new Uri("tel:" + number));
        }

        private async Task DialFaxNumber()
        {
            // This mirrors DialNumber, but uses the number and region taken from the Fax entry.
            var number = Instance.FormatNumberForMobileDialing(SecondPhoneNumber, SecondLocale, false);
            await Launcher.TryOpenAsync(new Uri("tel:" + number));
        }

        private async void GoBack()
        {
            // GoBack is async void so that it can be handed to DelegateCommand as a plain Action.
            await TeamNavigationService.Pop(null, true);
        }
    }
}
