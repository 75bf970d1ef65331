/*
 * Markup extension resolving XAML Text keys against the PhotoLocalization resources in this
 * class's own assembly.
 */
using System.Resources;
using DralaRix.Common.Localization;
using Xamarin.Forms.Xaml;

namespace Field.Strings.XamlMarkupExtensions
{
	public class PhotoLocalizationExtension : BaseResourceFileExtension<PhotoLocalizationExtension>
	{
		protected override string ResourceId => "Field.Strings.PhotoLocalization";
	}
}
