using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Prism.Common;
using Prism.Events;
using Prism.Navigation;
using Xamarin.Forms;

namespace Field.Mobile.Common.ViewModels
{
    /// <summary>
    /// Screen that holds a list of chosen participants, sends it back to the caller under a
    /// configurable parameter name and keeps it across app suspension.
    /// </summary>
    public class ParticipantListViewModel : BaseNavigationAwareViewModel<ITeamNavigationService>
    {
        private ObservableCollection<ParticipantCellViewModel> _participantList = new ObservableCollection<ParticipantCellViewModel>();
        /// <summary>
        /// Key under which the list is returned on back navigation. The caller can override it
        /// through "BackNavigationParamName", and the same key is read when results come back from
        /// the add-people screen.
        /// </summary>
        private string _backNavParamName = "SelectedParticipants";

        public ObservableCollection<ParticipantCellViewModel> ParticipantList
        {
            get => _participantList;
            set 
            {
                if (Equals(_participantList, value)) return;
                _participantList = value;
                RaisePropertyChanged(nameof(ParticipantList));
            }
        }

        private SelectionListType _listType = SelectionListType.Participant;
        private ProjectIdentifier _projectIdentifier;

        private bool _isLoading;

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


        
        private string _title;
        public string Title
        {
            get => _title;
            set
            {
                if (string.Equals(_title, value, StringComparison.Ordinal)) return;
                _title = value;
                RaisePropertyChanged(nameof(Title));
            }
        }

        private Command _backCommand;
        public Command BackCommand => _backCommand ?? (_backCommand = new Command(OnCancel));

        private Command _openAddPeopleCommand;
        public Command OpenAddPeopleCommand => _openAddPeopleCommand ?? (_openAddPeopleCommand = new Command(OnOpenAddPeople));

        /// <inheritdoc />
        public ParticipantListViewModel(INavigationService navigationService, ITeamNavigationService teamNavigationService, IEventAggregator eventAggregator, INavigationMenuViewModel navigationMenuViewModel, ILogger logger)
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {

        }

        /// <inheritdoc />
        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            _projectIdentifier = parameters.GetProjectIdentifierFromParams();

            //assume the parameters are pass as default/new since
            //when used as a tab view, this page is never recreated only OnNavigatingTo is called
            IsLoading = true;
            // The instance is reused, so clear what an earlier navigation left before loading.
            ParticipantList.Clear();
            IList participants = null;
            // On restore, the list saved at suspension takes precedence over any list passed in
            // the parameters.
            if (parameters.ShouldRestoreState())
            {
                participants = StateRestoreService.GetSavedStateData<List<Assignment>>("ParticipantListSelectedItems");
                Logger.Log($"[ParticipantList]: Restoring data: Participants Count = {participants?.Count}");
            }

            ////regardless of restore or new, we need to setup the parameters
            if (parameters.ContainsKey("BackNavigationParamName"))
            {
                // Must be set before SetParticipantListFromParams, which reads the list under this
                // name.
                _backNavParamName = parameters["BackNavigationParamName"].ToString();
            }

            if (parameters.ContainsKey("ListType"))
            {
                _listType = (SelectionListType)parameters["ListType"];
            }

            if (parameters.ContainsKey("Title"))
            {
                Title = (string) parameters["Title"];
            }

            // A restored list, if one is present, overrides the list in the parameters. If neither
            // exists, the list stays empty.
            SetParticipantListFromParams(parameters, participants);
            IsLoading = false;
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            //anything but new navigation is coming back from "add people" screen
            if (IsNewNavigation(parameters)) return;
                // The list returned by the add-people screen replaces the current one completely.
                SetParticipantListFromParams(parameters);
        }


        /// <summary>
        /// Uses provided parameters to set participant list for back navigation.
        /// </summary>
        /// <param name="parameters">Contains param name that represents back navigational param name containing the list over which to iterate</param>
        /// <param name="participants">Optional overriding list of participants. If given, will not set from parameter'</param>
        private void SetParticipantListFromParams(INavigationParameters parameters, IList participants = null)
        {
            // An explicit list wins. Otherwise the list is read from the parameter named by
            // _backNavParamName, if it is present.
            if (participants == null && parameters.ContainsKey(_backNavParamName))
            {
                participants = parameters[_backNavParamName] as IList;
            }

            // Without a list the current entries are left as they are, so a return that carries no
            // list keeps the selection.
            if (participants != null)
            {
                ParticipantList.Clear();
                foreach (var item in participants)
                {
                    // Each cell is given a callback that removes it from this list, so a cell can
                    // delete itself.
                    ParticipantList.Add(new ParticipantCellViewModel(item as Assignment, (p => ParticipantList.Remove(p))));
                }
            }
        }


        protected override void OnAppSuspending()
        {
            base.OnAppSuspending();
            // The list is saved only when it is non-empty. An empty list writes nothing, so an
            // earlier save under the same key is not overwritten.
            if (ParticipantList.Any())
            {
                StateRestoreService.SaveData("ParticipantListSelectedItems", ParticipantList.Select(x => x.ParticipantAssignment).ToList());
            }
            Logger.Log($"[ParticipantList]: Saving data for state restoration: Participants Count = {ParticipantList?.Count}");
        }

        /// <summary>
        /// The add-people modal starts from the current selection, and its result comes back
        /// through OnNavigatedTo.
        /// </summary>
        private async void OnOpenAddPeople()
        {
            //rec part of trying to trim/clean up what we pass forward and backwards on navigation where both direction just re-creates the parameters from scracth
            await TeamNavigationService.PushSelectionListModal(_projectIdentifier, //uses already saved projectIdentiifier
                _listType, //defaulted state of recipients when this page was opened initially
                ParticipantList.Select(x => x.ParticipantAssignment).ToList(), //current state of recipients list
                null, true, null, null, null, false); //mimics settings when this page was originally accessed but override existing selections
        }

        private async void OnCancel()
        {
            // Closing always returns the current list under the back-navigation key, even when
            // nothing changed.
            var navParams = new NavigationParameters { { _backNavParamName, ParticipantList.Select(x => x.ParticipantAssignment).ToList() } };
            await TeamNavigationService.Pop(navParams, true);
        }

    }
}
