// The desktop host's implementation of the platform service ISystemSettings: this desktop has no
// settings page for an app, so the host tells that the phone would open it.
using System;
using Field.Mobile.Common.Services.Interfaces;

namespace Field.Host.Services
{
    public class SystemSettings : ISystemSettings
    {
        public void OpenAppSettings()
        {
            Console.WriteLine("(opens the app's settings page, which this desktop does not have)");
        }
    }
}
