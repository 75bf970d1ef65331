/*
 * Markup extension resolving XAML Text keys against the FieldLocalization resources in this
 * class's own assembly.
 */
using System.Resources;
using DralaRix.Common.Localization;
using Xamarin.Forms.Xaml;

namespace Field.Strings.XamlMarkupExtensions
{
	public class FieldLocalizationExtension : BaseResourceFileExtension<FieldLocalizationExtension>
	{
		protected override string ResourceId => "Field.Strings.FieldLocalization";
	}
}
