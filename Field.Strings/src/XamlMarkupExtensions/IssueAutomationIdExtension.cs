/*
 * Markup extension resolving XAML Text keys against the IssueAutomationIds resources in this
 * class's own assembly.
 */
using System.Resources;
using DralaRix.Common.Localization;
using Xamarin.Forms.Xaml;

namespace Field.Strings.XamlMarkupExtensions
{
	public class IssueAutomationIdExtension : BaseResourceFileExtension<IssueAutomationIdExtension>
	{
		protected override string ResourceId => "Field.Strings.IssueAutomationIds";
	}
}
