/*
 * Holds the title and icon source for one entry in a navigation list, as a plain data object with
 * settable properties.
 */
using Prism.Navigation;
using Prism.Mvvm;
using Prism.Services;
using Xamarin.Forms;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using System.Runtime.CompilerServices;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Unity;

namespace Field.Mobile.Common.ViewModels
{
    public class NavigationListItem
    {
        public string Title { get; set; }
        public string IconSource { get; set; }
    }
}
