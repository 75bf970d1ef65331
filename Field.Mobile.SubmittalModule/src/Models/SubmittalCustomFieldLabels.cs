/*
 * Resolves the upper-case captions for eight submittal people and due-date fields. A custom string
 * is used when one is supplied for the field, and otherwise an all-caps localized default. The
 * constructor calls GetFieldDisplayString once per field and keeps the results, so the properties
 * reflect the resources only as they were at construction. The change-notification attribute lets
 * views react if a caption is later reassigned.
 */
using Field.Models;
using Field.Strings;
using PropertyChanged;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Field.Mobile.SubmittalModule.Models
{
    [AddINotifyPropertyChangedInterface]
    public class SubmittalCustomFieldLabels
    {
        public string Submitter { get; set; }
        public string DueToSubmitter { get; set; }
        public string DueFromSubmitter { get; set; }
        public string Reviewer { get; set; }
        public string Approver { get; set; }
        public string DueToApprover { get; set; }
        public string DueFromApprover { get; set; }
        public string DueOnSiteBy { get; set; }

        /// <summary>
        /// Each of the eight lookups scans resourceStrings from the start. A null list makes every
        /// caption fall back to its localized default.
        /// </summary>
        public SubmittalCustomFieldLabels(List<CustomResourceString> resourceStrings)
        {
            Submitter = GetFieldDisplayString(Field.Models.SubmittalField.Submitter, resourceStrings);
            DueToSubmitter = GetFieldDisplayString(Field.Models.SubmittalField.DueToSubmitter, resourceStrings);
            DueFromSubmitter = GetFieldDisplayString(Field.Models.SubmittalField.DueFromSubmitter, resourceStrings);
            Reviewer = GetFieldDisplayString(Field.Models.SubmittalField.Reviewer, resourceStrings);
            Approver = GetFieldDisplayString(Field.Models.SubmittalField.Approver, resourceStrings);
            DueToApprover = GetFieldDisplayString(Field.Models.SubmittalField.DueToApprover, resourceStrings);
            DueFromApprover = GetFieldDisplayString(Field.Models.SubmittalField.DueFromApprover, resourceStrings);
            DueOnSiteBy = GetFieldDisplayString(Field.Models.SubmittalField.DueOnSiteBy, resourceStrings);
        }

        public string GetFieldDisplayString(Field.Models.SubmittalField field, List<CustomResourceString> resources)
        {
            // PropertyName must equal the enum member name exactly. For example, DueOnSiteBy
            // matches "DueOnSiteBy" but not "dueOnSiteBy", and the first match in list order is
            // used.
            var resource = resources?.FirstOrDefault(x => x.PropertyName == field.ToString());
            if (resource != null)
                return resource.CustomValue.ToUpper();

            // The defaults come from the _AllCaps resources so their casing matches the
            // upper-cased custom values above.
            switch (field)
            {
                case Field.Models.SubmittalField.Approver:
                    return SubmittalLocalization.Approver_AllCaps;
                case Field.Models.SubmittalField.Reviewer:
                    return SubmittalLocalization.Reviewer_AllCaps;
                case Field.Models.SubmittalField.Submitter:
                    return SubmittalLocalization.Submitter_AllCaps;
                case Field.Models.SubmittalField.DueFromApprover:
                    return SubmittalLocalization.DueFromApprover_AllCaps;
                case Field.Models.SubmittalField.DueFromSubmitter:
                    return SubmittalLocalization.DueFromSubmitter_AllCaps;
                case Field.Models.SubmittalField.DueToApprover:
                    return SubmittalLocalization.DueToApprover_AllCaps;
                case Field.Models.SubmittalField.DueToSubmitter:
                    return SubmittalLocalization.DueToSubmitter_AllCaps;
                case Field.Models.SubmittalField.DueOnSiteBy:
                    return SubmittalLocalization.DueOnSiteBy_AllCaps;
                // A field value with no case here, such as an out-of-range cast, produces an empty
                // caption.
                default:
                    return string.Empty;
            }
        }
    }
}
