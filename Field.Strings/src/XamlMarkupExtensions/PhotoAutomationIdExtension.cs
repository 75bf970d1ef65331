/*
 * Markup extension resolving XAML Text keys against the PhotoAutomationIds resources in this
 * class's own assembly.
 */
using System.Resources;
using DralaRix.Common.Localization;
using Xamarin.Forms.Xaml;

namespace Field.Strings.XamlMarkupExtensions
{
	public class PhotoAutomationIdExtension : BaseResourceFileExtension<PhotoAutomationIdExtension>
	{
		protected override string ResourceId => "Field.Strings.PhotoAutomationIds";
	}
}
