/*
 * Holds what one relatable entity type needs for display: its name, whether creating it is
 * allowed, and the entity itself, which can't be replaced after construction.
 */
using System.ComponentModel;
using Field.Mobile.Common.Services.Interfaces;
using PropertyChanged;

namespace Field.Mobile.Common.ViewModels
{
	public class RelatableEntityTypeViewModel : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		public string Name { get; set; }

		public IRelatableEntity RelatableEntity { get; }

		public bool CanCreate { get; set; }

		public RelatableEntityTypeViewModel(string name, bool canCreate, IRelatableEntity relatable)
		{
			Name = name;
			CanCreate = canCreate;
			RelatableEntity = relatable;
		}
	}
}
