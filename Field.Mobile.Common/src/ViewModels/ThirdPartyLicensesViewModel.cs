/*
 * Backs the third-party licenses page, whose only action is closing it by popping the page through
 * the team navigation service.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using System.Windows.Input;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Services.Interfaces;
using Xamarin.Essentials;
using Xamarin.Forms;
using Unity;

namespace Field.Mobile.Common.ViewModels
{
    public class ThirdPartyLicensesViewModel : BaseNavigationAwareViewModel<ITeamNavigationService>
    {
        private DelegateCommand _closeCommand;

        /// <summary>
        /// Built on first access and reused afterwards.
        /// </summary>
        public ICommand CloseCommand => _closeCommand ?? (_closeCommand = new DelegateCommand(GoBack));

        public ThirdPartyLicensesViewModel(INavigationService navigationService, ITeamNavigationService teamNavigationService, IEventAggregator eventAggregator, INavigationMenuViewModel navigationMenuViewModel, ILogger logger)
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
        }

        /// <summary>
        /// Declared async void so the parameterless command can invoke it. The pop is awaited
        /// inside the method, but the command does not wait for it.
        /// </summary>
        private async void GoBack()
        {
            await TeamNavigationService.Pop(null, true);
        }
    }
}
