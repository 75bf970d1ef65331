/*
 * Builds the list of record types that can be related and then sends the user either to pick
 * existing records of the chosen type or to create a new one. Initialize reads the project
 * identifier, the create flag, an optional type filter, the single-select flag and the
 * already-related records from the navigation parameters. It asks the related-record service for
 * relatable types and the hosted module service for each type's module item, which decides whether
 * that row can offer creation. Both commands read Identifier, _allowCreate and
 * AlreadyRelatedEntities, so they depend on Initialize having run first.
 */
using Field.DTOs.Enums;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Prism.Events;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.Common.ViewModels
{
	/// <summary>
	/// ViewModel for <see cref="Views.RelatedRecordTypeSelectionPage"/>
	/// </summary>
	public class RelatedRecordTypeSelectionViewModel : BaseNavigationAwareViewModel<ITeamNavigationService>
	{
		#region Properties

		/// <summary>
		/// Created non-null so Initialize can add rows straight away; rows appear in the order the
		/// service returns them, after filtering.
		/// </summary>
		ObservableRangeCollection<RelatableEntityTypeViewModel> _RelatableEntities = new ObservableRangeCollection<RelatableEntityTypeViewModel>();

		/// <summary>
		/// Filled by Unity property injection after construction, so it is still null inside the
		/// constructor; Initialize depends on it being set.
		/// </summary>
		[Dependency]
		public IRelatedRecordService RelatedRecordService
		{
			get => _RelatedRecordService;
			set
			{
				if (Equals(_RelatedRecordService, value)) return;
				_RelatedRecordService = value;
				RaisePropertyChanged(nameof(RelatedRecordService));
			}
		}
		private IRelatedRecordService _RelatedRecordService;

		[Dependency]
		public IHostedModuleService HostedModuleService
		{
			get => _HostedModuleService;
			set
			{
				if (Equals(_HostedModuleService, value)) return;
				_HostedModuleService = value;
				RaisePropertyChanged(nameof(HostedModuleService));
			}
		}
		private IHostedModuleService _HostedModuleService;

		/// <summary>
		/// Records already related to the source, taken from navigation; GoToRecordSelection
		/// filters them by TypeId for the chosen type, and null counts as none.
		/// </summary>
		public List<RelatedRecordOtherEntity> AlreadyRelatedEntities
		{
			get => _AlreadyRelatedEntities;
			set
			{
				if (Equals(AlreadyRelatedEntities, value)) return;
				_AlreadyRelatedEntities = value;
				RaisePropertyChanged(nameof(AlreadyRelatedEntities));
			}
		}
		private List<RelatedRecordOtherEntity> _AlreadyRelatedEntities;

		/// <summary>
		/// True only when the "AllowRelatedRecordCreate" parameter is present and true; it gates
		/// each row's create option and GoToRecordCreation, and is forwarded to the selection page.
		/// </summary>
		bool _allowCreate;

		public ProjectIdentifier Identifier
		{
			get => _Identifier;
			set
			{
				if (EqualityComparer<ProjectIdentifier>.Default.Equals(_Identifier, value)) return;
				_Identifier = value;
				RaisePropertyChanged(nameof(Identifier));
			}
		}
		private ProjectIdentifier _Identifier;

		public ObservableRangeCollection<RelatableEntityTypeViewModel> RelatableEntities
		{
			get => _RelatableEntities;
			set
			{
				if (Equals(RelatableEntities, value)) return;
				_RelatableEntities = value;
				RaisePropertyChanged(nameof(RelatableEntities));
			}
		}

		public ICommand ItemSelectedCommand
		{
			get => _ItemSelectedCommand;
			set
			{
				if (Equals(_ItemSelectedCommand, value)) return;
				_ItemSelectedCommand = value;
				RaisePropertyChanged(nameof(ItemSelectedCommand));
			}
		}
		private ICommand _ItemSelectedCommand;

		public ICommand CreateRelatedEntityCommand
		{
			get => _CreateRelatedEntityCommand;
			set
			{
				if (Equals(_CreateRelatedEntityCommand, value)) return;
				_CreateRelatedEntityCommand = value;
				RaisePropertyChanged(nameof(CreateRelatedEntityCommand));
			}
		}
		private ICommand _CreateRelatedEntityCommand;

		public ICommand CloseCommand
		{
			get => _CloseCommand;
			set
			{
				if (Equals(_CloseCommand, value)) return;
				_CloseCommand = value;
				RaisePropertyChanged(nameof(CloseCommand));
			}
		}
		private ICommand _CloseCommand;

		public bool IsSingleSelect
		{
			get => _IsSingleSelect;
			set
			{
				if (_IsSingleSelect == value) return;
				_IsSingleSelect = value;
				RaisePropertyChanged(nameof(IsSingleSelect));
			}
		}
		/// <summary>
		/// Stays false when the caller sends no "IsSingleSelect" parameter; it is only forwarded to
		/// the selection page.
		/// </summary>
		private bool _IsSingleSelect = false;

		#endregion

		public RelatedRecordTypeSelectionViewModel(INavigationService navigationService,
			ITeamNavigationService teamNavigationService,
			IEventAggregator eventAggregator,
			INavigationMenuViewModel navigationMenuViewModel,
			ILogger logger)
			: base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
		{
			// Both commands take the tapped row as their argument, and both handlers do nothing
			// when it is null.
			ItemSelectedCommand = new Command<RelatableEntityTypeViewModel>(async (x) => await GoToRecordSelection(x));
			CreateRelatedEntityCommand = new Command<RelatableEntityTypeViewModel>(async (x) => await GoToRecordCreation(x));
			CloseCommand = new Command(GoBack);
		}

		public override async void Initialize(INavigationParameters parameters)
		{
			base.Initialize(parameters);

			Identifier = parameters.GetProjectIdentifierFromParams();

			SetEnterpriseModuleNames(Identifier.EnterpriseId);

			// Only types flagged CanBeRelatedTo become candidates; the query stays lazy until the
			// loop below runs it.
			var relatables = RelatedRecordService.GetRelatableEntities().Where(x => x.CanBeRelatedTo);

			_allowCreate = parameters.TryGetValue("AllowRelatedRecordCreate", out bool allowCreateParam) && allowCreateParam;

			if (parameters.TryGetValue("AllowedEntities", out List<WorkItemEntityType> allowedEntityFilter))
			{
				// A missing, null or empty filter leaves every relatable type; for example, a
				// filter of [A] keeps only the rows of type A.
				if (!allowedEntityFilter.IsNullOrEmpty())
				{
					relatables = relatables.Where(x => allowedEntityFilter.Contains(x.EntityType));
				}
			}

			foreach (var relatable in relatables)
			{
				var moduleItem = HostedModuleService.GetModuleItemForType(relatable.EntityType);

				// Short-circuits, so GetCanCreate is awaited only when creation is allowed and the
				// type has a module item; if GetCanCreate returns false, the row is still shown
				// but without creation.
				var canCreate = _allowCreate && moduleItem != null && await moduleItem.GetCanCreate(Identifier);

				// The row label is the plural module name, resolved after SetEnterpriseModuleNames
				// has loaded this enterprise's names.
				RelatableEntities.Add(new RelatableEntityTypeViewModel(ModuleNames.GetModuleName(relatable.EntityType, isPlural: true), canCreate, relatable));
			}

			if (parameters.TryGetValue("IsSingleSelect", out bool isSingleSelect))
			{
				IsSingleSelect = isSingleSelect;
			}

			if (parameters.TryGetValue<List<RelatedRecordOtherEntity>>("AlreadyRelatedEntities", out var alreadyRelatedEntities))
			{
				AlreadyRelatedEntities = alreadyRelatedEntities;
			}
		}

		private async Task GoToRecordSelection(RelatableEntityTypeViewModel relatable)
		{
			if (relatable != null)
			{
				// Example: entries with TypeId 3 and 5, and a chosen type whose value is 3, pass
				// only the TypeId-3 IDs, so the selection page gets just the IDs of that type.
				var alreadyRelatedRecordIdsFilteredByDesiredEntityType = AlreadyRelatedEntities == null
				? new List<string>()
				: AlreadyRelatedEntities.Where(x => x.TypeId == (int)relatable.RelatableEntity.EntityType).Select(x => x.Id).ToList();

				await TeamNavigationService.PushRelatedRecordSelection(Identifier, relatable.RelatableEntity.EntityType, isSingleSelect: IsSingleSelect, allowCreate: _allowCreate, filteredAlreadyRelatedItemIds: alreadyRelatedRecordIdsFilteredByDesiredEntityType);
			}
		}

		private async Task GoToRecordCreation(RelatableEntityTypeViewModel relatable)
		{
			// Checks the page-level flag and the type's module item on its own, apart from the
			// row's canCreate value; if either is missing, nothing happens.
			if (_allowCreate && relatable != null)
			{
				var item = HostedModuleService.GetModuleItemForType(relatable.RelatableEntity.EntityType);

				if (item != null)
				{
					// Asks the module to remove this page as it opens the create flow, with
					// relateFromDrawing false.
					await item.NavigateToWorkItemCreate(Identifier, PrismNavigationService, removeCurrentPage: true, relateFromDrawing: false);
				}
			}
		}
	}
}
