/*
 * Turns a CreateEditMode bound value into a localized page title for create, edit or draft-edit
 * screens; it only works one way, because converting back throws.
 */
using Field.Mobile.Common.Enums;
using Field.Strings;
using System;
using Xamarin.Forms;

namespace Field.Mobile.IssueModule.Converters
{
    public class CreateEditModeToTitleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null yields null, not an empty string; a value that cannot unbox to CreateEditMode
            // throws on the cast below.
            if (value == null) return null;

            var mode = (CreateEditMode)value;

            // Modes outside the three cases return this empty string; the chosen resource string
            // is returned as stored, with no formatting applied here.
            string result = string.Empty;
            switch (mode)
            {
                case CreateEditMode.Create:
                    result = IssueLocalization.NewIssue_Format;
                    break;
                case CreateEditMode.Edit:
                    result = IssueLocalization.EditIssue_Format;
                    break;
                case CreateEditMode.EditDraft:
                    result = IssueLocalization.DraftIssue_Format;
                    break;
            }

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
