/*
 * Lets a user pick tags for a project, or pick tags for a photo list filter when CanTag is off. On
 * navigation it takes the caller's selected tags, then either starts a background tag pull or
 * loads local tags, and it reloads from local storage whenever a sync event arrives.
 * _unfilteredTags is the shared list that loading, search, selection and tag creation all read.
 * GroupedTags is rebuilt from that list, or from a search subset. SyncTags relies on
 * ProjectIdentifier, which Initialize sets; if it is still empty, nothing loads. The DEBUG define
 * keeps Debug.WriteLine calls compiled in whatever the build configuration.
 */
#define DEBUG
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Common.Events;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.PhotoModule.Services.Interfaces;
using Prism.Events;
using Field.Models;
using Field.Models.TagManagement;
using Field.Strings;
using Unity;
using Prism.Navigation;
using System.Threading.Tasks;
using Field.DTOs.Enums;
using Prism.Common;

namespace Field.Mobile.PhotoModule.ViewModels
{
	public class PhotoTagListViewModel : BaseNavigationAwareViewModel<IPhotoNavigationService>, IPageLifeCycleAware
	{
		/// <summary>
		/// One token is shared by every service call, and TagSyncEventComplete checks it before
		/// scheduling a reload.
		/// </summary>
		readonly CancellationTokenSource Cts = new CancellationTokenSource();
		IProjectService projectService;
		ITagManagementService tagService;
		IConnectionService connectionService;
		IListFilterService filterService;
		ProjectIdentifier projectIdentifier;
		ICommand tagSelectedCommand;
		ICommand saveTagsCommand;
		IAsyncCommand closeCommand;
		ICommand searchCommand;
		IAsyncCommand createTagCommand;
		ObservableCollection<Tag> initialSelectedTags;
		ObservableCollection<Tag> selectedTags;
		Tag selectedTag;
		/// <summary>
		/// Holds tags that were in the initial selection and have since been deselected;
		/// re-selecting one takes it out again.
		/// </summary>
		List<Tag> tagsToRemove = new List<Tag>();
		List<ObservableGroupCollection<string, Tag>> groupedTags;
		string projectName;
		bool hasResults = true;
		string _searchText;
		bool requireSave;
		string errorText;
		bool isErrorVisible;
		string noTagItemsText = PhotoLocalization.NoTagsAvailable;
		bool canTag = true;
		/// <summary>
		/// _filteredTags holds only the latest search matches, while _unfilteredTags holds every
		/// local tag plus any selected tags not found locally.
		/// </summary>
		ObservableCollection<Tag> _filteredTags = new ObservableCollection<Tag>();
		ObservableCollection<Tag> _unfilteredTags = new ObservableCollection<Tag>();

		#region Injected Services
		[Dependency]
		public IProjectService ProjectService
		{
			get => projectService;
			set => SetProperty(ref projectService, value);
		}

		[Dependency]
		public ITagManagementService TagService
		{
			get => tagService;
			set => SetProperty(ref tagService, value);
		}

		[Dependency]
		public IConnectionService ConnectionService
		{
			get => connectionService;
			set => SetProperty(ref connectionService, value);
		}

		[Dependency]
		public IListFilterService FilterService
		{
			get => filterService;
			set => SetProperty(ref filterService, value);
		}
		#endregion

		#region Properties
		ProjectIdentifier ProjectIdentifier
		{
			get => projectIdentifier;
			set => SetProperty(ref projectIdentifier, value);
		}

		public ICommand TagSelectedCommand
		{
			get => tagSelectedCommand;
			set => SetProperty(ref tagSelectedCommand, value);
		}

		public ICommand SaveTagsCommand
		{
			get => saveTagsCommand;
			set => SetProperty(ref saveTagsCommand, value);
		}

		public IAsyncCommand CloseCommand
		{
			get => closeCommand;
			set => SetProperty(ref closeCommand, value);
		}

		public ICommand SearchCommand
		{
			get => searchCommand;
			private set => SetProperty(ref searchCommand, value);
		}

		public IAsyncCommand CreateTagCommand
		{
			get => createTagCommand;
			set => SetProperty(ref createTagCommand, value);
		}

		public ObservableCollection<Tag> InitialSelectedTags
		{
			get => initialSelectedTags;
			set => SetProperty(ref initialSelectedTags, value);
		}

		public ObservableCollection<Tag> SelectedTags
		{
			get => selectedTags;
			set => SetProperty(ref selectedTags, value);
		}

		public Tag SelectedTag
		{
			get => selectedTag;
			set => SetProperty(ref selectedTag, value);
		}

		public List<Tag> TagsToRemove
		{
			get => tagsToRemove;
			set => SetProperty(ref tagsToRemove, value);
		}

		public List<ObservableGroupCollection<string, Tag>> GroupedTags
		{
			get => groupedTags;
			set => SetProperty(ref groupedTags, value);
		}

		public bool HasResults
		{
			get => hasResults;
			set => SetProperty(ref hasResults, value);
		}

		public string ProjectName
        {
            get => projectName; 
			set => SetProperty(ref projectName, value);
        }

		public string SearchText
		{
			get => _searchText;
			set => SetProperty(ref _searchText, value);
		}

		public bool RequireSave
		{
			get => requireSave;
			set => SetProperty(ref requireSave, value);
		}

		public string ErrorText
		{
			get => errorText;
			set => SetProperty(ref errorText, value);
		}

		public bool IsErrorVisible
		{
			get => isErrorVisible;
			set => SetProperty(ref isErrorVisible, value);
		}

		public string NoTagItemsText
		{
			get => noTagItemsText;
			set => SetProperty(ref noTagItemsText, value);
        }

		/// <summary>
		/// The three captions below are computed from CanTag with no backing fields, so the setter
		/// raises change notifications for each of them itself.
		/// </summary>
		public bool CanTag
		{
			get => canTag; 
			set
			{
				if (canTag == value) return;
				canTag = value;
				RaisePropertyChanged(nameof(RightButtonCaption));
				RaisePropertyChanged(nameof(TagSubtitle));
				RaisePropertyChanged(nameof(TagList_Title));
				RaisePropertyChanged(nameof(CanTag));
			}
		}
		public string RightButtonCaption => CanTag ? FieldLocalization.Save_AllCaps : FieldLocalization.Done_AllCaps;

		public string TagSubtitle => CanTag ? PhotoLocalization.CreateTag : PhotoLocalization.SearchTag;

		public string TagList_Title => CanTag ? PhotoLocalization.EditTags : PhotoLocalization.Tags;
        #endregion

        public PhotoTagListViewModel(INavigationService navigationService,
									 IPhotoNavigationService photoNavigationService,
									 IEventAggregator eventAggregator,
									 INavigationMenuViewModel navigationMenuViewModel,
									 ILogger logger) 
			: base(navigationService, photoNavigationService, eventAggregator, navigationMenuViewModel, logger)
		{
			TagSelectedCommand = new Command(SelectTag);
			SaveTagsCommand = new Command(SaveTags);
			CloseCommand = new AsyncCommand(NavigateBack);
			SearchCommand = new Command(PerformSearch);
			CreateTagCommand = new AsyncCommand(CreateTag);
		}

        public override async void Initialize(INavigationParameters parameters)
		{
			base.Initialize(parameters);
			ProjectIdentifier = parameters.GetProjectIdentifierFromParams();
			// The await resumes on the captured context, so ProjectName is set on the UI thread.
			ProjectName = await ProjectService.GetProjectName(ProjectIdentifier.ProjectId, Cts.Token);
		}

		public override async void OnNavigatedTo(INavigationParameters parameters)
		{
			base.OnNavigatedTo(parameters);
			// SelectedTags keeps the caller's collection by reference. InitialSelectedTags is a
			// separate copy, used as the baseline for RequireSave, TagsToRemove and Close.
			if(parameters.TryGetValue("SelectedTags", out ObservableCollection<Tag> selectedTags))
			{
				SelectedTags = selectedTags;
				InitialSelectedTags = new ObservableCollection<Tag>(selectedTags);
			}

			if (parameters.TryGetValue("CanTag", out bool canTag))
			{
				CanTag = canTag;
			}

			// If a pull is started here, the list fills only later, when a sync event triggers
			// LoadLocalTags.
			await SyncTags(true, true);
		}

		protected override void AddEventSubscriptions(IEventSubscriber subscriber)
		{
			base.AddEventSubscriptions(subscriber);
			// Any successful sync event triggers a local reload, whatever key it carries.
			subscriber.Subscribe<SyncSuccessfulEvent<SyncKey>, SyncKey>(TagSyncEventComplete);
			// A pull refused (demo mode, offline, sync delay not met) shows the local tags.
			subscriber.Subscribe<NotSyncingEvent>(() => TagSyncEventComplete(SyncKey.Tags));
		}

		async Task SyncTags(bool userRequested = false, bool shouldPush = false)
		{
			if(ProjectIdentifier.Equals(ProjectIdentifier.Empty))
			{ 
				Logger.Log("[PhotoTagListViewModel.PULL] - Failed - ProjectIdentifier empty.");
				return;
			}
			
			// A pull starts only when no tag sync is running and the device is online. Otherwise
			// the local tags load directly, so the list is never left waiting.
			if (!SyncManager.IsSyncingItem<Tag>() && ConnectionService.IsOnline())
			{
				SyncManager.StartBackgroundPull<Tag>(userRequested, ProjectIdentifier, shouldPush);
			}
			else
			{
				await LoadLocalTags();
			}
		}

		void TagSyncEventComplete(SyncKey syncKey)
		{
			// Once Cts is cancelled, later sync events are ignored instead of touching the list.
			if (Cts.IsCancellationRequested)
			{
				Debug.WriteLine("Task cancelled while completing sync event.");
				return;
			}
			// Sync completion may arrive on any thread; the reload runs on the UI thread and its
			// result is not awaited.
			Device.BeginInvokeOnMainThread(async () => await LoadLocalTags());
		}

		async Task LoadLocalTags()
		{
			List<Tag> tags = await TagService.GetTagsByProjectIdAsync(ProjectIdentifier.ProjectId, Cts.Token);
			// When the service returns no tags, the previous _unfilteredTags stays as it was and
			// is not cleared.
			if(!tags.IsNullOrEmpty())
			{
				_unfilteredTags = new ObservableCollection<Tag>(tags);
			}

			// Each selected tag is matched by ClientId. A local match gets IsSelected set, and a
			// tag with no match is appended so it still appears. Example: selected {A, X} and
			// local {A, B} give A, B, X, with A marked.
			foreach (Tag tag in SelectedTags ?? Enumerable.Empty<Tag>())
			{
				if (tag != null)
				{
					Tag selectedTag = _unfilteredTags.FirstOrDefault(x => x.ClientId == tag.ClientId);
					if (selectedTag != null)
					{
						selectedTag.IsSelected = true;
					}
					else
					{
						_unfilteredTags.Add(tag);
					}
				}
			}

			// The list is sorted by name and then grouped by its uppercased first character, so
			// "apple" and "Avocado" share group "A".
			_unfilteredTags = new ObservableCollection<Tag>(_unfilteredTags.OrderBy(i => i.Name));

			//Reset Observable grouping with local results
			GroupedTags = _unfilteredTags.OrderBy(p => p.Name).GroupBy(p => p.Name[0].ToString().ToUpper())
				.Select(p => new ObservableGroupCollection<string, Tag>(p)).ToList();
			HasResults = _unfilteredTags.Any();
		}

		public void PerformSearch()
		{
			// HasResults first reflects whether any tags exist at all; a search below may then
			// override it with its match count.
			if (_unfilteredTags.IsNullOrEmpty())
			{
				HasResults = false;
			}
			else
			{
				HasResults = true;
			}

			// A blank search restores the full grouping and hides any length error.
			if (string.IsNullOrWhiteSpace(_searchText))
			{
				GroupedTags = _unfilteredTags.OrderBy(p => p.Name).GroupBy(p => p.Name[0].ToString().ToUpper())
					.Select(p => new ObservableGroupCollection<string, Tag>(p)).ToList();
				IsErrorVisible = false;
				return;
			}

			if (!_unfilteredTags.IsNullOrEmpty())
			{
				// When ValidateInput returns false (text too long), GroupedTags keeps its previous
				// contents.
				if (ValidateInput())
				{
					string validatedSearchText = CleanSearchString(SearchText);

					// The match is a case-insensitive substring test on the cleaned text. Example:
					// "ca" matches both "Cable" and "bracket".
					IEnumerable<Tag> filteredList = _unfilteredTags.Where(x => x.Name.ToLower().Contains(validatedSearchText.ToLower()));
					_filteredTags = new ObservableCollection<Tag>(filteredList);

					if(_filteredTags.Any())
					{
						HasResults = true;
					}
					else
					{
						HasResults = false;
					}

					GroupedTags = _filteredTags.OrderBy(p => p.Name).GroupBy(p => p.Name[0].ToString().ToUpper())
						.Select(p => new ObservableGroupCollection<string, Tag>(p))
						.ToList();
				}
			}
		}

		/// <summary>
		/// Toggles the tapped tag by finding its ClientId inside GroupedTags, so only tags in the
		/// current grouping change their IsSelected state.
		/// </summary>
		void SelectTag()
		{
			if (SelectedTag == null)
				return;

			if (SelectedTags != null)
			{
				bool tagAlreadyIsSelected = SelectedTags.Any(item => item.ClientId == SelectedTag.ClientId);

				if (tagAlreadyIsSelected)
				{
					foreach (ObservableGroupCollection<string, Tag> tagGroup in GroupedTags)
					{
						foreach (Tag item in tagGroup)
						{ 
							if (item.ClientId == SelectedTag.ClientId)
							{
								item.IsSelected = false;
								var tagToRemove = SelectedTags.FirstOrDefault(tag => tag.ClientId == item.ClientId);
								SelectedTags.Remove(tagToRemove);
								// Only tags from the initial selection are queued for removal. A
								// tag added and then removed during this visit simply leaves
								// SelectedTags.
								if (InitialSelectedTags.Contains(tagToRemove))
								{
									TagsToRemove.Add(tagToRemove);
								}
							}
						}
					}					
				}
				else
				{
					foreach (ObservableGroupCollection<string, Tag> tagGroup in GroupedTags)
					{
						foreach (Tag item in tagGroup)
						{ 
							if (item.ClientId == SelectedTag.ClientId)
							{
								item.IsSelected = true;
								SelectedTags.Add(item);
								// Re-selecting a tag that was queued for removal cancels that
								// removal.
								if (TagsToRemove.Contains(item))
								{
									TagsToRemove.Remove(item);
								}
							}
						}
					}
				}
			}
			else
			{
				// With no collection passed in, this path creates one holding just this tag, and
				// leaves IsSelected and TagsToRemove unchanged.
				SelectedTags = new ObservableCollection<Tag> { SelectedTag };
			}
			UpdateRequireSave();
			// SetProperty ignores a value equal to the current one, so clearing this lets a later
			// tap on the same item raise the change again.
			SelectedTag = null;
		}

		/// <summary>
		/// When the search text matches an existing name case-insensitively, that tag is toggled as
		/// if tapped. Otherwise the service creates a tag, it is added to the list and selected,
		/// and the list is regrouped. Example: typing "valve" with an existing "Valve" selects
		/// "Valve" and creates nothing.
		/// </summary>
		async Task CreateTag()
		{
			if(CanTag)
			{
				if (!string.IsNullOrWhiteSpace(SearchText))
				{
					if (ValidateInput())
					{
						string validatedSearchText = CleanSearchString(SearchText);

						bool tagExists = !_unfilteredTags.IsNullOrEmpty() && _unfilteredTags.Any(item => item?.Name?.ToUpper() == validatedSearchText?.ToUpper());

						if (tagExists)
						{
							Tag tag = _unfilteredTags.FirstOrDefault(item => item.Name.ToUpper() == validatedSearchText.ToUpper());
							SelectedTag = tag;
							SelectTag();
						}
						else
						{
							Tag newTag = await TagService.CreateTagAsync(ProjectIdentifier, validatedSearchText, Cts.Token);

							if (newTag != null)
							{
								newTag.IsSelected = true;
								_unfilteredTags.Add(newTag);

								GroupedTags = _unfilteredTags.OrderBy(p => p.Name).GroupBy(p => p.Name[0].ToString().ToUpper())
									.Select(p => new ObservableGroupCollection<string, Tag>(p)).ToList();

								SelectedTags.Add(newTag);
								// SelectedTags is replaced with a new name-sorted collection, so
								// the caller's original collection stops receiving later changes.
								SelectedTags = new ObservableCollection<Tag>(SelectedTags.OrderBy(i => i.Name));
							}
							// The search text is cleared even when the service returns no tag.
							SearchText = string.Empty;
							HasResults = !_unfilteredTags.IsNullOrEmpty();
						}
					}
				}
				UpdateRequireSave();
			}
			else
			{
				// With tagging off, this path never creates a tag; it only sets SelectedTag to an
				// existing match and does not toggle it.
				SelectTagEvent();
			}
		}

		void SelectTagEvent()
		{
			if (!string.IsNullOrWhiteSpace(SearchText))
			{
				if (ValidateInput())
				{
					string validatedSearchText = CleanSearchString(SearchText);

					bool tagExists = !_unfilteredTags.IsNullOrEmpty() && _unfilteredTags.Any(item => item?.Name?.ToUpper() == validatedSearchText?.ToUpper());

					if (tagExists)
					{
						Tag tag = _unfilteredTags.FirstOrDefault(item => item.Name.ToUpper() == validatedSearchText.ToUpper());
						SelectedTag = tag;
					}
				}
			}
		}

		/// <summary>
		/// Uses the same cleaned, case-insensitive name comparison as CreateTag and SelectTagEvent.
		/// </summary>
		bool TagExists(string tag)
		{
			if (!string.IsNullOrWhiteSpace(tag))
			{
				string cleanTag = CleanSearchString(tag);
				bool tagExists = !_unfilteredTags.IsNullOrEmpty() && _unfilteredTags.Any(item => item?.Name?.ToUpper() == cleanTag?.ToUpper());
				return tagExists;
			}
			else
				return false;
		}

		/// <summary>
		/// Compares counts and membership. Example: initial {A, B} against selected {B, A} gives
		/// false, and against {A} gives true. The check assumes SelectedTags is not null.
		/// </summary>
		void UpdateRequireSave()
		{
			ObservableCollection<Tag> initialTags = InitialSelectedTags ?? new ObservableCollection<Tag>();
			RequireSave = initialTags.Count != SelectedTags.Count || !initialTags.All(SelectedTags.Contains);
		}

		/// <summary>
		/// Cleaning here is just the FirstCharToUpper extension applied to the text.
		/// </summary>
		string CleanSearchString(string searchText)
		{
			return searchText.FirstCharToUpper();
		}

		/// <summary>
		/// At exactly 50 characters the error text is shown, but the input still counts as valid.
		/// Above 50 the input is invalid, except on iOS at 51, where the last character is trimmed
		/// back to 50 and accepted. Example: 52 characters on Android return false.
		/// </summary>
		bool ValidateInput()
		{
			if(!string.IsNullOrEmpty(SearchText))
			{
				if (SearchText.Length == 50)
				{
					IsErrorVisible = true;
					ErrorText = PhotoLocalization.SearchErrorText;
					return true;
				}

				if (SearchText.Length > 50)
				{
					IsErrorVisible = true;
					ErrorText = PhotoLocalization.SearchErrorText;
					if (SearchText.Length == 51 && Device.RuntimePlatform == Device.iOS)
					{
						string cleanText = SearchText.Remove(SearchText.Length - 1, 1);
						SearchText = cleanText;
						return true;
					}
					else
					{
						return false;
					}
				}
			}

			IsErrorVisible = false;
			return true;
		}

		/// <summary>
		/// With tagging on, it syncs with push, then returns the current selection and the removal
		/// list to the tags page. With tagging off, it saves a photo filter built from the
		/// selection and returns to the filters page.
		/// </summary>
		async void SaveTags()
		{
			if(CanTag)
			{
				await SyncTags(true, true);
				await TeamNavigationService.ReturnToTagsPage(ProjectIdentifier, SelectedTags, TagsToRemove);
			}
			else
			{
				// The filter and the navigation call each get their own list copy of SelectedTags.
				PhotoListFilter filter = new PhotoListFilter { Tags = SelectedTags.ToList() };
				await FilterService.SaveFilterForList(ProjectIdentifier.ProjectId, WorkItemEntityType.Photo, filter);
				await TeamNavigationService.ReturnToFilters(ProjectIdentifier, SelectedTags.ToList());
			}
			
		}

		/// <summary>
		/// Close returns the initial snapshot with no removals, so selection changes made on this
		/// page are not passed back.
		/// </summary>
		async Task NavigateBack()
		{
			await TeamNavigationService.ReturnToTagsPage(ProjectIdentifier, InitialSelectedTags, null);
		}

		/// <summary>
		/// The page lifecycle hooks required by IPageLifeCycleAware do nothing here.
		/// </summary>
		public void OnAppearing(){}

		public void OnDisappearing(){}
	}
}
