/*
 * Markup extension resolving XAML Text keys against the RfiAutomationIds resources in this class's
 * own assembly.
 */
using System.Resources;
using DralaRix.Common.Localization;
using Xamarin.Forms.Xaml;

namespace Field.Strings.XamlMarkupExtensions
{
	public class RfiAutomationIdExtension : BaseResourceFileExtension<RfiAutomationIdExtension>
	{
		protected override string ResourceId => "Field.Strings.RfiAutomationIds";
	}
}
