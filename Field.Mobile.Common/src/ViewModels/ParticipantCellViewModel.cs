/*
 * Backs one participant row: it exposes the row's Assignment and, when RemoveParticipantCommand
 * runs, passes itself to the callback supplied by whoever built the row, so that owner can remove
 * it.
 */
using System;
using System.ComponentModel;
using Field.Mobile.Common.Models;
using PropertyChanged;
using Xamarin.Forms;

namespace Field.Mobile.Common.ViewModels
{
	[AddINotifyPropertyChangedInterface]
	public class ParticipantCellViewModel : INotifyPropertyChanged
	{
		private Action<ParticipantCellViewModel> _removeParticipantAction;

		public event PropertyChangedEventHandler PropertyChanged;

		public Assignment ParticipantAssignment { get; set; }

		private Command _removeParticipantCommand;
		public Command RemoveParticipantCommand => _removeParticipantCommand ?? (_removeParticipantCommand = new Command(OnRemoveParticipant));

		public ParticipantCellViewModel(Assignment participant, Action<ParticipantCellViewModel> removeParticipant)
		{
			ParticipantAssignment = participant;
			_removeParticipantAction = removeParticipant;
		}

		private void OnRemoveParticipant()
		{
			// With a null callback the command does nothing.
			_removeParticipantAction?.Invoke(this);
		}
	}
}
