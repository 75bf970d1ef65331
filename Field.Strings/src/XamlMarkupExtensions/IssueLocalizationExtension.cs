/*
 * Markup extension resolving XAML Text keys against the IssueLocalization resources in this
 * class's own assembly.
 */
using System.Resources;
using DralaRix.Common.Localization;
using Xamarin.Forms.Xaml;

namespace Field.Strings.XamlMarkupExtensions
{
	public class IssueLocalizationExtension : BaseResourceFileExtension<IssueLocalizationExtension>
	{
		protected override string ResourceId => "Field.Strings.IssueLocalization";
	}
}
