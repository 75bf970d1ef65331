/*
 * Markup extension resolving XAML Text keys against the DocLocalization resources in this class's
 * own assembly.
 */
using System.Resources;
using DralaRix.Common.Localization;
using Xamarin.Forms.Xaml;

namespace Field.Strings.XamlMarkupExtensions
{
	public class DocLocalizationExtension : BaseResourceFileExtension<DocLocalizationExtension>
	{
		protected override string ResourceId => "Field.Strings.DocLocalization";
	}
}
