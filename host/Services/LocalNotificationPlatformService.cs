// The desktop host's implementation of the platform service ILocalNotificationPlatformService: at
// its time a notification is shown as a line on the console, where the host shows the phone. A
// notification shown again under the same id replaces the earlier one, as on a phone.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Services.Interfaces;

namespace Field.Host.Services
{
    public class LocalNotificationPlatformService : ILocalNotificationPlatformService
    {
        // Shared by every instance: the container gives each caller its own.
        static readonly Dictionary<int, CancellationTokenSource> scheduled = new Dictionary<int, CancellationTokenSource>();

        public void Show(string title, string body, int id, DateTime notifyTime)
        {
            var cancellation = new CancellationTokenSource();
            lock (scheduled)
            {
                Cancel(id);
                scheduled[id] = cancellation;
            }
            var delay = notifyTime - DateTime.Now;
            Task.Delay(delay > TimeSpan.Zero ? delay : TimeSpan.Zero, cancellation.Token).ContinueWith(task =>
            {
                lock (scheduled)
                {
                    if (task.IsCanceled || !scheduled.TryGetValue(id, out var current) || current != cancellation)
                    {
                        return;
                    }
                    scheduled.Remove(id);
                }
                Console.WriteLine($"(notification: {title}: {body})");
            });
        }

        public void Cancel(int id)
        {
            lock (scheduled)
            {
                if (scheduled.Remove(id, out var cancellation))
                {
                    cancellation.Cancel();
                }
            }
        }
    }
}
