// Stands in for Xamarin.CommunityToolkit's ObjectModel (AsyncCommand, IAsyncCommand,
// ObservableRangeCollection), which is not served here: written from this app's callers.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Xamarin.CommunityToolkit.ObjectModel
{
    public interface IAsyncCommand : ICommand
    {
        Task ExecuteAsync();
    }

    /// <summary>
    /// Runs an async method as a command. With allowsMultipleExecutions false, the command cannot
    /// execute again until the running execution ends.
    /// </summary>
    public class AsyncCommand : IAsyncCommand
    {
        readonly Func<Task> execute;
        readonly bool allowsMultipleExecutions;
        int executionCount;

        public AsyncCommand(Func<Task> execute, bool allowsMultipleExecutions = true)
        {
            this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
            this.allowsMultipleExecutions = allowsMultipleExecutions;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return allowsMultipleExecutions || Volatile.Read(ref executionCount) == 0;
        }

        public async Task ExecuteAsync()
        {
            Interlocked.Increment(ref executionCount);
            RaiseCanExecuteChangedIfSingle();
            try
            {
                await execute().ConfigureAwait(false);
            }
            finally
            {
                Interlocked.Decrement(ref executionCount);
                RaiseCanExecuteChangedIfSingle();
            }
        }

        async void ICommand.Execute(object parameter)
        {
            if (CanExecute(parameter))
            {
                await ExecuteAsync();
            }
        }

        void RaiseCanExecuteChangedIfSingle()
        {
            if (!allowsMultipleExecutions)
            {
                CanExecuteChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// An ObservableCollection whose range changes raise one CollectionChanged (a reset, unless
    /// AddRange is asked for one Add of all the items) instead of one per item.
    /// </summary>
    public class ObservableRangeCollection<T> : ObservableCollection<T>
    {
        public ObservableRangeCollection()
        {
        }

        public ObservableRangeCollection(IEnumerable<T> collection) : base(collection)
        {
        }

        public void AddRange(IEnumerable<T> collection, NotifyCollectionChangedAction notificationMode = NotifyCollectionChangedAction.Reset)
        {
            CheckReentrancy();
            var added = collection.ToList();
            if (added.Count == 0)
            {
                return;
            }
            var startingIndex = Count;
            foreach (var item in added)
            {
                Items.Add(item);
            }
            RaiseRangeChanged(notificationMode == NotifyCollectionChangedAction.Add
                ? new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, added, startingIndex)
                : new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        /// <summary>
        /// Clears the collection and adds the items.
        /// </summary>
        public void ReplaceRange(IEnumerable<T> collection)
        {
            CheckReentrancy();
            var items = collection.ToList();
            Items.Clear();
            foreach (var item in items)
            {
                Items.Add(item);
            }
            RaiseRangeChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        void RaiseRangeChanged(NotifyCollectionChangedEventArgs change)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(change);
        }
    }
}
