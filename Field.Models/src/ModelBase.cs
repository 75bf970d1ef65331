using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using SQLite;

namespace Field.Models
{
	/// <summary>
	/// Base of every stored model. ClientId is made on the device and is the SQLite primary key, so
	/// a record can be stored, updated and found before the server gives it an id of its own. A
	/// new model gets a fresh ClientId; a read or a mapping sets the stored one over it.
	/// The models name the change notice in several ways (OnPropertyChanged, RaisePropertyChanged,
	/// NotifyPropertyChanged, SendPropertyChanged, ...); each raises the one PropertyChanged event.
	/// Auto-properties of the models get theirs from PropertyChanged.Fody, which calls
	/// OnPropertyChanged.
	/// </summary>
	public abstract class ModelBase : ISyncableModel, INotifyPropertyChanged
	{
		Guid clientId = Guid.NewGuid();
		[PrimaryKey]
		public Guid ClientId
		{
			get => clientId;
			set => SetProperty(ref clientId, value);
		}

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Keeps a client id that the server sent back; a missing or empty one gets a new Guid.
		/// </summary>
		public static Guid GetOrCreateClientId(Guid? clientId)
		{
			return clientId.HasValue && clientId.Value != Guid.Empty ? clientId.Value : Guid.NewGuid();
		}

		/// <summary>
		/// Stores the value and raises PropertyChanged only when it differs from the current one.
		/// </summary>
		protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
		{
			if (EqualityComparer<T>.Default.Equals(field, value))
				return false;
			field = value;
			OnPropertyChanged(propertyName);
			return true;
		}

		protected void SetWithNotify<T>(T value, ref T field, [CallerMemberName] string propertyName = null)
		{
			SetProperty(ref field, value, propertyName);
		}

		protected bool SetValue<T>(ref T field, T value, string propertyName)
		{
			return SetProperty(ref field, value, propertyName);
		}

		protected bool SetValue(ref string field, string value, StringComparison comparison, string propertyName)
		{
			if (string.Equals(field, value, comparison))
				return false;
			field = value;
			OnPropertyChanged(propertyName);
			return true;
		}

		protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		protected void OnPropertyChanged(params string[] propertyNames)
		{
			foreach (var propertyName in propertyNames)
				OnPropertyChanged(propertyName);
		}

		protected void RaisePropertyChanged([CallerMemberName] string propertyName = null) => OnPropertyChanged(propertyName);

		protected void NotifyPropertyChanged([CallerMemberName] string propertyName = null) => OnPropertyChanged(propertyName);

		protected void PropertyHasChanged([CallerMemberName] string propertyName = null) => OnPropertyChanged(propertyName);

		protected void PropertyUpdated([CallerMemberName] string propertyName = null) => OnPropertyChanged(propertyName);

		protected void UpdateChangeTrackerProperties([CallerMemberName] string propertyName = null) => OnPropertyChanged(propertyName);

		protected void SendPropertyChanged([CallerMemberName] string propertyName = null) => OnPropertyChanged(propertyName);

		protected void Yield(string propertyName) => OnPropertyChanged(propertyName);
	}
}
