/*
 * Backs the photo list filter screen. It loads the saved PhotoListFilter for a project through
 * FilterService and copies its timeline, due date, taken-by contacts, file types and tags into
 * bindable properties. Initialize builds the timeline options and then awaits SetFilters.
 * Selection sub-pages hand their choices back through OnNavigatedTo parameters, and each change
 * runs UpdateCanApply, which compares the selections with the _currentFilter snapshot and sets
 * CanApply and CanClear. ApplyFilters either clears the stored filter or saves a new one, then
 * pops with "FilterChanged". GoBack asks about unsaved changes whenever CanApply is set.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Field.DTOs.Enums;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.PhotoModule.Helpers;
using Field.Mobile.PhotoModule.Services.Interfaces;
using Field.Models;
using Field.Models.Enums;
using Field.Models.TagManagement;
using Field.Strings;
using Prism.Events;
using Prism.Navigation;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.PhotoModule.ViewModels
{
	/// <summary>
	/// Holds one project's filter state for the photo list, from the moment the page is initialized
	/// until the user applies or discards.
	/// </summary>
	public class PhotoFiltersViewModel : BaseNavigationAwareViewModel<IPhotoNavigationService>
	{
		private IProjectService _projectService;

		/// <summary>
		/// Set by Unity property injection after construction. It is used only in SetFilters, to
		/// turn stored taken-by ids back into Contact objects.
		/// </summary>
		[Dependency]
		public IProjectService ProjectService
		{
			get => _projectService;
			set
			{
				if (Equals(_projectService, value))
				{
					return;
				}

				_projectService = value;
				RaisePropertyChanged(nameof(ProjectService));
			}
		}

		private IListFilterService _filterService;

		/// <summary>
		/// Also property-injected. Every load, save and clear of the stored filter goes through it,
		/// keyed by project id and WorkItemEntityType.Photo.
		/// </summary>
		[Dependency]
		public IListFilterService FilterService
		{
			get => _filterService;
			set
			{
				if (Equals(_filterService, value))
				{
					return;
				}

				_filterService = value;
				RaisePropertyChanged(nameof(FilterService));
			}
		}

		/// <summary>
		/// Snapshot of the saved filter, or an empty PhotoListFilter when none is stored. It stays
		/// null until SetFilters assigns it, and UpdateCanApply does nothing while it is null.
		/// </summary>
		private PhotoListFilter _currentFilter;

		/// <summary>
		/// Both dates start at today's midnight, so the pickers have a value even when no due-date
		/// filter is stored.
		/// </summary>
		private DateTime _dateDueFrom = DateTime.Now.Date;

		private DateTime _dateDueTo = DateTime.Now.Date;

		private ProjectIdentifier _projectIdentifier;

		private ICommand _actionCommand;

		/// <summary>
		/// Created on first use. ApplyFilters saves or clears only when CanApply is true, but it
		/// pops the page in every case.
		/// </summary>
		public ICommand ActionCommand => _actionCommand ?? (_actionCommand =
			                              new Command(async () => await ApplyFilters()));

		private bool _canApply;

		/// <summary>
		/// Set by UpdateCanApply, OnTimelineSelected and ClearFilters, and reset to false at the
		/// end of SetFilters. GoBack reads the backing field to decide whether to prompt.
		/// </summary>
		public bool CanApply
		{
			get => _canApply;
			set
			{
				if (_canApply == value)
				{
					return;
				}

				_canApply = value;
				RaisePropertyChanged(nameof(CanApply));
			}
		}

		private bool _canClear;


		/// <summary>
		/// Follows CanApply inside UpdateCanApply. SetFilters also sets it true for each stored
		/// section that is non-empty.
		/// </summary>
		public bool CanClear
		{
			get => _canClear;
			set
			{
				if (_canClear == value)
				{
					return;
				}

				_canClear = value;
				RaisePropertyChanged(nameof(CanClear));
			}
		}


		private ICommand _clearAllCommand;

		public ICommand ClearAllCommand => _clearAllCommand ?? (_clearAllCommand =
			new Command(()=> ClearFilters()));

		private DateFilterType _selectedDateFilterType = DateFilterType.None;

		/// <summary>
		/// None means no due-date filter. The setter does not call UpdateCanApply itself, so
		/// callers such as OnNavigatedTo and OnRemoveDateDueByFilter call it afterwards.
		/// </summary>
		public DateFilterType SelectedDateFilterType
		{
			get => _selectedDateFilterType;
			set
			{
				if (_selectedDateFilterType == value)
				{
					return;
				}

				_selectedDateFilterType = value;
				RaisePropertyChanged(nameof(ClearAllCommand));
				RaisePropertyChanged(nameof(RemoveDateDueByFilterCommand));
				RaisePropertyChanged(nameof(ClearTakenBySelectionsCommand));
				RaisePropertyChanged(nameof(ClearTypeSelectionsCommand));
				RaisePropertyChanged(nameof(ClearTagSelectionsCommand));
				RaisePropertyChanged(nameof(SelectedDateFilterType));
			}
		}

		/// <summary>
		/// Each real change runs UpdateCanApply. That also happens while SetFilters is loading,
		/// because _currentFilter is already assigned by then.
		/// </summary>
		public DateTime DateDueFrom
		{
			get => _dateDueFrom;
			set
			{
				if (_dateDueFrom.Equals(value))
				{
					return;
				}

				_dateDueFrom = value;
				RaisePropertyChanged(nameof(ClearAllCommand));
				RaisePropertyChanged(nameof(RemoveDateDueByFilterCommand));
				RaisePropertyChanged(nameof(ClearTakenBySelectionsCommand));
				RaisePropertyChanged(nameof(ClearTypeSelectionsCommand));
				RaisePropertyChanged(nameof(ClearTagSelectionsCommand));
				RaisePropertyChanged(nameof(DateDueFrom));
				UpdateCanApply();
			}
		}

		public DateTime DateDueTo
		{
			get => _dateDueTo;
			set
			{
				if (_dateDueTo.Equals(value))
				{
					return;
				}

				_dateDueTo = value;
				RaisePropertyChanged(nameof(ClearAllCommand));
				RaisePropertyChanged(nameof(RemoveDateDueByFilterCommand));
				RaisePropertyChanged(nameof(ClearTakenBySelectionsCommand));
				RaisePropertyChanged(nameof(ClearTypeSelectionsCommand));
				RaisePropertyChanged(nameof(ClearTagSelectionsCommand));
				RaisePropertyChanged(nameof(DateDueTo));
				UpdateCanApply();
			}
		}


		private ObservableCollection<SelectableListItemViewModel> _timelineTypes = new ObservableCollection<SelectableListItemViewModel>();

		/// <summary>
		/// Filled by SetTimelineValues with Day, Week, Month and Year. The selection is tracked
		/// twice: by each item's IsSelected flag and by the SelectedTimeline string.
		/// </summary>
		public ObservableCollection<SelectableListItemViewModel> TimelineTypes
		{
			get => _timelineTypes;
			set
			{
				if (Equals(TimelineTypes, value))
				{
					return;
				}

				_timelineTypes = value;
				RaisePropertyChanged(nameof(ClearAllCommand));
				RaisePropertyChanged(nameof(SelectTimelineCommand));
				RaisePropertyChanged(nameof(TimelineTypes));
			}
		}

		/// <summary>
		/// Starts as the enum name "Week". It is compared ordinally with item ToString and Display
		/// values.
		/// </summary>
		private string _selectedTimeline = TimelineFilterType.Week.ToString();

		public string SelectedTimeline
		{
			get => _selectedTimeline;
			set
			{
				if (string.Equals(_selectedTimeline, value, StringComparison.Ordinal))
				{
					return;
				}

				_selectedTimeline = value;
				RaisePropertyChanged(nameof(SelectTimelineCommand));
				RaisePropertyChanged(nameof(SelectedTimeline));
			}
		}

		private ICommand _selectTimelineCommand;

		/// <summary>
		/// Receives the tapped timeline item and passes it to OnTimelineSelected.
		/// </summary>
		public ICommand SelectTimelineCommand =>
			_selectTimelineCommand ?? (_selectTimelineCommand =
				new Command<SelectableListItemViewModel>(x=> OnTimelineSelected(x)));

		private ICommand _selectDateTypeCommand;
		public ICommand SelectDateTypeCommand => _selectDateTypeCommand ?? (_selectDateTypeCommand =
			new Command(async () => await GoToDateTypeSelection()));

		private ICommand _removeDateDueByFilterCommand;
		public ICommand RemoveDateDueByFilterCommand =>
			_removeDateDueByFilterCommand ?? (_removeDateDueByFilterCommand =
				new Command(OnRemoveDateDueByFilter));


		/// <summary>
		/// Callers replace this list rather than edit it. List&lt;T&gt; does not override Equals,
		/// so the setter's check is reference equality and any new list raises the notifications.
		/// </summary>
		private List<Contact> _selectedTakenBy = new List<Contact>();

		public List<Contact> SelectedTakenBy
		{
			get => _selectedTakenBy;
			set
			{
				if (Equals(SelectedTakenBy, value))
				{
					return;
				}

				_selectedTakenBy = value;
				RaisePropertyChanged(nameof(ClearAllCommand));
				RaisePropertyChanged(nameof(RemoveDateDueByFilterCommand));
				RaisePropertyChanged(nameof(SelectedTakenByDisplays));
				RaisePropertyChanged(nameof(ClearTakenBySelectionsCommand));
				RaisePropertyChanged(nameof(ClearTypeSelectionsCommand));
				RaisePropertyChanged(nameof(ClearTagSelectionsCommand));
				RaisePropertyChanged(nameof(SelectedTakenBy));
			}
		}

		/// <summary>
		/// Contact names for display. The result is null if SelectedTakenBy is null.
		/// </summary>
		public List<string> SelectedTakenByDisplays => SelectedTakenBy?.Select(x => x.Name).ToList();

		private ICommand _openTakenBySelectionCommand;
		public ICommand OpenTakenBySelectionCommand => _openTakenBySelectionCommand ?? (_openTakenBySelectionCommand =
			                                               new Command(async () => await GoToTakenBySelection()));

		private ICommand _clearTakenBySelectionsCommand;
		public ICommand ClearTakenBySelectionsCommand => _clearTakenBySelectionsCommand ?? (_clearTakenBySelectionsCommand =
			                                                 new Command(ClearTakenBySelections));


		private List<PhotoFileType> _selectedFileTypes = new List<PhotoFileType>();

		public List<PhotoFileType> SelectedFileTypes
		{
			get => _selectedFileTypes;
			set
			{
				if (Equals(SelectedFileTypes, value))
				{
					return;
				}

				_selectedFileTypes = value;
				RaisePropertyChanged(nameof(ClearAllCommand));
				RaisePropertyChanged(nameof(RemoveDateDueByFilterCommand));
				RaisePropertyChanged(nameof(ClearTakenBySelectionsCommand));
				RaisePropertyChanged(nameof(SelectedFileTypeDisplays));
				RaisePropertyChanged(nameof(ClearTypeSelectionsCommand));
				RaisePropertyChanged(nameof(ClearTagSelectionsCommand));
				RaisePropertyChanged(nameof(SelectedFileTypes));
			}
		}

		/// <summary>
		/// File types are shown by their enum names.
		/// </summary>
		public List<string> SelectedFileTypeDisplays => SelectedFileTypes?.Select(x => x.ToString()).ToList();

		private ICommand _openTypeSelectionCommand;
		public ICommand OpenTypeSelectionCommand => _openTypeSelectionCommand ?? (_openTypeSelectionCommand =
			                                            new Command(async () => await GoToFileTypeSelection()));

		private ICommand _clearTypeSelectionsCommand;
		public ICommand ClearTypeSelectionsCommand => _clearTypeSelectionsCommand ?? (_clearTypeSelectionsCommand =
			                                              new Command(ClearFileTypeSelections));
		


		private List<Tag> _selectedTags = new List<Tag>();

		public List<Tag> SelectedTags
		{
			get => _selectedTags;
			set
			{
				if (Equals(SelectedTags, value))
				{
					return;
				}

				_selectedTags = value;
				RaisePropertyChanged(nameof(ClearAllCommand));
				RaisePropertyChanged(nameof(RemoveDateDueByFilterCommand));
				RaisePropertyChanged(nameof(ClearTakenBySelectionsCommand));
				RaisePropertyChanged(nameof(ClearTypeSelectionsCommand));
				RaisePropertyChanged(nameof(SelectedTagsDisplays));
				RaisePropertyChanged(nameof(ClearTagSelectionsCommand));
				RaisePropertyChanged(nameof(SelectedTags));
			}
		}

		public List<string> SelectedTagsDisplays => SelectedTags?.Select(x => x.Name).ToList();

		private ICommand _openTagSelectionCommand;
		public ICommand OpenTagSelectionCommand => _openTagSelectionCommand ?? (_openTagSelectionCommand =
			                                           new Command(async () => await GoToTagsSelection()));
		
		private ICommand _clearTagSelectionsCommand;
		public ICommand ClearTagSelectionsCommand => _clearTagSelectionsCommand ?? (_clearTagSelectionsCommand =
			                                             new Command(ClearTagSelections));

	
		/// <summary>
		/// Only forwards to the base class. ProjectService and FilterService arrive later through
		/// property injection.
		/// </summary>
		public PhotoFiltersViewModel(INavigationService navigationService,
			IPhotoNavigationService teamNavigationService,
			IEventAggregator eventAggregator,
			INavigationMenuViewModel navigationMenuViewModel,
			ILogger logger) : base(navigationService, 
			teamNavigationService,
			eventAggregator,
			navigationMenuViewModel,
			logger)
		{
		}

		/// <summary>
		/// Because this is async void, the caller does not wait for SetFilters. Until it finishes,
		/// _currentFilter is null and UpdateCanApply returns early.
		/// </summary>
		public override async void Initialize(INavigationParameters parameters)
		{
			base.Initialize(parameters);

			// Starts false. SetFilters turns it on for each stored section it restores.
			CanClear = false;

			// Every service call and telemetry event in this class uses this identifier.
			_projectIdentifier = parameters.GetProjectIdentifierFromParams();

			// The timeline items must exist before SetFilters, which marks the item that matches
			// the stored timeline.
			SetTimelineValues();

			await SetFilters();
		}

		/// <summary>
		/// Runs when a selection page returns here. A first navigation is skipped because
		/// Initialize already loaded everything.
		/// </summary>
		public override void OnNavigatedTo(INavigationParameters parameters)
		{
			base.OnNavigatedTo(parameters);

			if (IsNewNavigation(parameters))
			{
				return;
			}

			// The date type comes back from the page opened by GoToDateTypeSelection. The setter
			// does not recompute, so UpdateCanApply is called here.
			if (parameters.TryGetParameter("SelectedDateType", out DateFilterType selectedDateFilterType))
			{
				SelectedDateFilterType = selectedDateFilterType;
				UpdateCanApply();
				
				TelemetryHelper.AddTelemetryEvent(_projectIdentifier, "ItemList", "SelectedDateTypeFilter");
			}

			if (parameters.TryGetParameter("SelectedTakenBy", out List<object> selectedTakenBy))
			{
				// The selection modal returns untyped objects. Each one is cast to Contact and
				// nulls are dropped before the list is stored.
				SelectedTakenBy = new List<Contact>(selectedTakenBy.Select(x => (Contact) x).Where(x => x != null));
				UpdateCanApply();
				TelemetryHelper.AddTelemetryEvent(_projectIdentifier, "ItemList", "SelectedTakenByFilter");
			}
			
			if (parameters.TryGetParameter("SelectedPhotoFileTypes", out List<object> selectedFileTypes))
			{
				// The boxed enum values are unboxed with a direct cast into a new list.
				SelectedFileTypes = new List<PhotoFileType>(selectedFileTypes.Select(x => (PhotoFileType) x));
				UpdateCanApply();
				TelemetryHelper.AddTelemetryEvent(_projectIdentifier, "ItemList", "SelectedPhotoFileTypesFilter");
			}
			
			if (parameters.TryGetParameter("SelectedTags", out List<Tag> selectedTags))
			{
				// The tags are copied into a new list, so the setter sees a new reference and
				// raises its notifications.
				SelectedTags = new List<Tag>(selectedTags.Select(x => x));
				UpdateCanApply();
				TelemetryHelper.AddTelemetryEvent(_projectIdentifier, "ItemList", "SelectedTagsFilter");
			}	
		}
		
		/// <summary>
		/// Set the timeline type values
		/// </summary>
		private void SetTimelineValues()
		{
			// Each item is given its enum name as text. The Find after the list relies on one
			// item's Display equalling "Week", which becomes the default selection.
			TimelineTypes = new ObservableCollection<SelectableListItemViewModel>
			{
				new SelectableListItemViewModel(TimelineFilterType.Day,TimelineFilterType.Day.ToString()),
				new SelectableListItemViewModel(TimelineFilterType.Week,TimelineFilterType.Week.ToString()),
				new SelectableListItemViewModel(TimelineFilterType.Month,TimelineFilterType.Month.ToString()),
				new SelectableListItemViewModel(TimelineFilterType.Year,TimelineFilterType.Year.ToString()),
			};

			//Default
			TimelineTypes.ToList().Find(x => x.Display == TimelineFilterType.Week.ToString()).IsSelected = true;
		}

		/// <summary>
		/// Set the filters based on applied filters.
		/// </summary>
		private async Task SetFilters()
		{
			// A null result from the service is replaced by an empty PhotoListFilter, so each
			// section check below sees no stored values.
			_currentFilter = await FilterService.GetFilterForList<PhotoListFilter>(_projectIdentifier.ProjectId,
				                 WorkItemEntityType.Photo) ?? new PhotoListFilter();

			// Only a non-empty stored timeline overrides the Week default.
			if (_currentFilter.Timeline != null && _currentFilter.Timeline.Length > 0)
			{
				SelectedTimeline = _currentFilter.Timeline;

				// The lambda has a side effect and the trailing ToList forces it to run, clearing
				// every IsSelected before the stored option is marked.
				TimelineTypes.ToList().Select(c => { c.IsSelected = false; return c; }).ToList();
				TimelineTypes.ToList().Find(x => x.Display == SelectedTimeline).IsSelected = true;
			}

			//Due date filters
			if (_currentFilter.DueDate != null && _currentFilter.DueDate.FilterType != DateFilterType.None)
			{
				// The type is set before the dates, so the UpdateCanApply calls triggered by the
				// date setters already see the restored type.
				SelectedDateFilterType = _currentFilter.DueDate.FilterType;
					
				DateDueFrom = _currentFilter.DueDate.FromDate.DateTime;

				// A ToDate is stored only for Range filters. Otherwise DateDueTo keeps its default
				// of today.
				if (_currentFilter.DueDate.ToDate != null)
				{
					DateDueTo = _currentFilter.DueDate.ToDate.Value.DateTime;
				}

				CanClear = true;
			}

			//Taken by filters
			if (_currentFilter.TakenBy != null && _currentFilter.TakenBy.Any())
			{
				// The filter stores contact ClientIds as strings. Full contacts are fetched and
				// matched by ClientId.ToString(). Ids missing from the fetched list are dropped,
				// and a null fetch gives an empty selection.
				var takenBy = await ProjectService.GetProjectTakenBy(_projectIdentifier.ProjectId,
					ContactSortOption.FirstName, false);
				
				SelectedTakenBy = takenBy?.Where(x => _currentFilter.TakenBy.Contains(x.ClientId.ToString())).ToList() ?? new List<Contact>();
				CanClear = true;
			}
			
			//File type filters
			if (_currentFilter.FileTypes != null && _currentFilter.FileTypes.Any())
			{
				// Assigns the same list object that _currentFilter holds, not a copy.
				SelectedFileTypes = _currentFilter.FileTypes;
				CanClear = true;
			}
			
			//Tag filters
			if (_currentFilter.Tags != null && _currentFilter.Tags.Any())
			{
				SelectedTags = _currentFilter.Tags;
				CanClear = true;
			}

			// The setters above may have run UpdateCanApply and set CanApply to true. This resets
			// it so that loading alone never counts as a change.
			CanApply = false;
		}

		/// <summary>
		/// Determine if filters can be applied
		/// </summary>
		private void UpdateCanApply()
		{
			var canApply = false;

			// When it returns early, CanApply and CanClear keep their current values.
			if (_currentFilter == null)
			{
				return;
			}

			//Updated the timeline?
			var currentTimeline = _currentFilter.Timeline ?? string.Empty;
			// A non-empty stored timeline is enough to set canApply here. SelectedTimeline is not
			// compared in this step.
			if (currentTimeline.Any())
			{
				canApply = true;
			}

			//Updated the due dates?
			var currentFilterType = _currentFilter.DueDate?.FilterType ?? DateFilterType.None;
			var currentDateFrom = _currentFilter.DueDate?.FromDate.Date;
			var currentDateTo = _currentFilter.DueDate?.ToDate?.Date;
			// A change is found when the type differs, or a type is set and the From day differs,
			// or the type is Range and the To day differs. Comparing .Date ignores time of day.
			// Example: a stored Range ending on day 5 with DateDueTo moved to day 6 matches only
			// the third test.
			if (currentFilterType != SelectedDateFilterType ||
				(currentFilterType != DateFilterType.None && currentDateFrom != DateDueFrom.Date) ||
				(currentFilterType == DateFilterType.Range && currentDateTo != DateDueTo.Date))
			{
				canApply = true;
			}

			//Updated taken by matches filter?
			var originalTakenBy = _currentFilter.TakenBy ?? new List<string>();
			// Compared as sets of id strings: same count, and every selected ClientId present.
			// Example: stored {"7","9"} with contacts 7 and 9 selected is no change. Selecting
			// only 7 gives a count of 1 against 2, which is a change.
			if (originalTakenBy.Count != SelectedTakenBy.Count ||
				!SelectedTakenBy.All(x => originalTakenBy.Contains(x.ClientId.ToString())))
			{
				canApply = true;
			}
			
			//Updated photo file types matches filter?
			var originalFileTypes = _currentFilter.FileTypes ?? new List<PhotoFileType>();
			// Same count-and-containment test, using enum value equality.
			if (originalFileTypes.Count != SelectedFileTypes.Count ||
			    !SelectedFileTypes.All(x => originalFileTypes.Contains(x)))
			{
				canApply = true;
			}				
			
			//Updated tags matches filter?
			var originaTags = _currentFilter.Tags ?? new List<Tag>();
			// Same test again. Contains relies on Tag's own equality.
			if (originaTags.Count != SelectedTags.Count ||
			    !SelectedTags.All(x => originaTags.Contains(x)))
			{
				canApply = true;
			}			

			// CanClear follows CanApply here, so reverting every section to its stored state turns
			// both off.
			CanApply = canApply;
			CanClear = canApply;
		}

		/// <summary>
		/// Reset the filters to default values.
		/// </summary>
		private void ClearFilters()
		{
			// Each clear helper except the timeline one runs UpdateCanApply. The two assignments
			// at the end then override whatever those calls computed.
			ClearTimelineSelection();

			OnRemoveDateDueByFilter();

			ClearTakenBySelections();
			
			ClearFileTypeSelections();
			
			ClearTagSelections();

			CanClear = false;
			CanApply = true;
		}

		/// <summary>
		/// Apply the filters.
		/// Pop back and update filters.
		/// </summary>
		private async Task ApplyFilters()
		{
			// With CanApply false nothing is saved, but the pop below still runs.
			if (CanApply)
			{
				// When everything is at its default (no date type, Week, no contacts, file types
				// or tags), the stored filter is removed instead of saving one.
				if (SelectedDateFilterType == DateFilterType.None && SelectedTimeline == TimelineFilterType.Week.ToString() && 
					!SelectedTakenBy.Any() && !SelectedFileTypes.Any() && !SelectedTags.Any())						
				{
					//Clear the filter and use the default
					await FilterService.ClearFilterForList(_projectIdentifier.ProjectId, WorkItemEntityType.Photo);
					TelemetryHelper.AddTelemetryEvent(_projectIdentifier, "ItemList", "ClearedFilters");
				}
				else
				{
					var filter = new PhotoListFilter();

					if(SelectedDateFilterType != DateFilterType.None)
					{
						// ToDate is kept only for Range. Other date types store just FromDate.
						filter.DueDate = new DateFilter
						{
							FilterType = SelectedDateFilterType,
							FromDate = DateDueFrom,
							ToDate = SelectedDateFilterType == DateFilterType.Range ? DateDueTo : (DateTime?)null
						};
					}

					// The ?? only replaces null. An empty SelectedTimeline is saved as an empty
					// string.
					filter.Timeline = SelectedTimeline ?? TimelineFilterType.Week.ToString();
					// Contacts are saved as ClientId strings, the same form SetFilters matches
					// against when it loads.
					filter.TakenBy = SelectedTakenBy?.Select(x => x.ClientId.ToString()).ToList() ?? new List<string>();
					filter.FileTypes = SelectedFileTypes?.Select(x => x).ToList() ?? new List<PhotoFileType>();
					filter.Tags = SelectedTags?.Select(x => x).ToList() ?? new List<Tag>();
					
					//Save the Photo filter
					await FilterService.SaveFilterForList(_projectIdentifier.ProjectId, WorkItemEntityType.Photo, filter);
					TelemetryHelper.AddTelemetryEvent(_projectIdentifier, "ItemList", "AppliedFilters");
				}
			}
	
			// FilterChanged is always true, even when nothing was saved.
			await TeamNavigationService.Pop(new NavigationParameters
			{
				{"FilterChanged", true}
			});
		}

		/// <summary>
		/// Remove the timeline filter.
		/// </summary>
		private void ClearTimelineSelection()
		{
			// The IsSelected flags go back to Week, while SelectedTimeline becomes an empty
			// string. No UpdateCanApply call is made here.
			TimelineTypes.ToList().Select(c => { c.IsSelected = false; return c; }).ToList();
			TimelineTypes.ToList().Find(x => x.Display == TimelineFilterType.Week.ToString()).IsSelected = true;

			SelectedTimeline = string.Empty;
		}

		/// <summary>
		/// Select the correct timeline option
		/// </summary>
		private void OnTimelineSelected(SelectableListItemViewModel selected)
		{
			// Tapping the option that is already selected does nothing. Example: with "Week"
			// selected, tapping Day clears every flag, marks Day, stores "Day" and sets both flags
			// true directly without UpdateCanApply.
			if (selected != null && selected.Item.ToString() != SelectedTimeline.ToString())
			{
				TimelineTypes.ToList().Select(c => { c.IsSelected = false; return c; }).ToList();
				selected.IsSelected = true;
				SelectedTimeline = selected.Item.ToString();
				CanApply = CanClear = true;
			}
		}

		/// <summary>
		/// Reset the date to created on.
		/// </summary>
		private void OnRemoveDateDueByFilter()
		{
			// Set to None first, so the date setters' UpdateCanApply calls see no date filter.
			// DateTime.Now carries a time of day, but UpdateCanApply compares only .Date.
			SelectedDateFilterType = DateFilterType.None;
			DateDueFrom = DateTime.Now;
			DateDueTo = DateTime.Now;

			// Still needed when both date setters returned early because their values did not
			// change.
			UpdateCanApply();
		}

		/// <summary>
		/// Select from the available list of date filters.
		/// </summary>
		private async Task GoToDateTypeSelection()
		{
			// The current type is passed along, and OnNavigatedTo reads the choice back from
			// "SelectedDateType".
			await TeamNavigationService.PushDateTypeSelection(FieldLocalization.UploadedOn, SelectedDateFilterType );
		}

		/// <summary>
		/// Select who is a part of the taken by filter.
		/// </summary>
		private async Task GoToTakenBySelection()
		{
			// Opens a multi-select modal seeded with the current contacts. OnNavigatedTo reads the
			// result from "SelectedTakenBy".
			await TeamNavigationService.PushSelectionListModal(_projectIdentifier, SelectionListType.TakenBy,
				SelectedTakenBy, isMultiSelect: true);
		}

		/// <summary>
		/// Clear the taken by filter.
		/// </summary>
		private void ClearTakenBySelections()
		{
			// A new empty list passes the setter's reference check, so the bindings refresh before
			// the state is recomputed.
			SelectedTakenBy = new List<Contact>();
			UpdateCanApply();
		}
		
		/// <summary>
		/// Select from the available list of photo file types.
		/// </summary>
		private async Task GoToFileTypeSelection()
		{
			// The current types seed the modal. OnNavigatedTo reads the result from
			// "SelectedPhotoFileTypes".
			await TeamNavigationService.PushSelectionListModal(_projectIdentifier, SelectionListType.PhotoFileType,
				SelectedFileTypes, isMultiSelect: true);
		}
		

		/// <summary>
		/// Clear the photo file type filter.
		/// </summary>
		private void ClearFileTypeSelections()
		{
			// A new empty list passes the setter's reference check before the state is recomputed.
			SelectedFileTypes = new List<PhotoFileType>();
			UpdateCanApply();
		}
		
		/// <summary>
		/// Select from the available list of tags.
		/// </summary>
		private async Task GoToTagsSelection()
		{
			// The tags page gets its own ObservableCollection built from SelectedTags.
			// OnNavigatedTo reads the result from "SelectedTags".
			var selTags = SelectedTags.Cast<Tag>().ToObservableCollection();
			await TeamNavigationService.NavigateToTagsList(_projectIdentifier, selTags, false);
		}
		
		/// <summary>
		/// Clear the tag filter.
		/// </summary>
		private void ClearTagSelections()
		{
			// A new empty list passes the setter's reference check before the state is recomputed.
			SelectedTags = new List<Tag>();
			UpdateCanApply();
		}

		/// <summary>
		/// On go back, check if we can apply.
		/// If we can prompt to apply.
		/// </summary>
		protected override async void GoBack()
		{
			// Reads the backing field, which always holds the same value as CanApply.
			if (_canApply)
			{
				TelemetryHelper.AddTelemetryEvent(_projectIdentifier, "ItemList", "ApplyingFilters");
								
				// Three outcomes. Apply runs ApplyFilters, which pops the page itself. Discard
				// leaves through base.GoBack without saving. Cancel, or any other result, keeps
				// the page open.
				var result = await PageDialogService.DisplayActionSheetAsync(FieldLocalization.Unsaved_Changes,
					FieldLocalization.Cancel,
					null,
					FieldLocalization.Apply,
					FieldLocalization.Discard);

				if (result == FieldLocalization.Apply)
				{
					await ApplyFilters();
				}
				else if (result == FieldLocalization.Discard)
				{
					base.GoBack();
				}
			}
			else
			{
				base.GoBack();
			}
		}
	}
}
