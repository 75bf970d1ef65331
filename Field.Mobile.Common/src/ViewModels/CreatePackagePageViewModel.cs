/*
 * Runs a form for creating a package within a project. Initialize reads the project identifier
 * and, optionally, the parameters of the selection list that opened the page, so it has to run
 * before Save or Close. Save checks that the description is not empty, asks the package service
 * whether a package with that description already exists, then builds a Package from the text
 * fields and project ids. It sends the package and pops back to the create/edit form with it.
 * Close instead reopens the package selection list modal with the previously selected items.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Models;
using Field.Strings;
using Prism.Events;
using Prism.Navigation;
using Xamarin.Forms;

namespace Field.Mobile.Common.ViewModels
{
    public class CreatePackagePageViewModel : BaseNavigationAwareViewModel<ITeamNavigationService>
    {
        private string _descriptionErrorText;
        private string _descriptionText;
        private string _numberText;
        private ICommand _saveCommand;
        private ICommand _closeCommand;
        private IPackageService _packageService;
        /// <summary>
        /// Parameters of the selection list that opened this page; Close reads its
        /// InitialSelectedItems entry to restore what was selected there.
        /// </summary>
        private INavigationParameters _previousSelectionListNavParams;
        private ProjectIdentifier _projectIdentifier;

        public string DescriptionErrorText
        {
            get => _descriptionErrorText;
            set => SetProperty(ref _descriptionErrorText, value);
        }

        public string DescriptionText
        {
            get => _descriptionText;
            set => SetProperty(ref _descriptionText, value);
        }

        public string NumberText
        {
            get => _numberText;
            set => SetProperty(ref _numberText, value);
        }


        public ProjectIdentifier ProjectIdentifier
        {
            get => _projectIdentifier;
            set => SetProperty(ref _projectIdentifier, value);
        }

        /// <summary>
        /// Created once on first access and cached; each execution runs the save, duplicate check
        /// and navigation sequence without the caller awaiting it.
        /// </summary>
        public ICommand SaveCommand => _saveCommand ?? (_saveCommand = new Command(async () => await SaveAndSelectPackage()));

        public ICommand CloseCommand =>
            _closeCommand ?? (_closeCommand = new Command(GoBackToPackageSelectPage));

        public IPackageService PackageService
        {
            get => _packageService;
            set => SetProperty(ref _packageService, value);
        }

        public INavigationParameters PreviousSelectionListNavParams
        {
            get => _previousSelectionListNavParams;
            set
            {
                // SetProperty returns true only when the stored value actually changed, so
                // CloseCommand is re-announced only then.
                if (SetProperty(ref _previousSelectionListNavParams, value))
                    RaisePropertyChanged(nameof(CloseCommand));
            }
        }

        public CreatePackagePageViewModel(INavigationService navigationService, ITeamNavigationService teamNavigationService,
            IEventAggregator eventAggregator, INavigationMenuViewModel navigationMenuViewModel, ILogger logger,
            IPackageService packageService)
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
            PackageService = packageService;
        }

        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            // CreatePackage later copies the project, enterprise and business unit ids from this
            // value.
            ProjectIdentifier = parameters.GetProjectIdentifierFromParams();

            // The previous list parameters are optional; when the key is absent the property keeps
            // its earlier value.
            if (parameters.TryGetValue(CreateEditListNavParams.PreviousCreateEditListNavParams,
                out INavigationParameters previousSelectionListParams))
            {
                PreviousSelectionListNavParams = previousSelectionListParams;
            }
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            if (IsNewNavigation(parameters))
            {
            }
        }

        public void GoBackToPackageSelectPage()
        {
            // Starts empty so the modal gets an empty list when no initial selection was passed.
            var previousSelections = new List<object>();
            if (PreviousSelectionListNavParams.ContainsKey(CreateEditListNavParams.InitialSelectedItems))
            {
                // The as cast gives null when the stored value is not a List<object>, so
                // previousSelections can then be null.
                previousSelections =
                    PreviousSelectionListNavParams[CreateEditListNavParams.InitialSelectedItems] as List<object>;
            }

            // The push is posted to the main thread, so this method returns before the modal is
            // shown.
            Device.BeginInvokeOnMainThread(async () =>
            {
                await TeamNavigationService.PushSelectionListModal(ProjectIdentifier, SelectionListType.Package,
                    previousSelections, null, false, null, null, null,
                    true);
            });
        }

        public async Task SaveAndSelectPackage()
        {
            // The checks short-circuit: the service lookup only runs when the description is
            // non-empty, and nothing is created unless both pass.
            var formIsValid = FormIsValid();

            if (formIsValid)
                formIsValid = await PackageWithIdenticalDescriptionDoesNotAlreadyExist();

            if (formIsValid)
            {
                var package = CreatePackage();
                // The package is sent before navigating, so if SendPackage throws the page stays
                // open.
                await PackageService.SendPackage(package);
                await NavigateBackToCreateEditForm(package);
            }
        }

        /// <summary>
        /// Looks up by the exact DescriptionText; a null result means no match and returns true,
        /// any result sets the duplicate error and returns false.
        /// </summary>
        public async Task<bool> PackageWithIdenticalDescriptionDoesNotAlreadyExist()
        {
            var fetchPackageResult = await PackageService.GetPackageFromDescription(DescriptionText);

            if (fetchPackageResult == null)
            {
                return true;
            }

            DescriptionErrorText = FieldLocalization.PackageDescriptionDuplicateError;
            return false;
        }

        public Package CreatePackage()
        {
            return new Package
            {
                PackageDescription = DescriptionText,
                PackageNumber = NumberText,
                ProjectId = ProjectIdentifier.ProjectId,
                EnterpriseId = ProjectIdentifier.EnterpriseId,
                BusinessUnitId = ProjectIdentifier.BusinessUnitId
            };
        }

        public async Task NavigateBackToCreateEditForm(Package createdPackage)
        {
            // Hands the new package to the navigation service so the form being returned to can
            // receive it.
            await TeamNavigationService.PopFromCreatePackagePage(createdPackage);
        }

        /// <summary>
        /// Only the description is required; NumberText may be empty. On failure the description
        /// error text is set and false is returned.
        /// </summary>
        public bool FormIsValid()
        {
            if (string.IsNullOrEmpty(DescriptionText))
            {
                DescriptionErrorText = FieldLocalization.PackageDescriptionError;
                return false;
            }

            return true;
        }
    }
}
