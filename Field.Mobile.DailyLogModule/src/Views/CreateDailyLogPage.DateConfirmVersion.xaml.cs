/*
 * Makes choosing a date on the page's nullable date picker ask the user to confirm it, then writes
 * the result into the binding context's CreateDailyLogDto.Date by reflection. A cleared picker
 * only shows a toast and writes nothing.
 */
using Field.Strings;
using Prism.Mvvm;
using Prism.Unity;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DailyLogModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreateDailyLogPage
    {
        public CreateDailyLogPage()
        {
            InitializeComponent();

            // Resolved once from the Prism container when the page is built, and captured by the
            // handler below.
            var dialogService = PrismApplicationBase.Current.Container().Resolve<IDialogService>();
            NullableDatePicker.DateSelected += (async (sender, args) =>
            {
                if (args.Date == null)
                {
                    await dialogService.Toast.Display("No date selected.");
                    return;
                }
                // Converts to local time and drops the time of day, so 14:30 local becomes
                // midnight of that day.
                var date = args.Date.Value.LocalDateTime.Date;

                if (await dialogService.ShowConfirmAsync(Labels.CHANGE_DAILY_LOG_DATE_TITLE,
                    $"{Labels.CHANGE_DAILY_LOG_DATE_DESC} {date.ToString("d")}"))
                {
                    // A binding context without a CreateDailyLogDto property gets no write.
                    var propInfo = BindingContext.GetType().GetProperty("CreateDailyLogDto");
                    if (propInfo == null)
                        return;

                    BindingContext.GetType().GetProperty("CreateDailyLogDto")
                        .PropertyType.GetProperty("Date")
                        .SetValue(BindingContext.GetType().GetProperty("CreateDailyLogDto").GetValue(BindingContext),
                            date);
                }
                else
                {
                    // Declining sets the date to today rather than keeping the earlier value.
                    BindingContext.GetType().GetProperty("CreateDailyLogDto")
                        .PropertyType.GetProperty("Date")
                        .SetValue(BindingContext.GetType().GetProperty("CreateDailyLogDto").GetValue(BindingContext),
                            System.DateTime.Today);
                }
            });
        }
    }
}
