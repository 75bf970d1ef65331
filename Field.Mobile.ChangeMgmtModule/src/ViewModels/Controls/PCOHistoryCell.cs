/*
 * Display model for one entry in a PCO's history list, formatting the acting user and the entry
 * date for the cell.
 */
using System;
using PropertyChanged;
using System.Diagnostics.CodeAnalysis;
using Field.Strings;

namespace Field.Mobile.ChangeMgmtModule.ViewModels.Controls
{
    [AddINotifyPropertyChangedInterface]
    [ExcludeFromCodeCoverage]

    public class PCOHistoryCell
    {
       
        #region Properties
        public string HistoryAction { get; set; }

        public string HistorySummary { get; set; }
               
        public DateTime HistoryDateTime { get; set; }

        public string UserFullName { get; set; }

        public string UserOrganization { get; set; }

        /// <summary>
        /// A blank or whitespace name falls back to the localized Unknown text, and a blank
        /// organization is left out; " Jo " with "Ops " gives "Jo (Ops)".
        /// </summary>
        public string NameAndOrg
        {
            get
            {
                string fullName = !string.IsNullOrWhiteSpace(UserFullName) ? UserFullName.Trim() : FieldLocalization.Unknown;
                string companyName = !string.IsNullOrWhiteSpace(UserOrganization) ? $" ({UserOrganization.Trim()})" : string.Empty;

                string fullNameAndCompanyName = $"{fullName}{companyName}";

                return fullNameAndCompanyName;
            }
        }

        /// <summary>
        /// Shows an abbreviated month, the day without a leading zero and a four-digit year, in the
        /// current culture.
        /// </summary>
        public string HistoryDateDisplay => $"{new DateTimeOffset(HistoryDateTime):MMM d, yyyy}";
        #endregion
    }
}
