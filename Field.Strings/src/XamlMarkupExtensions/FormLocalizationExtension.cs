/*
 * Markup extension resolving XAML Text keys against FormLocalization; IssueLocalizationExtension
 * only picks the searched assembly.
 */
using System.Resources;
using DralaRix.Common.Localization;
using Xamarin.Forms.Xaml;

namespace Field.Strings.XamlMarkupExtensions
{
	public class FormLocalizationExtension : BaseResourceFileExtension<IssueLocalizationExtension>
	{
		protected override string ResourceId => "Field.Strings.FormLocalization";
	}
}
