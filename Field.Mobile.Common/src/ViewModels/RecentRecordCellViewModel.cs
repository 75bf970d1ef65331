/*
 * Backs one cell in a recent-records list. At construction it sets visibility flags from the
 * record once. When selected, it opens the record through the hosted module that handles the
 * record's entity type. SelectedColor highlights the cell while that navigation runs and returns
 * to white afterwards.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Field.DTOs.Enums;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Models;
using PropertyChanged;
using Prism.Commands;
using Xamarin.Forms;
using Field.Mobile.Common.Style;

namespace Field.Mobile.Common.ViewModels
{
	public class RecentRecordCellViewModel : INotifyPropertyChanged
	{
        public event PropertyChangedEventHandler PropertyChanged;

        public RecentRecord RecentRecord { get; set; }

        public ProjectItemIdentifier ProjectItemIdentifier { get; set; }

		/// <summary>
		/// Created on first access and then reused; the command parameter is the tapped cell, which
		/// need not be this instance.
		/// </summary>
		public ICommand SelectedRecentRecordCommand => _selectedRecentRecordCommand
				?? (_selectedRecentRecordCommand = new DelegateCommand<RecentRecordCellViewModel>(NavigateToRecentRecord));

		public bool DetailIsVisible { get; set; }

		public bool NumberIsVisible { get; set; }

        public bool HideDetailsForDocument { get; set; }

        public Color SelectedColor { get; set; } = Color.White;

		private readonly ITeamNavigationService _teamNavigationService;
		private readonly IHostedModuleService _hostedModuleService;
		private DelegateCommand<RecentRecordCellViewModel> _selectedRecentRecordCommand;

        public RecentRecordCellViewModel(RecentRecord recentRecord, ITeamNavigationService teamNavigationService, IHostedModuleService hostedModuleService)
		{
			_teamNavigationService = teamNavigationService;
			_hostedModuleService = hostedModuleService;
            RecentRecord = recentRecord;
            // Identifier for this record, handed to the module when navigating to its detail page.
            ProjectItemIdentifier = new ProjectItemIdentifier(RecentRecord);
            SetCellView();
		}

        private void SetCellView()
        {
			if (!string.IsNullOrEmpty(RecentRecord.Detail))
			{
				DetailIsVisible = true;
			}

			if (!string.IsNullOrEmpty(RecentRecord.Number))
			{
				NumberIsVisible = true;
			}

			// Documents and folders set HideDetailsForDocument; like the other flags it is only
			// ever turned on, since this runs once from the constructor.
			if(RecentRecord.EntityType == (int)WorkItemEntityType.Document || 
				RecentRecord.EntityType == (int) WorkItemEntityType.Folder)
			{
				HideDetailsForDocument = true;
			}
        }

		private async void NavigateToRecentRecord(RecentRecordCellViewModel recentRecord)
		{
			if (recentRecord == null) { return; }

			SelectedColor = Colors.BritetecYellow100;
			// SingleOrDefault expects at most one module to list the entity type: with none
			// nothing is navigated, and with more than one it throws.
			var module = _hostedModuleService.GetModuleItems().SingleOrDefault(x => x.WorkItemTypes.Contains((WorkItemEntityType)recentRecord.RecentRecord.EntityType));
			if (module != null)
			{
				await module.NavigateToWorkItemDetail(recentRecord.ProjectItemIdentifier, _teamNavigationService.PrismNavigationService);
			}
			// Reset only after the awaited navigation finishes, so the highlight lasts for the
			// whole navigation.
			SelectedColor = Color.White;
		}
	}
}
