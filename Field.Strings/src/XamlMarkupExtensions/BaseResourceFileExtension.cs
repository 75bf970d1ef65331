/*
 * XAML markup extension base that turns its Text key into a string from the resource set named by
 * each subclass's ResourceId, searched in the generic type's assembly under PlatformCulture's
 * current culture. A null Text gives an empty string, and a missing resource file is logged to
 * debug output and also gives empty.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Resources;
using DralaRix.Common.Localization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Strings.XamlMarkupExtensions
{
	[ContentProperty("Text")]
	public abstract class BaseResourceFileExtension<TExtensionType> : IMarkupExtension
	{
		
		protected abstract string ResourceId { get; }

		// string to get translated
		public string Text { get; set; }

		/// <summary>
		/// This function is called for every usage of our markup extension
		/// </summary>
		public object ProvideValue(IServiceProvider serviceProvider)
		{
			if (Text == null)
				return "";

			// A new ResourceManager is built on every call, and the generic type argument only
			// chooses which assembly is searched.
			ResourceManager rm = new ResourceManager(ResourceId, typeof(TExtensionType).GetTypeInfo().Assembly);

			string result= string.Empty;
			try
			{
				// An unknown key makes GetString return null, not throw, so null can come back;
				// only FileNotFoundException is caught here.
				result = rm.GetString(Text, PlatformCulture.CurrentCultureInfo);
			}
			catch (FileNotFoundException  e)
			{
				Debug.WriteLine(e.Message);
				Debug.WriteLine("Key '" + Text + "' was not found in resources '" +ResourceId + "' for culture '" + PlatformCulture.CurrentCultureInfo.Name + "'.");
			}

			return result;
		}
	}
}
