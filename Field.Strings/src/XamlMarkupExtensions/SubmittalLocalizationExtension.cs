/*
 * Markup extension resolving XAML Text keys against the SubmittalLocalization resources found in
 * this class's own assembly.
 */
using System.Resources;
using DralaRix.Common.Localization;
using Xamarin.Forms.Xaml;

namespace Field.Strings.XamlMarkupExtensions
{
	public class SubmittalLocalizationExtension : BaseResourceFileExtension<SubmittalLocalizationExtension>
	{
		protected override string ResourceId => "Field.Strings.SubmittalLocalization";
	}
}
