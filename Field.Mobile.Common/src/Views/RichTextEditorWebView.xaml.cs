/*
 * Hosts a Quill-based rich text editor in a WebView and connects it to a RichTextEditorViewModel.
 * When the view model publishes HtmlText, the page builds one HTML document from three embedded
 * resources and a localized container wrapping that text, then loads it. The IsBack, IsSaving,
 * ShouldStateRestore and HasTextLimit flags trigger JavaScript calls on the main thread. Text read
 * back through GetRichText is passed to the matching view model command. Outgoing navigations are
 * cancelled and handed to the system launcher.
 */
using Field.Mobile.Common.Models;
using Field.Mobile.Common.ViewModels;
using Field.Strings;
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RichTextEditorWebView : ContentPage
    {
        private RichTextEditorViewModel _viewModel;
        private string _htmlResource = "Field.Mobile.Common.Resources.QuillRichTextEditor.html";
        private string _javaScriptResource = "Field.Mobile.Common.Resources.quill.js";
        private string _cssResource = "Field.Mobile.Common.Resources.quill.txt";

        public RichTextEditorWebView()
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);

            Device.BeginInvokeOnMainThread(() =>
            {
                webview.Navigating += async (s, e) =>
                {
                    // On iOS, navigations whose URL does not start with "http" are let through,
                    // such as loading the HtmlWebViewSource. On other platforms every navigation
                    // reaches the cancel-and-launch path below.
                    if (Device.RuntimePlatform == Device.iOS && !e.Url.StartsWith("http"))
                        return;

                    var uri = new Uri(e.Url);
                    // Any http link is opened outside the app and never loaded inside the editor
                    // view; the load is cancelled before the await, while the event is still
                    // being raised.
                    e.Cancel = true;
                    await Launcher.TryOpenAsync(uri);
                };
            });
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Unsubscribing first means a replaced view model no longer drives this page.
            if (_viewModel != null)
            {
                _viewModel.PropertyChanged -= OnViewModelPropertyChanged;
            }

            // A binding context of any other type leaves _viewModel null, which is why the
            // commands below are invoked with ?.
            _viewModel = BindingContext as RichTextEditorViewModel;
            if (_viewModel != null)
            {
                _viewModel.PropertyChanged += OnViewModelPropertyChanged;
            }
        }

        private void OnViewModelPropertyChanged(object s, PropertyChangedEventArgs e)
        {
            // Each branch acts only when its flag becomes true; setting a flag back to false does
            // nothing here.
            if (e.PropertyName == nameof(_viewModel.HtmlText) && _viewModel.HtmlText != null)
            {
                // The localized format string receives the view model's HTML in its {0} slot.
                var editorContainer = string.Format(FieldLocalization.QuillEditorContainer, _viewModel.HtmlText);
                var htmlResourceText = GetResourceFileText(_htmlResource);
                var javaScriptResourceText = GetResourceFileText(_javaScriptResource);
                var cssResourceText = GetResourceFileText(_cssResource);

                // A missing resource yields an empty string, so the WebView then keeps whatever
                // source it already had.
                if (string.IsNullOrEmpty(editorContainer) ||
                    string.IsNullOrEmpty(htmlResourceText) ||
                    string.IsNullOrEmpty(javaScriptResourceText) ||
                    string.IsNullOrEmpty(cssResourceText))
                    return;

                // The editor container is inserted last. Placeholder text inside the user's own
                // HTML is therefore never mistaken for the script or style slots.
                htmlResourceText = htmlResourceText.Replace("<!-- Quill js -->", javaScriptResourceText);
                htmlResourceText = htmlResourceText.Replace("<!-- Quill css -->", cssResourceText);
                htmlResourceText = htmlResourceText.Replace("<!-- Editor container -->", editorContainer);

                webview.Source = new HtmlWebViewSource { Html = htmlResourceText };
            }
            else if (e.PropertyName == nameof(_viewModel.IsBack) && _viewModel.IsBack)
            {
                GoBack();
            }
            else if (e.PropertyName == nameof(_viewModel.IsSaving) && _viewModel.IsSaving)
            {
                SaveRichText();
            }
            else if (e.PropertyName == nameof(_viewModel.HasTextLimit) && _viewModel.HasTextLimit)
            {
                SetTextLimit();
            }
            else if (e.PropertyName == nameof(_viewModel.ShouldStateRestore) && _viewModel.ShouldStateRestore)
            {
                SaveRichText(true);
            }
        }

        private string GetResourceFileText(string resourceFile)
        {
            // Stays empty when the named resource is not in the assembly, which the caller treats
            // as failure.
            string text = "";

            var assembly = typeof(RichTextEditorWebView).GetTypeInfo().Assembly;
            Stream stream = assembly.GetManifestResourceStream(resourceFile);
            if (stream != null)
            {
                using (var reader = new System.IO.StreamReader(stream))
                {
                    text = reader.ReadToEnd();
                }
            }

            return text;
        }

        private void SetTextLimit()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                // Script errors are swallowed, so a page without the function simply gets no
                // limit.
                try 
                { 
                    await webview.EvaluateJavaScriptAsync("SetTextLimit();");
                }
                catch(Exception)
                {
                }
            });
        }

        private void GoBack()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                // GetRichText swallows script failures, so the command can receive a RichText with
                // null fields.
                var richText = await GetRichText();
                _viewModel?.ConfirmGoBackCommand.Execute(richText);
            });
        }

        private void SaveRichText(bool saveForStateRestore = false)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                var richText = await GetRichText();
                // Both paths read the editor the same way and differ only in which command
                // receives the result.
                if (!saveForStateRestore)
                {
                    _viewModel?.SaveCommand.Execute(richText);
                }
                else
                {
                    _viewModel?.SaveForStateRestoreCommand.Execute(richText);
                }
            });
        }

        private async Task<RichText> GetRichText()
        {
            // Null fields are the result whenever the editor is judged empty or the scripts fail.
            var richText = new RichText { HtmlText = null, Text = null };
            string htmlText = string.Empty;
            string text = string.Empty;
            try
            {
                // If the first call throws, text stays empty and the result is reported as empty.
                htmlText = await webview.EvaluateJavaScriptAsync("GetRichText();");
                text = await webview.EvaluateJavaScriptAsync("GetText();");
            }
            catch (Exception)
            {
            }
            finally
            {
                htmlText = htmlText != null ? Regex.Unescape(htmlText) : null;
                // Empty strings and the exact markup "<p><br></p>" all count as no content.
                if (!string.IsNullOrEmpty(text) && !string.IsNullOrEmpty(htmlText) && htmlText != "<p><br></p>")
                {
                    // The last two characters are dropped: a 5-character result keeps its first 3,
                    // while results of 2 characters or fewer are kept whole.
                    richText.Text = text.Length > 2 ? text.Substring(0, text.Length - 2) : text;
                    richText.Text = Regex.Unescape(richText.Text);
                    richText.HtmlText = htmlText;
                }
            }

            return richText;
        }
    }
}
