/*
 * Markup extension resolving XAML Text keys against the RfiLocalization resources in this class's
 * own assembly.
 */
using System.Resources;
using DralaRix.Common.Localization;
using Xamarin.Forms.Xaml;

namespace Field.Strings.XamlMarkupExtensions
{
	public class RfiLocalizationExtension : BaseResourceFileExtension<RfiLocalizationExtension>
	{
		protected override string ResourceId => "Field.Strings.RfiLocalization";
	}
}
