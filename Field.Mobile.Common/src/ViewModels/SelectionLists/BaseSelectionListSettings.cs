using System.Windows.Input;
using Field.Mobile.Common.Services.Interfaces;
using Prism.Events;

namespace Field.Mobile.Common.ViewModels.SelectionLists
{
    /// <summary>
    /// The parts of a selection list's settings that the lists share: the commands and navigation
    /// service the selection page hands over, no custom complete action, no pull to refresh and no
    /// right button icon. Subclasses supply the list itself.
    /// </summary>
    public abstract class BaseSelectionListSettings
    {
        protected IEventAggregator EventAggregator { get; }

        protected BaseSelectionListSettings(IEventAggregator eventAggregator)
        {
            EventAggregator = eventAggregator;
        }

        public ICommand UpdateListCommand { get; set; }

        public ICommand RefreshListCommand { get; set; }

        public virtual ICommand CustomCompleteCommand => null;

        public ITeamNavigationService TeamNavigationService { get; set; }

        public virtual bool IsRefreshEnabled => false;

        public virtual string RightButtonIconFileName => null;

        /// <summary>
        /// Lets go of the page's navigation service and commands when the page is torn down.
        /// </summary>
        public virtual void Destroy()
        {
            TeamNavigationService = null;
            UpdateListCommand = null;
            RefreshListCommand = null;
        }
    }
}
