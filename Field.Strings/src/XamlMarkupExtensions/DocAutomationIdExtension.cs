/*
 * Markup extension resolving XAML Text keys against the DocAutomationIds resources in this class's
 * own assembly.
 */
using System.Resources;
using DralaRix.Common.Localization;
using Xamarin.Forms.Xaml;

namespace Field.Strings.XamlMarkupExtensions
{
	public class DocAutomationIdExtension : BaseResourceFileExtension<DocAutomationIdExtension>
	{
		protected override string ResourceId => "Field.Strings.DocAutomationIds";
	}
}
