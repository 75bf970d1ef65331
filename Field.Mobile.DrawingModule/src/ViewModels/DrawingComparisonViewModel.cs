/*
 * Drives a screen that overlays two drawing files as a PDF comparison and lets the user shift the
 * overlay. On a new navigation it loads the drawing's metadata and revision list, then resolves
 * the chosen revision and the highest-numbered earlier revision. It fetches each file's local path
 * through DisplayDrawing, then calls Compare, which writes a merged output and puts its path in
 * FilePath. Returning from the drawing selection page swaps the second file for the picked drawing
 * and compares again. CurrentDrawingRevision is shared state that DisplayDrawing, GetFilePath and
 * UpdateCompareRevision read or reassign, so their calling order matters.
 */
using Field.DTOs.Enums;
using Field.Mobile.DrawingModule.Models;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.ViewModels;
using Field.Models.Drawings;
using Prism.Events;
using Prism.Navigation;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Repositories;
using Field.Mobile.DrawingModule.Services.Interfaces;
using Field.Mobile.Common.Helpers.CustomAnnotations;
using Xamarin.Essentials;
using Xamarin.Forms;
using Prism.Common;
using Unity;
using Field.Mobile.Common.Interfaces;
using Field.Models;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Sync;
using Field.Mobile.DrawingModule.Helpers;
using Field.Mobile.Common.Services;
using System.Linq;

namespace Field.Mobile.DrawingModule.ViewModels
{
    /// <summary>
    /// Services marked [Dependency] are property-injected by Unity after construction, so they must
    /// not be used inside the constructor.
    /// </summary>
    public class DrawingComparisonViewModel : BaseNavigationAwareViewModel<IDrawingNavigationService>
    {
        #region Private Properties

        public string FileAnnotations { get; set; }
        public List<CustomAnnotation> CustomAnnotations { get; set; }
        public ConcurrentDictionary<string, List<string>> AnnotationNames { get; set; } = new ConcurrentDictionary<string, List<string>>();
        public ConcurrentDictionary<string, List<string>> NewLinkedAnnots { get; set; } = new ConcurrentDictionary<string, List<string>>();
        public DrawingItem CurrentDrawingItem { get; set; } = new DrawingItem();
        /// <summary>
        /// Starts as an empty instance and is replaced by metadata loading.
        /// </summary>
        private DrawingVersion CurrentDrawingVersion = new DrawingVersion();
        /// <summary>
        /// UpdateCompareRevision later repoints this at the earlier revision, so after setup it
        /// names the comparison revision, not the original.
        /// </summary>
        private DrawingRevision CurrentDrawingRevision = new DrawingRevision();
        public string AuthorAnnotation { get; set; }
        /// <summary>
        /// Local path of the original revision's file; null when its lookup failed, which stops
        /// Compare from running.
        /// </summary>
        public string RevisionOnePath { get; set; }
        /// <summary>
        /// Local path of the file compared against; set during setup or by a drawing picked on the
        /// selection page.
        /// </summary>
        public string RevisionTwoPath { get; set; }
        /// <summary>
        /// Path of the document being shown: either RevisionOnePath alone or the latest comparison
        /// output.
        /// </summary>
        public string FilePath { get; set; }
        /// <summary>
        /// Last successful comparison output, kept so ChangeVisibility can switch back to it after
        /// showing the original.
        /// </summary>
        private string _comparedFilePath;
        public PdfTronCommand PdfCommand { get; set; }

        #endregion

        #region Services

        [Dependency] public IDrawingDataService DrawingDataService { get; set; }
        [Dependency] public IDrawingRevisionRepository RevisionRepository { get; set; }
        [Dependency] public IConnectionService ConnectionService { get; set; }
        [Dependency] public IDrawingManagementCacheService DrawingManagementCacheService { get; set; }
        [Dependency] public IDrawingVersionRepository VersionRepository { get; set; }
        [Dependency] public IPdfCompareWrapperService PdfCompareWrapperService { get; set; }

        #endregion

        #region Bound Properties

        public DrawingRevisionListItem BackingStore_SelectedRevisionItem { get; set; }

        public DrawingRevisionListItem SelectedRevisionItem
        {
            get => _selectedRevisionItem;
            set
            {
                if (Equals(_selectedRevisionItem, value))
                    return;
                // Once BackingStore_SelectedRevisionItem is set, a null value from the view is
                // ignored, so clearing the selection cannot wipe the chosen revision.
                if (BackingStore_SelectedRevisionItem != null && value == null)
                    return;
                _selectedRevisionItem = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        ///     Bindable property to show activity indicator
        /// </summary>
        public bool IsLoading
        {
            get => _isLoading;
            set
            {
                if (_isLoading == value)
                {
                    return;
                }

                _isLoading = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        ///     Bindable property to show error and retry is user is on offline
        /// </summary>
        public bool HasError
        {
            get => _hasError;
            set
            {
                if (_hasError == value)
                {
                    return;
                }

                _hasError = value;
                RaisePropertyChanged();
            }
        }

        #endregion

        #region CTS Cancellation Token Source

        private CancellationTokenSource _cts;

        public CancellationTokenSource Cts
        {
            // Created lazily on first use and then reused, so every fetch started by this view
            // model shares one token.
            get { return _cts ?? (_cts = new CancellationTokenSource()); }
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// Identifier of the drawing this screen was opened for, read in Initialize; telemetry,
        /// metadata loading and the selection page push all use it.
        /// </summary>
        public ProjectItemIdentifier _currentItem { get; set; }

        private List<DrawingRevision> _revisionList;
        private INavigationParameters _navigationParams;
        private DrawingRevisionListItem _selectedRevisionItem;
        private bool _isLoading;
        private bool _hasError;

        #endregion
    
        #region Bound Properties

        /// <summary>
        ///     Observable Collection of Drawing Discipline
        /// </summary>
        public ObservableRangeCollection<DrawingRevisionListItem> RevisionsList { get; set; }

        /// <summary>
        ///     Bindable Commands
        /// </summary>
        public ICommand NudgeLeftCommand { get; set; }
        public ICommand NudgeRightCommand { get; set; }
        public ICommand NudgeUpCommand { get; set; }
        public ICommand NudgeDownCommand { get; set; }
        public ICommand ResetNudgeCommand { get; set; }
        public ICommand CompareWithCommand { get; set; }
        public ICommand RealignCommand { get; set; }
        public ICommand VisibilityCommand { get; set; }
        public string OriginalFileDisplayString { get; set; }
        public string CompareFileDisplayString { get; set; }
        public int OriginalRevisionNumber { get; set; }
        public bool IsRealigning { get; set; }
        public bool CompareVisible { get; set; } = true;
        public bool HasPreviousRevision { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        ///     Public constructor
        /// </summary>
        public DrawingComparisonViewModel(INavigationService navigationService, IDrawingNavigationService teamNavigationService,
            IEventAggregator eventAggregator, INavigationMenuViewModel navigationMenuViewModel, ILogger logger)
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
            RevisionsList = new ObservableRangeCollection<DrawingRevisionListItem>();
            _revisionList = new List<DrawingRevision>();
            // Each nudge reruns the whole comparison with a direction; Direction.None gives the
            // unshifted overlay.
            NudgeLeftCommand = new Command(async () => await Compare(Direction.Left));
            NudgeRightCommand = new Command(async () => await Compare(Direction.Right));
            NudgeUpCommand = new Command(async () => await Compare(Direction.Up));
            NudgeDownCommand = new Command(async () => await Compare(Direction.Down));
            ResetNudgeCommand = new Command(async () => await Compare(Direction.None));
            CompareWithCommand = new Command(async () => await CompareWith());
            RealignCommand = new Command(Realign);
            VisibilityCommand = new Command(ChangeVisibility);
        }

        #endregion

        #region Command Actions

        private void ChangeVisibility()
        {
            // While the comparison is shown, this switches to the plain original file; otherwise
            // it switches back to the last comparison output.
            if (CompareVisible)
                FilePath = RevisionOnePath;
            else
                FilePath = _comparedFilePath; 

            CompareVisible = !CompareVisible;
            // Realigning needs the overlay, so it is turned off whenever the comparison is hidden.
            if (!CompareVisible)
                IsRealigning = false;
        }

        private void Realign()
        {
            // Realign mode can only be toggled while the comparison is displayed.
            if (CompareVisible)
            {
                IsRealigning = !IsRealigning;
            }
        }

        private async Task CompareWith()
        {
            // The picked drawing comes back through the return-navigation branch of OnNavigatedTo.
            await TeamNavigationService.PushDrawingItemSelectionPage(_currentItem.ProjectIdentifier);
        }

        #endregion
        
        #region Lifecycle Implementation

        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            // Must run before OnNavigatedTo, because metadata loading and telemetry there read
            // _currentItem.
            _currentItem = parameters.GetProjectItemIdentifierFromParams(WorkItemEntityType.Drawing);
            SetEnterpriseModuleNames(_currentItem.EnterpriseId);

            _navigationParams = parameters;

            // Clears annotation state from any earlier drawing so the first DisplayDrawing call
            // initialises it afresh.
            AnnotationManager.Reset();
        }

        /// <summary>
        ///     This method will be called when navigated to the screen
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // A new navigation builds the whole screen; a return navigation only reacts to a
            // drawing picked on the selection page.
            if (IsNewNavigation(parameters))
            {
                if (parameters.ContainsKey(DrawingNavParams.DrawingRevisionNumber))
                {
                    // The revision to open as the original; when the parameter is absent this
                    // stays 0, the value matched against the revision list in SetVMProperties.
                    OriginalRevisionNumber = parameters.GetValue<int>(DrawingNavParams.DrawingRevisionNumber);
                }

                await SetVMProperties(parameters);
            }
            else
            {
                if (parameters.ContainsKey(DrawingNavParams.SelectedDrawing) && parameters.ContainsKey(DrawingNavParams.SelectedRevision))
                {
                    var otherDrawingItem = parameters.GetValue<DrawingItem>(DrawingNavParams.SelectedDrawing);
                    var otherRevision = parameters.GetValue<DrawingRevision>(DrawingNavParams.SelectedRevision);
                    CompareVisible = true;
                    HasPreviousRevision = true;

                    // The picked revision replaces only the second file; RevisionOnePath and the
                    // original display string stay as they were.
                    var pathResult = await DrawingManagementCacheService.GetFilePathResultAsync(otherDrawingItem, otherRevision, Cts.Token);

                    RevisionTwoPath = GetFilePath(pathResult);
                    CompareFileDisplayString = $"{otherDrawingItem.SheetNumber} - {otherDrawingItem.SheetName} Rev {otherRevision?.RevisionNumber ?? 0}";

                    // Compares from the unshifted position, since any earlier nudge applied to the
                    // previous pair.
                    await Compare(Direction.None);
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Builds the screen in a fixed order: metadata and revisions, the original file,
        /// UpdateCompareRevision, then the earlier file. Any exception is logged and swallowed,
        /// keeping whatever state was set before it.
        /// </summary>
        private async Task SetVMProperties(INavigationParameters parameters)
        {
            try
            {
                if (IsNewNavigation(parameters))
                {
                    PdfCommand = new PdfTronCommand();
                    await GetDrawingDataAsync(_currentItem, Cts.Token);

                    if (_revisionList != null && _revisionList.Any())
                    {
                        // If no revision matches, CurrentDrawingRevision becomes null and
                        // DisplayDrawing falls back to the drawing item's own file.
                        CurrentDrawingRevision = _revisionList.Where(x => x.RevisionNumber == OriginalRevisionNumber).FirstOrDefault();
                    }

                    OriginalFileDisplayString = $"{CurrentDrawingItem.SheetNumber} - {CurrentDrawingItem.SheetName} Rev {CurrentDrawingRevision?.RevisionNumber ?? 0}";
                    
                    // Reads CurrentDrawingRevision, so it must run before UpdateCompareRevision
                    // changes it.
                    RevisionOnePath = await DisplayDrawing();
                    UpdateCompareRevision();
                    // If UpdateCompareRevision found no earlier revision, CurrentDrawingRevision
                    // is unchanged, so this fetches the same file again and only the original is
                    // shown.
                    RevisionTwoPath = await DisplayDrawing();

                    if (HasPreviousRevision)
                        await Compare(Direction.None);
                    else
                        FilePath = RevisionOnePath;

                    // Both files are loaded (DisplayDrawing raised the indicator for each).
                    IsLoading = false;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex.Message);
            }
        }

        /// <summary>
        /// Each call writes to a fresh GUID-named output path, so a nudge never overwrites the file
        /// on screen. Nothing happens when either input path is null, and the returned string is
        /// always empty; the result reaches the view only through FilePath.
        /// </summary>
        public async Task<string> Compare(Direction direction)
        {
            if(RevisionOnePath != null && RevisionTwoPath != null)
            {
                TelemetryHelper.AddTelemetryEvent(_currentItem, "ItemDetail", "ComparingDrawings");

                string outFilePath = PdfCompareWrapperService.ConvertedPdfFilePath(Guid.NewGuid().ToString());

                // On a false result, HasError is raised and FilePath keeps its previous value.
                if (await PdfCompareWrapperService.CompareFiles(RevisionOnePath, RevisionTwoPath, outFilePath, direction))
                {
                    TelemetryHelper.AddTelemetryEvent(_currentItem, "ItemDetail", "ComparedDrawings");

                    // FilePath is bound to the viewer, so it and the saved output path are set on
                    // the main thread.
                    await Device.InvokeOnMainThreadAsync(() => {
                        FilePath = _comparedFilePath = outFilePath;
                    });
                }
                else
                {
                    HasError = true;
                }
            }

            return String.Empty;
        }

        /// <summary>
        /// Loads drawing, version and revision from the local store, then lets remote metadata
        /// override them and writes the remote data back to the local database. Both lookups always
        /// run, and a remote failure leaves the local values in place.
        /// </summary>
        private async Task GetDrawingDataAsync(ProjectItemIdentifier itemIdentifier, CancellationToken token = new CancellationToken())
        {
            var (localSuccess, localDrawingContainer) = await DrawingDataService.GetLocalDrawingMetaDataAsync(itemIdentifier.ItemId, token);
            if (localSuccess)
            {
                CurrentDrawingItem = localDrawingContainer.Drawing;
                CurrentDrawingVersion = localDrawingContainer.Version;
                CurrentDrawingRevision = localDrawingContainer.Revision;
            }
            var (remoteSuccess, remoteDrawingContainer) = await DrawingDataService.GetRemoteDrawingMetaDataAsync(itemIdentifier, 10u, token);
            if (remoteSuccess)
            {
                CurrentDrawingItem = remoteDrawingContainer.Drawing;
                CurrentDrawingVersion = remoteDrawingContainer.Version;
                CurrentDrawingRevision = remoteDrawingContainer.Revision;
                var dbUpdateResult = await DrawingDataService.UpdateLocalDatabaseAsync(remoteDrawingContainer, token);
                Logger?.Log($"[DB Update] - Remote drawing merge result: {(dbUpdateResult ? "success" : "failed")}");
            }

            // Custom annotations come from the local container whenever it is not null, even when
            // remote metadata replaced the current fields.
            var drawingContainer = localDrawingContainer ?? remoteDrawingContainer;

            // Annotations and revisions load only when a lookup succeeded and all three entities
            // have nonzero ids; otherwise RevisionsList stays empty and UpdateCompareRevision
            // disables comparison.
            if ((localSuccess || remoteSuccess) && CurrentDrawingItem != null && CurrentDrawingVersion != null && CurrentDrawingRevision != null && CurrentDrawingItem.Id != 0 && CurrentDrawingVersion.Id != 0 && CurrentDrawingRevision.Id != 0)
            {
                // Initialise AnnotationManager
                await InitialiseCustomAnnotations(drawingContainer.CustomAnnotations);

                await GetAssociatedMetaDataAsync(token);
            }
        }

        /// <summary>
        /// Chooses the revision to compare against. Comparison is disabled, and loading cleared,
        /// when fewer than two revisions are listed or the current number is missing or below 2.
        /// </summary>
        private void UpdateCompareRevision()
        {
            if (RevisionsList.IsNullOrEmpty() || RevisionsList.Count() < 2 || CurrentDrawingRevision?.RevisionNumber == null || CurrentDrawingRevision.RevisionNumber < 2)
            {
                CompareVisible = false;
                HasPreviousRevision = false;
                IsLoading = false;
                return;
            }

            HasPreviousRevision = true;
            // The previous revision is the item with the highest revision number below the current
            // one, whatever order the list came back in and whether or not the numbers have gaps.
            var currentNumber = CurrentDrawingRevision.RevisionNumber.Value;
            // For listed revisions 1, 2 and 4 with current revision 4, the filter keeps 1 and 2
            // and the descending order picks 2.
            _selectedRevisionItem = RevisionsList
                .Where(x => x?.Revision?.RevisionNumber != null && x.Revision.RevisionNumber < currentNumber)
                .OrderByDescending(x => x.Revision.RevisionNumber)
                .FirstOrDefault();
            // Reached when no listed revision is numbered below the current one.
            if (_selectedRevisionItem == null)
            {
                CompareVisible = false;
                HasPreviousRevision = false;
                IsLoading = false;
                return;
            }

            var current = new DrawingItem();
            current.Copy(CurrentDrawingItem);
            var currentRevision = new DrawingRevision();
            currentRevision.Copy(_selectedRevisionItem.Revision);
            var currentVersion = new DrawingVersion();
            currentVersion.Copy(CurrentDrawingVersion);

            // From here CurrentDrawingRevision names the comparison revision, which the next
            // DisplayDrawing call fetches.
            CurrentDrawingRevision = _selectedRevisionItem.Revision;

            // Uses the current drawing's sheet details, since the earlier revision belongs to the
            // same drawing.
            CompareFileDisplayString = $"{CurrentDrawingItem.SheetNumber} - {CurrentDrawingItem.SheetName} Rev {CurrentDrawingRevision?.RevisionNumber ?? 0}";
        }

        /// <summary>
        /// Starts a background version pull, then fills RevisionsList from local revisions,
        /// preferring the remote list when online.
        /// </summary>
        private async Task GetAssociatedMetaDataAsync(CancellationToken token = new CancellationToken())
        {
            if (token.IsCancellationRequested || CurrentDrawingItem == null)
            {
                return;
            }

            // #1 Check if version sync is in progress
            if (!SyncManager.IsSyncingItem<DrawingVersion>())
            {
                var versionFetchIdentifier = new ProjectItemIdentifier
                {
                    ItemClientId = CurrentDrawingItem.ClientId,
                    ProjectIdentifier = _currentItem.ProjectIdentifier,
                    ItemId = CurrentDrawingItem.Id,
                    ItemEntityType = WorkItemEntityType.DrawingVersion
                };
                SyncManager.StartBackgroundPull<DrawingVersion, ProjectItemIdentifier>(versionFetchIdentifier, true, false, false);
            }

            // #2 Get list of drawing Revision for current drawing
            Logger?.Log("[LOCAL] - Attempting revisions fetch");
            _revisionList = await RevisionRepository.GetDrawingRevisions(CurrentDrawingItem.Id, token);
            // When online, a non-null remote list replaces the local one entirely, even if it is
            // empty; a null result keeps the local list.
            if (ConnectionService.IsOnline())
            {
                Logger?.Log("[REMOTE] - Attempting revisions fetch");
                var remoteRevisions = (await DrawingDataService.GetRemoteDrawingRevisionsAsync(CurrentDrawingItem, token))?.ToList();
                if (remoteRevisions != null)
                {
                    _revisionList = remoteRevisions;
                }
            }

            // With no revisions, RevisionsList keeps its previous contents, which are empty on
            // first load.
            if (_revisionList.IsNullOrEmpty())
            {
                Logger?.Log("[ERROR] - [GetAssociatedMetaDataAsync] - No revisions available");
            }
            else
            {
                // ReplaceRange updates a bound collection, so it is marshalled to the main thread.
                // The call is awaited, so RevisionsList is filled before UpdateCompareRevision
                // reads it.
                await Device.InvokeOnMainThreadAsync(() =>
                {
                    RevisionsList.ReplaceRange(_revisionList?.Select(x => new DrawingRevisionListItem(x)));
                });
            }
        }

        /// <summary>
        /// Fetches the local path of the file for CurrentDrawingRevision and loads that revision's
        /// annotations. It raises IsLoading but leaves clearing it to the caller.
        /// </summary>
        private async Task<string> DisplayDrawing()
        {
            if (!IsLoading)
                IsLoading = true;

            FileCacheService.PathResult filePathResult;

            // ! If revision is null, load the file from drawing item (even if its deleted)
            if (CurrentDrawingRevision == null)
            {
                filePathResult = await DrawingManagementCacheService.GetFilePathResultAsync(CurrentDrawingItem, Cts.Token);
            }
            // ! If revision is not null, get file for the version
            else
            {
                filePathResult = await DrawingManagementCacheService.GetFilePathResultAsync(
                    CurrentDrawingItem, CurrentDrawingRevision, Cts.Token);

                // The version is looked up per revision, so GetFilePath later reads the
                // annotations of the version matching the fetched file.
                CurrentDrawingVersion = await VersionRepository.GetLatestDrawingVersionForRevision(CurrentDrawingItem.Id, CurrentDrawingRevision.Id, Cts.Token);

                // When no version is found, id 0 is passed.
                var annotations = await DrawingDataService.GetLocalVersionCustomAnnotationsAsync(_currentItem, CurrentDrawingVersion?.Id ?? 0, Cts.Token);

                // We dont want to init annotations when switching revisions within revision comparison
                if (!AnnotationManager.IsInitialised)
                {
                    AnnotationManager.ResetAndInitialise(annotations);
                }
                else
                {
                    // Merges instead of resetting: new ids are added, known ids are marked
                    // Updated, and entries without an id are skipped.
                    foreach (var annotation in annotations)
                    {
                        if (annotation == null || !annotation.AnnotationId.HasValue)
                            continue;

                        if (!AnnotationManager.HasActiveAnnotation(annotation.AnnotationId.ToString()))
                            AnnotationManager.Add(annotation, false);
                        else
                            AnnotationManager.UpdateWithState(annotation, AnnotationState.Updated);
                    }
                }
            }

            return GetFilePath(filePathResult);
        }

        /// <summary>
        /// Turns a cache lookup into a path, or null on error. The error flag is raised only while
        /// CurrentDrawingRevision is set, so a failed load from the drawing item alone is silent.
        /// </summary>
        private string GetFilePath(FileCacheService.PathResult filePathResult)
        {
            if (filePathResult.HasError)
            {
                if (CurrentDrawingRevision != null)
                {
                    HasError = true;
                }
                return null;
            }
            else
            {
                // FileAnnotations follows the current version at the time of the call, so it
                // reflects the most recently fetched file.
                FileAnnotations = CurrentDrawingVersion?.Annotations;
                return filePathResult.FilePath;
            }
        }

        /// <summary>
        /// Falls back to the current version's local annotations when none are passed, and does
        /// nothing if AnnotationManager is already initialised, so the first initialisation stays
        /// in effect.
        /// </summary>
        private async Task InitialiseCustomAnnotations(IEnumerable<CustomAnnotation> customAnnotations = null)
        {
            IEnumerable<CustomAnnotation> initialAnnotations = customAnnotations;
            if (customAnnotations == null && CurrentDrawingVersion != null)
            {
                initialAnnotations = await DrawingDataService.GetLocalVersionCustomAnnotationsAsync(_currentItem, CurrentDrawingVersion.Id, Cts.Token);
            }

            if (!AnnotationManager.IsInitialised)
            {
                AnnotationManager.ResetAndInitialise(initialAnnotations);
            }
        }

        #endregion
    }
}
