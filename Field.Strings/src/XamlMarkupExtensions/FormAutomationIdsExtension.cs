/*
 * Markup extension resolving XAML Text keys against FormAutomationIds; FieldAutomationIdsExtension
 * only picks the searched assembly.
 */
using System.Resources;
using DralaRix.Common.Localization;
using Xamarin.Forms.Xaml;

namespace Field.Strings.XamlMarkupExtensions
{
	public class FormAutomationIdsExtension : BaseResourceFileExtension<FieldAutomationIdsExtension>
	{
		protected override string ResourceId => "Field.Strings.FormAutomationIds";
	}
}
