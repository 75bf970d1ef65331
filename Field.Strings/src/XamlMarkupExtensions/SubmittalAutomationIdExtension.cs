/*
 * Markup extension resolving XAML Text keys against the SubmittalAutomationIds resources found in
 * this class's own assembly.
 */
using System.Resources;
using DralaRix.Common.Localization;
using Xamarin.Forms.Xaml;

namespace Field.Strings.XamlMarkupExtensions
{
	public class SubmittalAutomationIdExtension : BaseResourceFileExtension<SubmittalAutomationIdExtension>
	{
		protected override string ResourceId => "Field.Strings.SubmittalAutomationIds";
	}
}
