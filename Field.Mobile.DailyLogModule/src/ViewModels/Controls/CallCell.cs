/*
 * Wraps one call log and snapshots its pending-send flag and attachment count in the constructor.
 * Later changes to the call log show only if these properties are reassigned, and the
 * PropertyChanged weaver then raises the change event.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Field.Models;
using PropertyChanged;

namespace Field.Mobile.DailyLogModule.ViewModels.Controls
{
	[AddINotifyPropertyChangedInterface]
	public class CallCell : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		public DailyLogCallLog CallLog { get; private set; }
		public bool IsPending { get; set; }
		public int AttachmentCount { get; set; }

		public CallCell(DailyLogCallLog callLog)
		{
			CallLog = callLog;
			IsPending = callLog.IsPendingSend;
			AttachmentCount = callLog.Attachments.Count();
		}
	}
}
