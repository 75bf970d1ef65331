/*
 * Holds one revealed flag for binding and a command that clears it, and shows a back button in the
 * navigation bar. IsRevealed starts true, and SlideUpCommand sets it to false.
 */
using Field.Mobile.Common.Services.Interfaces;
using Prism.Events;
using Prism.Navigation;
using System.Windows.Input;
using Xamarin.Forms;
using Field.Mobile.Common.Views.Controls;

namespace Field.Mobile.Common.ViewModels
{
    public class SlideupTestViewModel : BaseNavigationAwareViewModel<ITeamNavigationService>
    {
        private bool _isRevealed = true;
        private ICommand _slideUpCommand;
        public bool IsRevealed { get => _isRevealed; set { if (_isRevealed == value) return; _isRevealed = value; RaisePropertyChanged(); } }
        public ICommand SlideUpCommand { get => _slideUpCommand; set { if (Equals(_slideUpCommand, value)) return; _slideUpCommand = value; RaisePropertyChanged(); } }

        #region -- Public methods --

        public SlideupTestViewModel( INavigationService navigationService,
                                            ITeamNavigationService teamNavigationService,
                                            IEventAggregator eventAggregator,
                                            INavigationMenuViewModel navigationMenuViewModel,
                                            ILogger logger)
                                            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
            // The command only hides. Nothing here sets IsRevealed back to true, so after one use
            // the flag stays false for this instance.
            SlideUpCommand = new Command(() => IsRevealed = false);
            LeftButtonType = TeamNavigationBar.LeftButtonType.Back;
        }

        #endregion
    }
}
