/*
 * Resolves the display label for each submittal state, preferring a custom resource string whose
 * PropertyName matches the state's enum name and otherwise falling back to the built-in localized
 * text. The constructor resolves five states once into bindable properties, while the shared
 * method also covers Closed, Draft and Reissued for direct callers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PropertyChanged;
using Field.Models;
using Field.Strings;

namespace Field.Mobile.SubmittalModule.Models
{
    /// <summary>
    /// The attribute makes each label setter raise a change notification for bound views.
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class SubmittalCustomStateLabels
    {
        public string Issued { get; set; }
        public string Submitted { get; set; }
        public string InReview { get; set; }
        public string Approved { get; set; }
        public string Rejected { get; set; }

        /// <summary>
        /// A null or empty list leaves every label at its localized default.
        /// </summary>
        public SubmittalCustomStateLabels(List<CustomResourceString> resources)
        {
            Issued = GetStateDisplayString(SubmittalState.Issued, resources);
            Submitted = GetStateDisplayString(SubmittalState.Submitted, resources);
            InReview = GetStateDisplayString(SubmittalState.InReview, resources);
            // Approved reads the Approved override, so a custom label must be stored
            // under that name.
            Approved = GetStateDisplayString(SubmittalState.Approved, resources);
            Rejected = GetStateDisplayString(SubmittalState.Rejected, resources);
        }

        public string GetStateDisplayString(SubmittalState state, List<CustomResourceString> resources)
        {
            // Matching is an exact, case-sensitive comparison with the enum name (for example
            // "InReview"), and the first duplicate wins. A matching override with a null
            // CustomValue returns null, not the default.
            var strOverride = resources?.FirstOrDefault(x => x.PropertyName == state.ToString());
            if (strOverride != null)
                return strOverride.CustomValue;

            switch (state)
            {
                case SubmittalState.Approved: return SubmittalLocalization.Approved;
                case SubmittalState.Closed: return SubmittalLocalization.Closed;
                case SubmittalState.Draft: return FieldLocalization.Draft;
                case SubmittalState.InReview: return SubmittalLocalization.InReview;
                case SubmittalState.Issued: return SubmittalLocalization.Issued;
                case SubmittalState.Reissued: return SubmittalLocalization.Reissued;
                case SubmittalState.Rejected: return SubmittalLocalization.Rejected;
                case SubmittalState.Submitted: return SubmittalLocalization.Submitted;
                // Any state without a case, such as a newly added enum value, gets an empty label.
                default: return String.Empty;
            }
        }
    }
}
