/*
 * Shows a fixed list of date filter choices, marks the one the opening page passed in, and hands
 * the tapped choice back by popping the page. Navigation data flows in and out under the same
 * "SelectedDateType" key, so the calling page both supplies the current choice and receives the
 * new one under that name. The page title also arrives as a navigation parameter.
 */
using Field.Mobile.Common.Converters;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Models.Enums;
using Prism.Events;
using Prism.Navigation;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Field.Mobile.Common.ViewModels
{
    public class DateTypeSelectionViewModel : BaseNavigationAwareViewModel<ITeamNavigationService>
    {
        public string Title
        {
            get => field;
            set => SetProperty(ref field, value);
        }

        public ObservableCollection<SelectableListItemViewModel> DateTypes { get; }

        /// <summary>
        /// The command is created on first read and cached in the backing field, so every binding
        /// shares one instance.
        /// </summary>
        public ICommand SelectDateTypeCommand => field ??= new Command<SelectableListItemViewModel>(async x => await OnDateTypeSelected(x));

        public DateTypeSelectionViewModel(
            INavigationService navigationService,
            ITeamNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            ILogger logger)
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
            // Labels are produced once, here, using the culture current at construction time. A
            // culture change after this point does not relabel the items.
            var dateFilterTypeToStringConverter = new DateFilterTypeToStringConverter();
            // The collection's order is the display order, with None shown last.
            DateTypes = new ObservableCollection<SelectableListItemViewModel>
            {
                new SelectableListItemViewModel(DateFilterType.Exact,  (string)dateFilterTypeToStringConverter.Convert(DateFilterType.Exact,  typeof(string), null, System.Globalization.CultureInfo.CurrentCulture)),
                new SelectableListItemViewModel(DateFilterType.Before, (string)dateFilterTypeToStringConverter.Convert(DateFilterType.Before, typeof(string), null, System.Globalization.CultureInfo.CurrentCulture)),
                new SelectableListItemViewModel(DateFilterType.After,  (string)dateFilterTypeToStringConverter.Convert(DateFilterType.After,  typeof(string), null, System.Globalization.CultureInfo.CurrentCulture)),
                new SelectableListItemViewModel(DateFilterType.Range,  (string)dateFilterTypeToStringConverter.Convert(DateFilterType.Range,  typeof(string), null, System.Globalization.CultureInfo.CurrentCulture)),
                new SelectableListItemViewModel(DateFilterType.None,   (string)dateFilterTypeToStringConverter.Convert(DateFilterType.None,   typeof(string), null, System.Globalization.CultureInfo.CurrentCulture))
            };
        }

        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            Title = parameters.TryGetParameterWithDefault<string>("Title");

            var currentDateFilterType = parameters.TryGetParameterWithDefault<DateFilterType>("SelectedDateType");
            // Each item stores its enum value as Item, so it is cast back before comparing. If no
            // item matches, nothing is preselected; only the match is flagged, and the rest keep
            // their constructed state.
            var selected = DateTypes.FirstOrDefault(x => (DateFilterType)x.Item == currentDateFilterType);
            if (selected != null)
            {
                selected.IsSelected = true;
            }
        }

        private async Task OnDateTypeSelected(SelectableListItemViewModel selected)
        {
            var navParams = new NavigationParameters { { "SelectedDateType", (DateFilterType)selected.Item} };
            // Popping rather than pushing returns to the calling page, which receives navParams
            // with the chosen value.
            await TeamNavigationService.Pop(navParams);
        }
    }
}
