/*
 * Turns one work log entry into cell values that are computed once in the constructor. These are
 * total hours, attachment count, and a pending flag that needs IsPendingSend plus a null or empty
 * LastUpdatedBy.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Field.Models;
using PropertyChanged;

namespace Field.Mobile.DailyLogModule.ViewModels.Controls
{
	[AddINotifyPropertyChangedInterface]
	public class WorkCellViewModel : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		public DailyLogWork WorkLog { get; private set; }
		public double? TotalHours { get; set; }
		public int AttachmentCount { get; set; }
		public bool IsPending { get; set; }

		public WorkCellViewModel(DailyLogWork dailyLogWork)
		{
			WorkLog = dailyLogWork;
			// For example, Hours 8 and Quantity 3 give 24. If either operand is nullable and null,
			// the result is null.
			TotalHours = WorkLog.Hours * WorkLog.Quantity;
			AttachmentCount = WorkLog.Attachments.Count();
			IsPending = dailyLogWork.IsPendingSend && String.IsNullOrEmpty(dailyLogWork.LastUpdatedBy);
		}
	}
}
