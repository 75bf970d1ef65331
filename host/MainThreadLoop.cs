using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace Field.Host
{
    /// <summary>
    /// The phone's main (UI) thread: work posted from any thread (BeginInvokeOnMainThread, await
    /// continuations through this SynchronizationContext, timers) runs one piece at a time on the
    /// thread that runs the loop.
    /// </summary>
    public sealed class MainThreadLoop : SynchronizationContext
    {
        readonly BlockingCollection<(Action Action, bool Background)> queue = new BlockingCollection<(Action, bool)>();
        int mainThreadId;
        int operations;
        bool drawn;

        /// <summary>
        /// How long nothing must happen before the loop counts as idle.
        /// </summary>
        public TimeSpan QuietTime { get; set; } = TimeSpan.FromMilliseconds(200);

        /// <summary>
        /// True while the app waits for the user (an alert is open): running async void methods
        /// then do not keep the loop busy.
        /// </summary>
        public Func<bool> WaitsForUser { get; set; } = () => false;

        /// <summary>
        /// Where an exception that nothing caught on the main thread is written.
        /// </summary>
        public Action<Exception> Unhandled { get; set; } = exception => Console.WriteLine("!! unhandled: " + exception);

        /// <summary>
        /// What the platform does after the main thread has changed things: draws the screen.
        /// </summary>
        public Action Draw { get; set; }

        public bool IsMainThread => Environment.CurrentManagedThreadId == mainThreadId;

        /// <summary>
        /// Work is queued, or an async void method (a command, an event handler) has not ended.
        /// </summary>
        public bool IsBusy => queue.Count > 0 || Volatile.Read(ref operations) > 0 && !WaitsForUser();

        /// <summary>
        /// Makes the calling thread the main thread, with this loop as its SynchronizationContext.
        /// </summary>
        public void Bind()
        {
            mainThreadId = Environment.CurrentManagedThreadId;
            SetSynchronizationContext(this);
        }

        /// <summary>
        /// Background work (timer ticks, animation frames) runs like any other but does not keep
        /// the loop from being idle.
        /// </summary>
        public void Post(Action action, bool background = false)
        {
            queue.Add((action, background || Reading && IsMainThread));
        }

        /// <summary>
        /// True while the host reads a list's rows: a recycled cell bound to each row in turn sets
        /// off layout work that is no work of the app's, so it is background work.
        /// </summary>
        public bool Reading { get; set; }

        public override void Post(SendOrPostCallback callback, object state)
        {
            Post(() => callback(state));
        }

        public override void Send(SendOrPostCallback callback, object state)
        {
            if (IsMainThread)
            {
                callback(state);
                return;
            }
            ExceptionDispatchInfo error = null;
            using (var done = new ManualResetEventSlim())
            {
                Post(() =>
                {
                    try
                    {
                        callback(state);
                    }
                    catch (Exception exception)
                    {
                        error = ExceptionDispatchInfo.Capture(exception);
                    }
                    finally
                    {
                        done.Set();
                    }
                });
                done.Wait();
            }
            error?.Throw();
        }

        public override SynchronizationContext CreateCopy()
        {
            return this;
        }

        // An async void method tells its context when it starts and ends: that is how the loop
        // knows that a command or handler is still at work while it awaits.
        public override void OperationStarted()
        {
            Interlocked.Increment(ref operations);
        }

        public override void OperationCompleted()
        {
            Interlocked.Decrement(ref operations);
        }

        /// <summary>
        /// Runs the posted work on the calling thread until the app is idle: the loop is not busy
        /// and has been so for QuietTime. Returns false when it is still busy after the limit.
        /// </summary>
        public bool RunUntilIdle(TimeSpan limit)
        {
            Bind();
            var watch = Stopwatch.StartNew();
            var quietSince = TimeSpan.Zero;
            while (watch.Elapsed < limit)
            {
                if (Step() || IsBusy || ThreadPool.PendingWorkItemCount > 0)
                {
                    quietSince = watch.Elapsed;
                }
                else if (watch.Elapsed - quietSince >= QuietTime)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Runs the posted work on the calling thread for the given time.
        /// </summary>
        public void RunFor(TimeSpan time)
        {
            Bind();
            var watch = Stopwatch.StartNew();
            while (watch.Elapsed < time)
            {
                Step();
            }
        }

        // Runs one piece of work, or draws the screen once the queue has emptied after work;
        // true when either happened (not for timer ticks and animation frames).
        bool Step()
        {
            if (queue.TryTake(out var work, 10))
            {
                Run(work.Action);
                drawn &= work.Background;
                return !work.Background;
            }
            if (drawn || Draw == null)
            {
                return false;
            }
            drawn = true;
            Run(Draw);
            return true;
        }

        void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception exception)
            {
                Unhandled(exception);
            }
        }
    }
}
