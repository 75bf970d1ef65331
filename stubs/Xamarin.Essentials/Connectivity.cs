// Stands in for Xamarin.Essentials' Connectivity, whose served netstandard build throws on every
// call: this machine's network state read through System.Net.NetworkInformation, with
// ConnectivityChanged raised when the machine's addresses or availability change.
// FIELD_NETWORK_ACCESS (None, Local, ConstrainedInternet or Internet) overrides the access found,
// so a run can be offline or online whatever the machine has.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;

namespace Xamarin.Essentials
{
    public enum NetworkAccess
    {
        Unknown,
        None,
        Local,
        ConstrainedInternet,
        Internet
    }

    /// <summary>
    /// Bluetooth and Cellular are missing here, unlike Xamarin.Essentials, so the numeric values of
    /// Ethernet and WiFi differ from the library's.
    /// </summary>
    public enum ConnectionProfile
    {
        Unknown,
        Ethernet,
        WiFi
    }

    public class ConnectivityChangedEventArgs : EventArgs
    {
        public ConnectivityChangedEventArgs(NetworkAccess access, IEnumerable<ConnectionProfile> connectionProfiles)
        {
            NetworkAccess = access;
            ConnectionProfiles = connectionProfiles;
        }

        public NetworkAccess NetworkAccess { get; }

        public IEnumerable<ConnectionProfile> ConnectionProfiles { get; }
    }

    public static class Connectivity
    {
        static readonly object changeLock = new object();
        static EventHandler<ConnectivityChangedEventArgs> connectivityChanged;
        static NetworkAccess lastAccess;
        static List<ConnectionProfile> lastProfiles;

        public static NetworkAccess NetworkAccess => Read(out _);

        public static IEnumerable<ConnectionProfile> ConnectionProfiles
        {
            get
            {
                Read(out var profiles);
                return profiles;
            }
        }

        /// <summary>
        /// The machine is watched from the first subscription to the last unsubscription.
        /// </summary>
        public static event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged
        {
            add
            {
                lock (changeLock)
                {
                    if (connectivityChanged == null)
                    {
                        lastAccess = Read(out lastProfiles);
                        NetworkChange.NetworkAddressChanged += OnNetworkChanged;
                        NetworkChange.NetworkAvailabilityChanged += OnNetworkChanged;
                    }
                    connectivityChanged += value;
                }
            }
            remove
            {
                lock (changeLock)
                {
                    connectivityChanged -= value;
                    if (connectivityChanged == null)
                    {
                        NetworkChange.NetworkAddressChanged -= OnNetworkChanged;
                        NetworkChange.NetworkAvailabilityChanged -= OnNetworkChanged;
                    }
                }
            }
        }

        static void OnNetworkChanged(object sender, EventArgs e)
        {
            EventHandler<ConnectivityChangedEventArgs> handler;
            var access = Read(out var profiles);
            lock (changeLock)
            {
                if (access == lastAccess && profiles.SequenceEqual(lastProfiles))
                {
                    return;
                }
                lastAccess = access;
                lastProfiles = profiles;
                handler = connectivityChanged;
            }
            // The handlers run on whatever thread NetworkChange calls back on, not posted to the
            // main thread as Xamarin.Essentials does, so a handler that touches views must marshal
            // to the main thread itself.
            handler?.Invoke(null, new ConnectivityChangedEventArgs(access, profiles));
        }

        /// <summary>
        /// Internet when an interface that is up (loopback aside) has a gateway, Local when one is
        /// up without a gateway, None otherwise.
        /// </summary>
        static NetworkAccess Read(out List<ConnectionProfile> profiles)
        {
            var interfaces = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .ToList();
            profiles = interfaces.Select(ToProfile).Distinct().OrderBy(p => p).ToList();

            var access = interfaces.Count == 0 ? NetworkAccess.None
                : interfaces.Any(n => n.GetIPProperties().GatewayAddresses.Count > 0) ? NetworkAccess.Internet
                : NetworkAccess.Local;
            if (Enum.TryParse(Environment.GetEnvironmentVariable("FIELD_NETWORK_ACCESS"), true, out NetworkAccess forced))
            {
                access = forced;
            }
            return access;
        }

        static ConnectionProfile ToProfile(NetworkInterface networkInterface)
        {
            switch (networkInterface.NetworkInterfaceType)
            {
                case NetworkInterfaceType.Wireless80211:
                    return ConnectionProfile.WiFi;
                case NetworkInterfaceType.Ethernet:
                case NetworkInterfaceType.Ethernet3Megabit:
                case NetworkInterfaceType.FastEthernetFx:
                case NetworkInterfaceType.FastEthernetT:
                case NetworkInterfaceType.GigabitEthernet:
                    return ConnectionProfile.Ethernet;
                default:
                    return ConnectionProfile.Unknown;
            }
        }
    }
}
