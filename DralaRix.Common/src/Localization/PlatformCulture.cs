using System.Globalization;

namespace DralaRix.Common.Localization
{
	/// <summary>
	/// The culture that the resource lookups of the markup extensions use.
	/// </summary>
	public static class PlatformCulture
	{
		/// <summary>
		/// The UI culture of the app, as the platform's <see cref="ILocalize"/> set it.
		/// </summary>
		public static CultureInfo CurrentCultureInfo => CultureInfo.CurrentUICulture;
	}
}
