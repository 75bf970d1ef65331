/*
 * Backs a placeholder page whose only action is closing: Initialize keeps the incoming navigation
 * parameters, and CloseCommand pops the page, handing those same parameters to the team navigation
 * service.
 */
using Field.Mobile.Common.Services.Interfaces;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using System.Windows.Input;

namespace Field.Mobile.Common.ViewModels
{
    public class ProjectHomePlaceholderViewModel : IInitialize
    {
        private readonly ITeamNavigationService _teamNavigationService;

        private DelegateCommand _closeCommand;
        public ICommand CloseCommand => _closeCommand ?? (_closeCommand = new DelegateCommand(GoBack));

        public INavigationParameters NavigationParameters { get; set; } // used to pass params to GoBack

        public ProjectHomePlaceholderViewModel(INavigationService navigationService, ITeamNavigationService teamNavigationService, IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel, ILogger logger)
        {
            _teamNavigationService = teamNavigationService;
            // Assigned here, before any command can run, because GoBack pops through the team
            // navigation service.
            _teamNavigationService.PrismNavigationService = navigationService;
        }


        /// <summary>
        /// Before Initialize runs, NavigationParameters is null and is passed on as null.
        /// </summary>
        public async void GoBack()
        {
            await _teamNavigationService.Pop(NavigationParameters, false);
        }

        public async void Initialize(INavigationParameters parameters)
        {
            NavigationParameters = parameters;
        }
    }
}
