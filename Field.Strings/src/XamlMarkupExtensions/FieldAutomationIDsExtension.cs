/*
 * Markup extension resolving XAML Text keys against the FieldAutomationIds resources in this
 * class's own assembly.
 */
using System.Resources;
using DralaRix.Common.Localization;
using Xamarin.Forms.Xaml;

namespace Field.Strings.XamlMarkupExtensions
{
	public class FieldAutomationIdsExtension : BaseResourceFileExtension<FieldAutomationIdsExtension>
	{
		protected override string ResourceId => "Field.Strings.FieldAutomationIds";
	}
}
