/*
 * Drives which of four views a content screen shows (skeleton, content, no-content or error) from
 * a state machine fed by disk-load and network-load events. Each public event method takes an
 * async lock, asks the current state object for its successor, stores that successor and copies
 * its four visibility flags into this view model's properties. State objects hold no data; each
 * one only answers the six events with a next state, often itself. The machine starts in
 * UpSkeletonState, both from the constructor and from ResetToInitialState.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.ViewModels
{
    public class ContentLoadingStateViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// These flags are only snapshots of _currentState, refreshed after every transition. Each
        /// of the six concrete states sets exactly one of them to true. A value written through a
        /// public setter is overwritten at the next transition or reset.
        /// </summary>
        public bool IsSkeletonVisible { get; set; }
        public bool IsContentVisible { get; set; }
        public bool IsNoContentVisible { get; set; }
        public bool IsErrorVisible { get; set; }

        /// <summary>
        /// Replaced wholesale on each transition and never mutated, so the flags above always match
        /// the last stored state.
        /// </summary>
        private ILoadingState _currentState;
        private readonly SemaphoreSlim _stateTransitionLock;

        public ContentLoadingStateViewModel()
        {
            // Count 1 makes the semaphore an async mutex, letting one transition run at a time.
            _stateTransitionLock = new SemaphoreSlim(initialCount: 1);
            // The state must be assigned before SetVisibilityFromCurrentState runs, since that
            // method reads _currentState.
            _currentState = GetInitialState();
            SetVisibilityFromCurrentState();
        }

        private ILoadingState GetInitialState()
        {
            return new UpSkeletonState();
        }

        private void SetVisibilityFromCurrentState()
        {
            IsSkeletonVisible = _currentState.IsSkeletonVisible;
            IsContentVisible = _currentState.IsContentVisible;
            IsNoContentVisible = _currentState.IsNoContentVisible;
            IsErrorVisible = _currentState.IsErrorVisible;
        }

        /// <summary>
        /// The state object alone decides the successor. A state that returns itself leaves
        /// _currentState unchanged, and the flags are rewritten with the same values.
        /// </summary>
        private void DoTransition(Func<ILoadingState, ILoadingState> transitionFunc)
        {
            _currentState = transitionFunc(_currentState);
            SetVisibilityFromCurrentState();
        }

        /// <summary>
        /// The lock keeps one transition's read of _currentState, its write and its four flag
        /// assignments from interleaving with another's. The release in finally means a throwing
        /// transition cannot leave later callers waiting forever.
        /// </summary>
        private async Task DoTransitionAsync(Func<ILoadingState, ILoadingState> transitionFunc)
        {
            await _stateTransitionLock.WaitAsync();

            try
            {
                DoTransition(transitionFunc);
            }
            finally
            {
                _stateTransitionLock.Release();
            }
        }

        /// <summary>
        /// Sets the start state directly without taking _stateTransitionLock.
        /// </summary>
        public void ResetToInitialState()
        {
            _currentState = GetInitialState();
            SetVisibilityFromCurrentState();
        }

        /// <summary>
        /// Each of the six event methods forwards one event, and the resulting view depends on the
        /// current state. For example, from the start state DiskFinishedZeroContent leads to
        /// CharmSkeletonState, and then NetworkFinished leads to NoContentState. In the other
        /// order, NetworkFinished leads to DownSkeletonState and then DiskFinishedZeroContent leads
        /// to NoContentState. Either order ends in the no-content view.
        /// </summary>
        public async Task DiskStarted()
        {
            await DoTransitionAsync(l => l.DiskStarted());
        }

        public async Task DiskFinishedWithContent()
        {
            await DoTransitionAsync(l => l.DiskFinishedWithContent());
        }

        public async Task DiskFinishedZeroContent()
        {
            await DoTransitionAsync(l => l.DiskFinishedZeroContent());
        }

        public async Task NetworkStarted()
        {
            await DoTransitionAsync(l => l.NetworkStarted());
        }

        public async Task NetworkFinished()
        {
            await DoTransitionAsync(l => l.NetworkFinished());
        }

        public async Task NetworkErrored()
        {
            await DoTransitionAsync(l => l.NetworkErrored());
        }

        private class DiagnosticState : ILoadingState
        {
            private readonly ILoadingState _wrapped;

            public bool IsSkeletonVisible => _wrapped.IsSkeletonVisible;

            public bool IsContentVisible => _wrapped.IsContentVisible;

            public bool IsNoContentVisible => _wrapped.IsNoContentVisible;

            public bool IsErrorVisible => _wrapped.IsErrorVisible;

            public DiagnosticState(ILoadingState wrapped)
            {
                _wrapped = wrapped;
            }

            private ILoadingState LogTransition(Func<ILoadingState, ILoadingState> transitionFunc, string transitionName)
            {
                var previousStateName = GetStateName(_wrapped);
                var resultState = transitionFunc(_wrapped);
                var resultStateName = GetStateName(resultState);

                Debug.WriteLine($"ContentLoadingStateViewModel: {previousStateName} -- {transitionName} -> {resultStateName}");

                return new DiagnosticState(resultState);
            }

            private string GetStateName(ILoadingState state)
            {
                return state.GetType().Name;
            }

            public ILoadingState DiskStarted() => LogTransition(l => l.DiskStarted(), nameof(DiskStarted));

            public ILoadingState DiskFinishedWithContent() => LogTransition(l => l.DiskFinishedWithContent(), nameof(DiskFinishedWithContent));

            public ILoadingState DiskFinishedZeroContent() => LogTransition(l => l.DiskFinishedZeroContent(), nameof(DiskFinishedZeroContent));

            public ILoadingState NetworkStarted() => LogTransition(l => l.NetworkStarted(), nameof(NetworkStarted));

            public ILoadingState NetworkFinished() => LogTransition(l => l.NetworkFinished(), nameof(NetworkFinished));

            public ILoadingState NetworkErrored() => LogTransition(l => l.NetworkErrored(), nameof(NetworkErrored));
        }

        /// <summary>
        /// This is the start state, where neither the disk nor the network has finished. Start
        /// events keep it, disk content goes straight to ContentState, and each other finish event
        /// picks a skeleton or error state that remembers which source is done.
        /// </summary>
        private class UpSkeletonState : ILoadingState
        {
            public bool IsSkeletonVisible => true;
            public bool IsContentVisible => false;
            public bool IsNoContentVisible => false;
            public bool IsErrorVisible => false;

            public ILoadingState DiskStarted() => this;

            public ILoadingState DiskFinishedWithContent() => new ContentState();

            public ILoadingState DiskFinishedZeroContent() => new CharmSkeletonState();

            public ILoadingState NetworkStarted() => this;

            public ILoadingState NetworkFinished() => new DownSkeletonState();

            public ILoadingState NetworkErrored() => new NetworkErrorState();
        }

        /// <summary>
        /// Reached when the network finished first. An empty disk result now means nothing will
        /// arrive, so it leads to NoContentState rather than another skeleton.
        /// </summary>
        private class DownSkeletonState : ILoadingState
        {
            public bool IsSkeletonVisible => true;
            public bool IsContentVisible => false;
            public bool IsNoContentVisible => false;
            public bool IsErrorVisible => false;

            public ILoadingState DiskStarted() => this;

            public ILoadingState DiskFinishedWithContent() => new ContentState();

            public ILoadingState DiskFinishedZeroContent() => new NoContentState();

            public ILoadingState NetworkStarted() => this;

            public ILoadingState NetworkFinished() => this;

            public ILoadingState NetworkErrored() => new NetworkErrorState();
        }

        /// <summary>
        /// Reached when the disk came back empty. The skeleton stays until the network finishes,
        /// which gives NoContentState. A new DiskStarted moves to DownSkeletonState.
        /// </summary>
        private class CharmSkeletonState : ILoadingState
        {
            public bool IsSkeletonVisible => true;
            public bool IsContentVisible => false;
            public bool IsNoContentVisible => false;
            public bool IsErrorVisible => false;

            public ILoadingState DiskStarted() => new DownSkeletonState();

            public ILoadingState DiskFinishedWithContent() => new ContentState();

            public ILoadingState DiskFinishedZeroContent() => this;

            public ILoadingState NetworkStarted() => this;

            public ILoadingState NetworkFinished() => new NoContentState();

            public ILoadingState NetworkErrored() => new NetworkErrorState();
        }

        /// <summary>
        /// Once content is shown it stays. Only DiskFinishedZeroContent leaves, to NoContentState.
        /// A network error here keeps the content visible instead of showing the error view.
        /// </summary>
        private class ContentState : ILoadingState
        {
            public bool IsSkeletonVisible => false;
            public bool IsContentVisible => true;
            public bool IsNoContentVisible => false;
            public bool IsErrorVisible => false;

            public ILoadingState DiskStarted() => this;

            public ILoadingState DiskFinishedWithContent() => this;

            public ILoadingState DiskFinishedZeroContent() => new NoContentState();

            public ILoadingState NetworkStarted() => this;

            public ILoadingState NetworkFinished() => this;

            public ILoadingState NetworkErrored() => this;
        }

        /// <summary>
        /// A new network load switches back to a skeleton through CharmSkeletonState, and a new
        /// disk load does so through DownSkeletonState. Disk content replaces this view with
        /// ContentState.
        /// </summary>
        private class NoContentState : ILoadingState
        {
            public bool IsSkeletonVisible => false;
            public bool IsContentVisible => false;
            public bool IsNoContentVisible => true;
            public bool IsErrorVisible => false;

            public ILoadingState DiskStarted() => new DownSkeletonState();

            public ILoadingState DiskFinishedWithContent() => new ContentState();

            public ILoadingState DiskFinishedZeroContent() => this;

            public ILoadingState NetworkStarted() => new CharmSkeletonState();

            public ILoadingState NetworkFinished() => this;

            public ILoadingState NetworkErrored() => new NetworkErrorState();
        }

        /// <summary>
        /// Restarting either source brings back a skeleton through CharmSkeletonState. Disk content
        /// replaces the error with ContentState. Every other event keeps the error view shown.
        /// </summary>
        private class NetworkErrorState : ILoadingState
        {
            public bool IsSkeletonVisible => false;
            public bool IsContentVisible => false;
            public bool IsNoContentVisible => false;
            public bool IsErrorVisible => true;

            public ILoadingState DiskStarted() => new CharmSkeletonState();

            public ILoadingState DiskFinishedWithContent() => new ContentState();

            public ILoadingState DiskFinishedZeroContent() => this;

            public ILoadingState NetworkStarted() => new CharmSkeletonState();

            public ILoadingState NetworkFinished() => this;

            public ILoadingState NetworkErrored() => this;
        }

        /// <summary>
        /// Each event method returns the next state and may return the same instance. Because state
        /// objects carry no fields, returning this and returning a new instance of the same class
        /// give identical visibility.
        /// </summary>
        private interface ILoadingState
        {
            bool IsSkeletonVisible { get; }
            bool IsContentVisible { get; }
            bool IsNoContentVisible { get; }
            bool IsErrorVisible { get; }

            ILoadingState DiskStarted();

            ILoadingState DiskFinishedWithContent();

            ILoadingState DiskFinishedZeroContent();

            ILoadingState NetworkStarted();

            ILoadingState NetworkFinished();

            ILoadingState NetworkErrored();
        }
    }
}
