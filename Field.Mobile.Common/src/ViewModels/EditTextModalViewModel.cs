/*
 * Drives a modal for editing one piece of text. Initialize reads the original text, title,
 * completion label and cancel flag from the navigation parameters, then seeds NewText from saved
 * state or from the original. Completing pops the modal and hands NewText back only when it
 * differs from the original. Closing with pending changes first shows an action sheet to save,
 * discard or stay. Deep-link navigation is always reported as not allowed.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using static Field.Mobile.Common.Views.Controls.TeamNavigationBar;
using Field.Strings;
using Prism.Events;
using Prism.Navigation;
using Xamarin.Forms;

namespace Field.Mobile.Common.ViewModels
{
    public class EditTextModalViewModel : BaseNavigationAwareViewModel<ITeamNavigationService>, IConfirmDeepLinkNavigationAsync
    {
        #region Properties

        private ICommand _completeCommand;
        public ICommand CompleteCommand
        {
            get => _completeCommand;
            private set
            {
                if (Equals(_completeCommand, value))
                    return;

                _completeCommand = value;
                RaisePropertyChanged();
            }
        }

        private string _newText;
        public string NewText
        {
            get => _newText;
            set
            {
                if (string.Equals(_newText, value))
                    return;

                _newText = value;
                RaisePropertyChanged();
            }
        }

        private string _title;
        public string Title
        {
            get => _title;
            set
            {
                if (string.Equals(_title, value))
                    return;

                _title = value;
                RaisePropertyChanged();
            }
        }

        private string _completeText;
        public string CompleteText
        {
            get => _completeText;
            set
            {
                if (string.Equals(_completeText, value))
                    return;

                _completeText = value;
                RaisePropertyChanged();
            }
        }

        private LeftButtonType _leftButtonType;
        public LeftButtonType LeftButtonType
        {
            get => _leftButtonType;
            set
            {
                if (_leftButtonType == value)
                    return;

                _leftButtonType = value;
                RaisePropertyChanged();
            }
        }

        private ICommand _closeCommand;
        /// <summary>
        /// Created lazily on first read and then reused, so bindings get the same command instance
        /// each time.
        /// </summary>
        public ICommand CloseCommand => _closeCommand ?? (_closeCommand = new Command(GoBack));

        #endregion

        /// <summary>
        /// Baseline set only in Initialize; OnSave and GoBack both compare NewText against it by
        /// string value.
        /// </summary>
        string _originalText;

        public EditTextModalViewModel(INavigationService navigationService, ITeamNavigationService teamNavigationService, IEventAggregator eventAggregator, INavigationMenuViewModel navigationMenuViewModel, ILogger logger) : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
            // Assigned once here; the private setter raises the change notification for the
            // binding.
            CompleteCommand = new Command(OnSave);
        }

        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            // The null-conditional keeps a null parameter value null instead of throwing on
            // ToString.
            _originalText = parameters["OriginalText"]?.ToString();
            Title = parameters["EditTextTitle"]?.ToString();
            CompleteText = parameters["EditTextCompleteText"]?.ToString();
            // Only the key's presence matters, not its value: any entry under EditTextAllowCancel
            // gives a Close button.
            LeftButtonType = parameters.ContainsKey("EditTextAllowCancel") ? LeftButtonType.Close : LeftButtonType.Back;

            //use previous state if available
            if (parameters.ShouldRestoreState())
            {
                // Restored text replaces the original as the edit value, so a later save can
                // return it even if the user types nothing more.
                NewText = StateRestoreService.GetSavedStateData<string>("EditTextData");
                Logger.Log($"[EditTextModalViewModel]: Restoring data: Text = {!string.IsNullOrEmpty(NewText)}");
            }
            else
                NewText = _originalText;
        }

        async void OnSave()
        {
            // With original "abc", an unchanged "abc" pops with null parameters, while "abd" pops
            // with NewText = "abd".
            var navParams = NewText != _originalText ? new NavigationParameters { { nameof(NewText), NewText } } : null;

            await TeamNavigationService.Pop(navParams, true);
        }

        async void GoBack()
        {
            if (NewText != _originalText)
            {
                var action = await PageDialogService.DisplayActionSheetAsync(FieldLocalization.Unsaved_Changes,
                                                                    FieldLocalization.Cancel,
                                                                    FieldLocalization.Dont_Save,
                                                                    FieldLocalization.Save);
                // Cancel, or any other result, matches neither branch, so the modal stays open
                // with its edits.
                if (action == FieldLocalization.Save)
                    OnSave();
                else if (action == FieldLocalization.Dont_Save)
                    await TeamNavigationService.Pop(null, true);
            }
            else
                await TeamNavigationService.Pop(null, true);
        }

        public Task<bool> CanDeepLinkNavigateAsync()
        {
            return Task.FromResult(false);
        }
    }
}
