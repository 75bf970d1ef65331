/*
 * Checks that localized strings reach Xamarin.Forms XAML through the Field.Strings markup
 * extensions, and that a list's empty-state title format takes the module name.
 */
using Field.Strings;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xunit;

namespace Field.Tests
{
    public class StringsTests
    {
        [Fact]
        public void XamlMarkupExtensionsGiveTheResxValues()
        {
            FormsPlatform.Init();
            // The first label passes its key positionally and the second names it through Text, so
            // both forms of the extension are checked.
            var layout = new StackLayout().LoadFromXaml(
                "<StackLayout xmlns=\"http://xamarin.com/schemas/2014/forms\" " +
                "xmlns:xamlMarkupExtensions=\"clr-namespace:Field.Strings.XamlMarkupExtensions;assembly=Field.Strings\">" +
                "<Label Text=\"{xamlMarkupExtensions:ChangeMgmtLocalization AddOn}\" />" +
                "<Label Text=\"{xamlMarkupExtensions:FieldLocalization Text=Dont_Save}\" />" +
                "</StackLayout>");

            Assert.Equal("Add-On", ((Label)layout.Children[0]).Text);
            Assert.Equal("Don't Save", ((Label)layout.Children[1]).Text);
            // Comparing against the resource property as well as the literal ties the extension to
            // the same lookup the code uses.
            Assert.Equal(FieldLocalization.Dont_Save, ((Label)layout.Children[1]).Text);
        }

        [Fact]
        public void ListEmptyStateFormatsTakeTheModuleName()
        {
            // With "Issues" as argument 0, the format yields "No Issues found".
            Assert.Equal("No Issues found", string.Format(IssueLocalization.EmptyIssuesTitle_Format, "Issues"));
        }
    }
}
