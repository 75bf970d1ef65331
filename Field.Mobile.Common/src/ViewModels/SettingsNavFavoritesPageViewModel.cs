/*
 * Lets the user choose and order up to four favorite navigation entries and saves them as app
 * settings. BackingNavigationItems is the working list, with favorites first and every other entry
 * after them; NavigationItems is the bound collection that RefreshUI rebuilds from it after each
 * change. Initialize reads two feature flags, builds the lists, and takes a snapshot into
 * SavedNavigationItemsFavorites. CheckIfStateHasChanged compares against that snapshot to set
 * HasFavoritesListChangedSinceLastSave. ToggleFavoriteCommand edits the working list and
 * refreshes, while ApplyChangesCommand stores the favorites in order, publishes
 * QuickNavChangedEvent and takes a new snapshot.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Settings;
using Prism.Events;
using Prism.Navigation;
using Unity;
using Xamarin.Forms;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Strings;
using Field.Mobile.Common.Views;

namespace Field.Mobile.Common.ViewModels
{
    public class SettingsNavFavoritesPageViewModel : BaseNavigationAwareViewModel<ITeamNavigationService>
    {
        private readonly IFeatureService _featureService;
        private ObservableRangeCollection<NavigationItem> _navigationItems = new ObservableRangeCollection<NavigationItem>();
        /// <summary>
        /// The working list that the toggle logic edits in place, with favorites in the leading
        /// positions in display order.
        /// </summary>
        private List<NavigationItem> _backingNavigationItems = new List<NavigationItem>();
        /// <summary>
        /// Snapshot of the working list as last loaded or saved. It is built from separate copies,
        /// so later edits to the working list do not reach it.
        /// </summary>
        private List<NavigationItem> _savedNavigationItemsFavorites;
        private bool _isDragAndDropMessageVisible;
        private bool _hasFavoriteListChangedSinceLastSave;
        private bool _isPhotosEnabledBoolean;
        private bool _isFormsEnabledBoolean;
        private double _favoriteDropZoneHeight;
        private IEnterpriseService _enterpriseService;
        private ICommand _applyChangesCommand;
        private ICommand _toggleFavoriteCommand;
        public ObservableRangeCollection<NavigationItem> NavigationItems { get => _navigationItems; set { if (Equals(_navigationItems, value)) return; _navigationItems = value; RaisePropertyChanged(); RaisePropertyChanged(nameof(ToggleFavoriteCommand)); } }
        public List<NavigationItem> BackingNavigationItems { get => _backingNavigationItems; set { if (Equals(_backingNavigationItems, value)) return; _backingNavigationItems = value; RaisePropertyChanged(); RaisePropertyChanged(nameof(HasMaxFavorites)); RaisePropertyChanged(nameof(HasNoFavorites)); RaisePropertyChanged(nameof(ApplyChangesCommand)); RaisePropertyChanged(nameof(ToggleFavoriteCommand)); } }
        public List<NavigationItem> SavedNavigationItemsFavorites { get => _savedNavigationItemsFavorites; set { if (Equals(_savedNavigationItemsFavorites, value)) return; _savedNavigationItemsFavorites = value; RaisePropertyChanged(); RaisePropertyChanged(nameof(ToggleFavoriteCommand)); } }
        /// <summary>
        /// True at four or more favorites. Changing IsFavorite on items in place raises no
        /// notification for this property or for HasNoFavorites; only assigning a new list does.
        /// </summary>
        public bool HasMaxFavorites => BackingNavigationItems.Where(x => x.IsFavorite).Count() >= 4; 
        public bool HasNoFavorites => BackingNavigationItems.Where(x => x.IsFavorite).Count() == 0;
        public bool IsDragAndDropMessageVisible { get => _isDragAndDropMessageVisible; set { if (_isDragAndDropMessageVisible == value) return; _isDragAndDropMessageVisible = value; RaisePropertyChanged(); RaisePropertyChanged(nameof(ToggleFavoriteCommand)); } }
        public bool HasFavoritesListChangedSinceLastSave { get => _hasFavoriteListChangedSinceLastSave; set { if (_hasFavoriteListChangedSinceLastSave == value) return; _hasFavoriteListChangedSinceLastSave = value; RaisePropertyChanged(); } }
        public bool _isPhotosEnabled { get => _isPhotosEnabledBoolean; set { if (_isPhotosEnabledBoolean == value) return; _isPhotosEnabledBoolean = value; RaisePropertyChanged(); } }
        public bool _isFormsEnabled { get => _isFormsEnabledBoolean; set { if (_isFormsEnabledBoolean == value) return; _isFormsEnabledBoolean = value; RaisePropertyChanged(); } }
        public double FavoriteDropZoneHeight { get => _favoriteDropZoneHeight; set { if (_favoriteDropZoneHeight == value) return; _favoriteDropZoneHeight = value; RaisePropertyChanged(); } }
        /// <summary>
        /// Set by Unity property injection rather than by the constructor. IsFeatureEnabled calls
        /// it during Initialize, so it must be set by then.
        /// </summary>
        [Dependency]
        public IEnterpriseService EnterpriseService { get => _enterpriseService; set { if (Equals(_enterpriseService, value)) return; _enterpriseService = value; RaisePropertyChanged(); } }
        public ICommand ApplyChangesCommand => _applyChangesCommand ??= new Command(x => ApplyChanges());
        /// <summary>
        /// Created once, on first read. It toggles the tapped item, then rebuilds the bound list
        /// and the changed flag on the main thread.
        /// </summary>
        public ICommand ToggleFavoriteCommand => _toggleFavoriteCommand ??= new Command<NavigationItem>(x =>
        {
            ToggleFavorite(x);
            RefreshUI();
        });

        #region -- Public methods --
        public SettingsNavFavoritesPageViewModel(INavigationService navigationService, ITeamNavigationService teamNavigationService, IEventAggregator eventAggregator, INavigationMenuViewModel navigationMenuViewModel, IFeatureService featureService, ILogger logger)
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        { _featureService = featureService; }
        /// <summary>
        /// Order matters here. Both feature flags are awaited before CreateGroups because
        /// GenerateBaseList reads them, and the snapshot is taken last so it matches the freshly
        /// built list.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            // Sets the remaining attempts of the quick-nav new-feature prompt to zero and writes
            // the entry back. The dictionary is then assigned to its own property, so that
            // property's setter runs with the updated contents.
            if (AppSettingService.NewFeatureAlertAttempts.ContainsKey(NewFeature.QuickNav) && AppSettingService.NewFeatureAlertAttempts.TryGetValue(NewFeature.QuickNav, out var promptCount))
            {
                promptCount.AttemptsRemaining = 0;
                AppSettingService.NewFeatureAlertAttempts[NewFeature.QuickNav] = promptCount;
                AppSettingService.NewFeatureAlertAttempts = AppSettingService.NewFeatureAlertAttempts;
            }
            _isPhotosEnabled = await IsFeatureEnabled("PhotosEnabled");
            _isFormsEnabled = await IsFeatureEnabled("FormsEnabled");
            CreateGroups();
            CheckIfDragAndDropMessageIsVisible();
            SavedNavigationItemsFavorites = CloneList(BackingNavigationItems);
        }

        /// <summary>
        /// Rebuilds the working list from the saved favorites and puts those same item instances
        /// into the bound collection.
        /// </summary>
        public void CreateGroups()
        {
            var savedFavorites = AppSettingService.FavoriteNavigationItems;
            BackingNavigationItems = GenerateListOfFavorites(savedFavorites);
            NavigationItems.ReplaceRange(BackingNavigationItems);
        }

        /// <summary>
        /// Saved favorites come first, in saved order and marked as favorite. Every entry from
        /// GenerateBaseList that is not among them follows, unmarked. For example, saved [C, A]
        /// with base list [A, B, C, D] gives C*, A*, B, D.
        /// </summary>
        public List<NavigationItem> GenerateListOfFavorites(List<ProjectNavigationItem> savedProjectNavigationItems)
        {
            var navigationItems = new List<NavigationItem>();

            foreach (var projectItem in savedProjectNavigationItems)
            {
                navigationItems.Add(new NavigationItem(projectItem, true));
            }

            var restOfFavorites = GenerateBaseList().Where(x => !savedProjectNavigationItems.Contains(x)).ToList();

            foreach (var item in restOfFavorites)
            {
                navigationItems.Add(new NavigationItem(item, false));
            }

            return navigationItems;
        }

        /// <summary>
        /// Yields ProjectNavigationItem values in enum order, always leaving out NoAccess and
        /// PCOLog, and leaving out Photos and Forms unless their flag is on. The flags are read
        /// when the result is enumerated, not when this method is called.
        /// </summary>
        public IEnumerable<ProjectNavigationItem> GenerateBaseList()
        {
            return Enum.GetValues(typeof(ProjectNavigationItem))
                .Cast<ProjectNavigationItem>().Where(x =>
                {
                    var isNotNoAccess = x != ProjectNavigationItem.NoAccess;
                    var isNotPhotos = x != ProjectNavigationItem.Photos;
                    var isNotForms = x != ProjectNavigationItem.Forms;
                    var isNotPcoLog = x != ProjectNavigationItem.PCOLog;

                    if (_isFormsEnabled && _isPhotosEnabled)
                        return isNotNoAccess && isNotPcoLog;
                    if (_isFormsEnabled)
                        return isNotNoAccess && isNotPhotos && isNotPcoLog;
                    if (_isPhotosEnabled)
                        return isNotNoAccess && isNotForms && isNotPcoLog;
                    return isNotNoAccess && isNotPhotos && isNotForms && isNotPcoLog;
                });
        }

        /// <summary>
        /// Checks the flag for the first enterprise returned. It returns false when there are no
        /// enterprises, and also when any call throws, in which case the error is logged.
        /// </summary>
        private async Task<bool> IsFeatureEnabled(string featureKey)
        {
            var featureEnabled = false;
            try
            {
                var enterprises = await EnterpriseService.GetAllEnterprises();
                var form = enterprises.FirstOrDefault();
                if(form != null)
                {
                    featureEnabled = await _featureService.IsFeatureEnabled(form.Id, featureKey);
                }
            }
            catch
            {
                Logger.Log("Error returning " + featureKey + " Featureflag");
            }
            return featureEnabled;
        }

        /// <summary>
        /// Removes whatever sits at the old index and inserts the item found by Title at the new
        /// one, so the caller must pass the item's real current index. The new index applies to the
        /// list after removal and must not exceed its count at that point. Equal indices leave the
        /// list unchanged.
        /// </summary>
        public void SetNewIndexForNavigationItem(NavigationItem navItem, int oldIndex_nonZero, int newIndex_nonZero)
        {
            if (oldIndex_nonZero != newIndex_nonZero)
            {
                var findNavItem = BackingNavigationItems.First(x => x.Title == navItem.Title);
                BackingNavigationItems.RemoveAt(oldIndex_nonZero);
                BackingNavigationItems.Insert(newIndex_nonZero, findNavItem);
            }
        }

        public void RefreshUI()
        {
            // Runs on the main thread because it changes the bound collection. The bound list
            // receives fresh copies, so an item handed back by the view may not be a working-list
            // instance; the methods here therefore match items by Title.
            Device.BeginInvokeOnMainThread(() =>
            {
                CheckIfDragAndDropMessageIsVisible();
                NavigationItems.ReplaceRange(CloneList(BackingNavigationItems));
                CheckIfStateHasChanged();
            });
        }

        /// <summary>
        /// Sets the flag on the working-list item whose Title matches, and throws if none does.
        /// </summary>
        public void SetNavigationItemFavoriteProperty(bool isFavorite, NavigationItem droppedItem)
        {
            var modifiedNavItem = BackingNavigationItems.FirstOrDefault(x => x.Title == droppedItem.Title);

            if (modifiedNavItem != null)
            {
                modifiedNavItem.IsFavorite = isFavorite;
            }
            else
            {
                throw new Exception("SetNavigationItemFavoriteProperty - Mismatching navigation item");
            }
        }

        /// <summary>
        /// Runs after ToggleFavorite adds a favorite when four already exist. Example: with
        /// favorites A, B, C, D at 0–3, the new item E is inserted at 3, which pushes D to 4.
        /// Clearing index 4 then leaves A, B, C, E as the favorites.
        /// </summary>
        public void RemoveLastFavoriteFromFavoriteList()
        {
            BackingNavigationItems[4].IsFavorite = false;
        }

        /// <summary>
        /// Compares the working list to the snapshot position by position, by Title and favorite
        /// flag, so a reorder alone counts as a change. It expects the snapshot to be set and at
        /// least as long as the working list.
        /// </summary>
        public void CheckIfStateHasChanged()
        {
            var hasChanged = false;
            for (int i = 0; i < BackingNavigationItems.Count; i++)
            {
                if (BackingNavigationItems[i].Title != SavedNavigationItemsFavorites[i].Title)
                {
                    hasChanged = true;
                    break;
                }

                if (BackingNavigationItems[i].IsFavorite != SavedNavigationItemsFavorites[i].IsFavorite)
                {
                    hasChanged = true;
                    break;
                }
            }

            HasFavoritesListChangedSinceLastSave = hasChanged;
        }

        /// <summary>
        /// The favorite count is taken before anything changes. Unmarking moves the item to index
        /// 6. Marking places it right after the existing favorites: with favorites A, B and the
        /// tapped item at 4, the count is 2, so the item moves to index 2. With four favorites it
        /// goes to index 3, and the favorite pushed to index 4 is unmarked.
        /// </summary>
        public void ToggleFavorite(NavigationItem navigationItem)
        {
            var indexOfNavigationItemInNavigationList = BackingNavigationItems.FindIndex(x => x.Title == navigationItem.Title);
            var totalFavorites_nonZero = BackingNavigationItems.Count(x => x.IsFavorite);

            // Branches on the flag of the passed item, which reflects what the view showed, not on
            // the working-list item.
            if (navigationItem.IsFavorite)
            {
                SetNavigationItemFavoriteProperty(false, navigationItem);
                SetNewIndexForNavigationItem(navigationItem, indexOfNavigationItemInNavigationList, 6);
            }
            else if (HasMaxFavorites)
            {
                SetNavigationItemFavoriteProperty(true, navigationItem);
                SetNewIndexForNavigationItem(navigationItem, indexOfNavigationItemInNavigationList, totalFavorites_nonZero - 1);
                RemoveLastFavoriteFromFavoriteList();
            }
            else
            {
                SetNavigationItemFavoriteProperty(true, navigationItem);
                SetNewIndexForNavigationItem(navigationItem, indexOfNavigationItemInNavigationList, totalFavorites_nonZero);
            }
        }

        /// <summary>
        /// The drop-zone message shows only when no entry is a favorite. The zone is then 200 high,
        /// and 0 otherwise.
        /// </summary>
        public void CheckIfDragAndDropMessageIsVisible()
        {
            IsDragAndDropMessageVisible = BackingNavigationItems.Where(x => x.IsFavorite).Count() == 0;
            FavoriteDropZoneHeight = IsDragAndDropMessageVisible ? 200 : 0;
        }

        /// <summary>
        /// Saves the favorite entries in their current order and notifies listeners through
        /// QuickNavChangedEvent. It then retakes the snapshot, so the changed flag, cleared on the
        /// main thread, stays false until the next edit.
        /// </summary>
        private void ApplyChanges()
        {
            AppSettingService.FavoriteNavigationItems = BackingNavigationItems
                .Where(x => x.IsFavorite)
                .Select(x => x.ProjectNavigationItem)
                .ToList();

            EventAggregator.GetEvent<QuickNavChangedEvent>().Publish();
            SavedNavigationItemsFavorites = CloneList(BackingNavigationItems);
            Device.BeginInvokeOnMainThread(() => HasFavoritesListChangedSinceLastSave = false);

            // The telemetry payload maps each entry's Title to its favorite flag as text.
            // Dictionary.Add throws if two entries share a Title.
            var projectItems = new Dictionary<string, string>();
            foreach (var projectItem in BackingNavigationItems)
            {
                projectItems.Add(projectItem.Title, projectItem.IsFavorite.ToString());
            }

            AppSettingTelemetryHelper.AddTelemetryEvent("NavigationFavorites", false, projectItems);
        }

        /// <summary>
        /// Builds new instances from the enum value and the flag, so later IsFavorite changes on
        /// the source list do not show in the copy.
        /// </summary>
        public List<NavigationItem> CloneList(List<NavigationItem> navigationItems) =>
            navigationItems.ConvertAll(x => new NavigationItem(x.ProjectNavigationItem, x.IsFavorite));

        #endregion

    }
}
