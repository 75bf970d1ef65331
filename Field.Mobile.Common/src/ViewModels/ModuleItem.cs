/*
 * Wraps one hosted module item with a custom module name and a selection flag, and exposes a
 * property-change event.
 */
using Field.Mobile.Common.Services.Interfaces;
using PropertyChanged;
using System.ComponentModel;

namespace Field.Mobile.Common.ViewModels
{
    public class ModuleItem : INotifyPropertyChanged
    {
        public string CustomModuleName { get; set; }
        public bool IsSelected { get; set; }
        public IHostedModuleItem Item { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
