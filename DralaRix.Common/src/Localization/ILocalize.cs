using System.Globalization;

namespace DralaRix.Common.Localization
{
	/// <summary>
	/// Implemented by each platform head and registered in its initializer: gives the culture
	/// that the device is set to.
	/// </summary>
	public interface ILocalize
	{
		CultureInfo GetCurrentCultureInfo();
	}
}
