// The desktop host's implementation of the platform service ILocalize: the culture this desktop's
// user interface is set to (from LANG and LC_* on Linux).
using System.Globalization;
using DralaRix.Common.Localization;

namespace Field.Host.Services
{
    public class Localize : ILocalize
    {
        public CultureInfo GetCurrentCultureInfo()
        {
            return CultureInfo.CurrentUICulture;
        }
    }
}
