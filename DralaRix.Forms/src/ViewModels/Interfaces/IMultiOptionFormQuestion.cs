/*
 * Adds a list of LookupItem value options to the form question contract.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace DralaRix.Forms.ViewModels.Interfaces
{
    public interface IMultiOptionFormQuestion : IFormQuestion, INotifyPropertyChanged
    {
        List<LookupItem> ValueOptions { get; set; }
    }
}
