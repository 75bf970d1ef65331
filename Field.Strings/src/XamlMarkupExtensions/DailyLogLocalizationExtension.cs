/*
 * Markup extension resolving XAML Text keys against the DailyLogLocalization resources found in
 * this class's own assembly.
 */
using System.Resources;
using DralaRix.Common.Localization;
using Xamarin.Forms.Xaml;

namespace Field.Strings.XamlMarkupExtensions
{
	public class DailyLogLocalizationExtension : BaseResourceFileExtension<DailyLogLocalizationExtension>
	{
		protected override string ResourceId => "Field.Strings.DailyLogLocalization";
	}
}
