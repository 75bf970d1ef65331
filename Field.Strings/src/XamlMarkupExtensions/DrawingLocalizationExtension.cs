/*
 * Markup extension resolving XAML Text keys against the DrawingLocalization resources found in
 * this class's own assembly.
 */
using System.Resources;
using DralaRix.Common.Localization;
using Xamarin.Forms.Xaml;

namespace Field.Strings.XamlMarkupExtensions
{
	public class DrawingLocalizationExtension : BaseResourceFileExtension<DrawingLocalizationExtension>
	{
		protected override string ResourceId => "Field.Strings.DrawingLocalization";
	}
}
