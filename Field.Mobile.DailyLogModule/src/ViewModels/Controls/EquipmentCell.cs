/*
 * Turns one equipment entry into cell values that are computed once in the constructor. These are
 * total hours, attachment count, and a pending flag that is set only when the entry awaits sending
 * and LastUpdatedBy is null or empty.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Field.Models;
using PropertyChanged;

namespace Field.Mobile.DailyLogModule.ViewModels.Controls
{
	[AddINotifyPropertyChangedInterface]
	public class EquipmentCell : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		public DailyLogEquipment Equipment { get; private set; }
		public double? TotalHours { get; set; }
		public int AttachmentCount { get; set; }
		public bool IsPending { get; set; }

		public EquipmentCell(DailyLogEquipment equipment)
		{
			Equipment = equipment;
			// For example, Hours 2.5 and Quantity 4 give 10. If either operand is nullable and
			// null, TotalHours is null.
			TotalHours = equipment.Hours * equipment.Quantity;
			AttachmentCount = equipment.Attachments.Count();
			IsPending = equipment.IsPendingSend && String.IsNullOrEmpty(equipment.LastUpdatedBy);
		}
	}
}
