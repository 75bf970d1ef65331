// The desktop host's implementation of the platform service IGetAppAssembly: the app's main
// assembly is the head that was started, this host, as on Android it is the Android head's.
using System.Reflection;
using Field.Mobile.Common.Services.Interfaces;

namespace Field.Host.Services
{
    public class AssemblyService : IGetAppAssembly
    {
        public Assembly GetMainAssembly()
        {
            return Assembly.GetEntryAssembly();
        }
    }
}
