/*
 * Lists earlier daily-log entries for one organization, contact or piece of equipment, lets the
 * user pick exactly one, and returns the pick to the page that opened this one. Initialize reads
 * the navigation parameters, fills the two header texts from a lookup service, and adds only the
 * previous-days logs that match the chosen id to Items. OnItemSelected keeps at most one item
 * selected and refreshes CanCopy. CopySelected then pops navigation with the chosen log under
 * "SelectedLogToCopy", while GoBack pops with nothing. The services arrive by Unity property
 * injection rather than through the constructor.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Field.DTOs.Enums;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.DailyLogModule.Services.Interfaces;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.DailyLogModule.ViewModels
{
   public class CopyPreviousSelectionListViewModel : BaseNavigationAwareViewModel<IDailyLogNavigationService>
   {
      /// <summary>
      /// Its token is passed only to the two previous-days log queries; the organization, contact
      /// and equipment lookups use a default token instead.
      /// </summary>
      private CancellationTokenSource _cts = new CancellationTokenSource ();
      /// <summary>
      /// Taken from the navigation parameters in Initialize, this identifies the daily log whose
      /// previous days are queried.
      /// </summary>
      private ProjectItemIdentifier _dailyLogIdentifier;

      #region Services

      /// <summary>
      /// Unity sets this marked property after construction; like the other service setters, it
      /// raises a change only when the reference differs.
      /// </summary>
      [Dependency]
      public IDailyLogService DailyLogService
      {
         get => _dailyLogService;
         set
         {
            if (Equals (_dailyLogService, value))
               return;

            _dailyLogService = value;
            RaisePropertyChanged ();
         }
      }

      [Dependency]
      public IDailyLogWorkService DailyLogWorkService
      {
         get => _dailyLogWorkService;
         set
         {
            if (Equals (_dailyLogWorkService, value))
               return;

            _dailyLogWorkService = value;
            RaisePropertyChanged ();
         }
      }

      [Dependency]
      public IDailyLogEquipmentService DailyLogEquipmentService
      {
         get => _dailyLogEquipmentService;
         set
         {
            if (Equals (_dailyLogEquipmentService, value))
               return;

            _dailyLogEquipmentService = value;
            RaisePropertyChanged ();
         }
      }

      [Dependency]
      public IProjectService ProjectService
      {
         get => _projectService;
         set
         {
            if (Equals (_projectService, value))
               return;

            _projectService = value;
            RaisePropertyChanged ();
         }
      }

      [Dependency]
      public IEnterpriseService EnterpriseService
      {
         get => _enterpriseService;
         set
         {
            if (Equals (_enterpriseService, value))
               return;

            _enterpriseService = value;
            RaisePropertyChanged ();
         }
      }

      [Dependency]
      public IEquipmentService EquipmentService
      {
         get => _equipmentService;
         set
         {
            if (Equals (_equipmentService, value))
               return;

            _equipmentService = value;
            RaisePropertyChanged ();
         }
      }

      #endregion

      #region Properties

      public ObservableCollection<SelectableListItemViewModel> Items
      {
         get => _items;
         set
         {
            // ObservableCollection does not override Equals, so only assigning the very same
            // instance is skipped.
            if (Equals (Items, value))
               return;

            _items = value;

            // A new collection can change both the selection state and what the list binding sees,
            // so CanCopy and the command are refreshed along with Items.
            RaisePropertyChanged (nameof (CanCopy));
            RaisePropertyChanged (nameof (ItemSelectedCommand));
            RaisePropertyChanged (nameof (Items));
         }
      }

      /// <summary>
      /// False on an empty list. Changes to an item's IsSelected reach the view only through the
      /// RaisePropertyChanged call in OnItemSelected.
      /// </summary>
      public bool CanCopy => Items.Any (x => x.IsSelected);

      public string HeaderText
      {
         get => _headerText;
         set
         {
            // Treats two nulls as equal, so clearing an already null header raises nothing.
            if (string.Equals (_headerText, value))
               return;
            _headerText = value;
            RaisePropertyChanged ();
         }
      }

      public string SecondaryHeaderText
      {
         get => _secondaryHeaderText;
         set
         {
            if (string.Equals (_secondaryHeaderText, value))
               return;
            _secondaryHeaderText = value;
            RaisePropertyChanged ();
         }
      }

      #endregion

      #region Commands
      /// <summary>
      /// Built on first access and then reused; CopySelected does nothing while no item is
      /// selected.
      /// </summary>
      public ICommand CompleteCommand => _completeCommand ??
         ( _completeCommand = new Command (async () => await CopySelected ()) );

      public ICommand BackCommand =>
         _backCommand ?? ( _backCommand = new Command (async () => await GoBack ()) );

      /// <summary>
      /// Prism's generic command passes the tapped list item straight to OnItemSelected.
      /// </summary>
      public ICommand ItemSelectedCommand =>
         _itemSelectedCommand ?? ( _itemSelectedCommand =
            new DelegateCommand<SelectableListItemViewModel> (x => OnItemSelected (x)) );

      #endregion

      public CopyPreviousSelectionListViewModel (INavigationService navigationService,
         IDailyLogNavigationService teamNavigationService, IEventAggregator eventAggregator,
         INavigationMenuViewModel navigationMenuViewModel, ILogger logger) : base (navigationService,
         teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
      {
         Items = new ObservableCollection<SelectableListItemViewModel> ();
      }

      /// <summary>
      /// Tests the three keys in a fixed order and uses only the first one present. With none of
      /// them, the list stays empty and the headers stay null. Because the method is async void,
      /// navigation does not wait, and items show up as they are added.
      /// </summary>
      public override async void Initialize (INavigationParameters parameters)
      {
         base.Initialize (parameters);

         _dailyLogIdentifier = parameters.GetProjectItemIdentifierFromParams (WorkItemEntityType.DailyLog);

         // For example, if SelectedOrganizationId is 5, the header becomes that organization's
         // name and only work logs with OrganizationId 5 are listed.
         if (parameters.ContainsKey ("SelectedOrganizationId"))
         {
            var selectedOrgId = parameters.GetParameter<int> ("SelectedOrganizationId");
            var org = await EnterpriseService.GetOrganizationById (selectedOrgId, default (CancellationToken));
            // An organization that is not found leaves the header null, but matching logs are
            // still loaded.
            HeaderText = org?.OrganizationName;
            SecondaryHeaderText = null;
            var previousWorkLogs = await DailyLogWorkService.GetPreviousDaysWorkLogs (_dailyLogIdentifier, _cts.Token);
            foreach (var previousWork in previousWorkLogs.Where (x => x.OrganizationId == selectedOrgId))
               Items.Add (new SelectableListItemViewModel (previousWork, null, SVGResourcePaths.UserHardHat, null));
         }
         else if (parameters.ContainsKey ("SelectedContactGusId"))
         {
            // Contacts are matched by global user GUID against each log's GlobalUserId, and the
            // contact's organization becomes the secondary header.
            var selectedContactId = parameters.GetParameter<System.Guid> ("SelectedContactGusId");
            var contact = await ProjectService.GetUser (selectedContactId, default (CancellationToken));
            HeaderText = contact?.Name;
            SecondaryHeaderText = contact?.OrganizationName;
            var previousWorkLogs = await DailyLogWorkService.GetPreviousDaysWorkLogs (_dailyLogIdentifier, _cts.Token);
            foreach (var previousWork in previousWorkLogs.Where (x => x.GlobalUserId == selectedContactId))
               Items.Add (new SelectableListItemViewModel (previousWork, null, SVGResourcePaths.UserHardHat, null));
         }
         else if (parameters.ContainsKey ("SelectedEquipmentId"))
         {
            // Equipment ids are longs, and the logs come from the equipment service rather than
            // the work service, with a different icon.
            var selectedEquipmentId = parameters.GetParameter<long> ("SelectedEquipmentId");
            var equipment = await EquipmentService.GetEquipmentById (selectedEquipmentId, default (CancellationToken));
            HeaderText = equipment?.Description;
            SecondaryHeaderText = null;
            var previousEquipmentLogs =
               await DailyLogEquipmentService.GetPreviousDaysEquipmentLogs (_dailyLogIdentifier, _cts.Token);
            foreach (var previousEquipment in
               previousEquipmentLogs.Where (x => x.EquipmentId == selectedEquipmentId))
                  Items.Add (new SelectableListItemViewModel (previousEquipment, null, SVGResourcePaths.Buldozer, null));
         }
      }

      /// <summary>
      /// Enforces single selection: every item's flag is reset, so tapping B after A leaves only B
      /// selected, and tapping A again keeps A selected. A null argument changes nothing.
      /// </summary>
      private void OnItemSelected (SelectableListItemViewModel selected)
      {
         if (selected != null)
         {
            foreach (var item in Items)
               item.IsSelected = item == selected;

            RaisePropertyChanged (nameof (CanCopy));
         }
      }

      /// <summary>
      /// Only the first selected item's underlying log is sent back. OnItemSelected keeps at most
      /// one selected, so it is the user's last pick.
      /// </summary>
      private async Task CopySelected ()
      {
         if (CanCopy)
         {
            var parameters = new NavigationParameters ();
            parameters.Add ("SelectedLogToCopy", Items.FirstOrDefault (x => x.IsSelected)?.Item);
            await TeamNavigationService.Pop (parameters);
         }
      }
      /// <summary>
      /// Pops without parameters, so the earlier page receives no "SelectedLogToCopy" value.
      /// </summary>
      private async Task GoBack ()
      {
         await TeamNavigationService.Pop ();
      }

      private ObservableCollection<SelectableListItemViewModel> _items;
      private ICommand _completeCommand;
      private ICommand _backCommand;
      private ICommand _itemSelectedCommand;

      #region BackingFields
      private IDailyLogService _dailyLogService;
      private IDailyLogWorkService _dailyLogWorkService;
      private IDailyLogEquipmentService _dailyLogEquipmentService;
      private IProjectService _projectService;
      private IEnterpriseService _enterpriseService;
      private IEquipmentService _equipmentService;


      private string _headerText;
      private string _secondaryHeaderText;
      #endregion

   }
}
