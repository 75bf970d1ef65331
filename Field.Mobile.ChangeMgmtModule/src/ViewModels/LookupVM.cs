/*
 * Holds one lookup entry's display text, code, id and extra data, with property-change
 * notifications woven in.
 */
using PropertyChanged;

namespace Field.Mobile.ChangeMgmtModule.ViewModels
{
    [AddINotifyPropertyChangedInterface]
    public class LookupVM
    {
        public string Display { get; set; }
        public string Code { get; set; }
        public string Id { get; set; }
        /// <summary>
        /// Untyped, so readers must cast it back to whatever type was stored.
        /// </summary>
        public object AdditionalLookupData { get; set; }
    }
}
