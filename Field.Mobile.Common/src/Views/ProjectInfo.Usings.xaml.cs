using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.ViewModels;
using Prism.Ioc;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views
{
    public partial class ProjectInfo : ContentPage
    {
    }
}
