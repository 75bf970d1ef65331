namespace Field.Mobile.Common.Converters
{
    // The XAML of this part and of the modules names these converters in
    // Field.Mobile.Common.Converters; DralaRix.Forms holds them, so each one here is that converter.

    public class AttachmentTypeToIconFileConverter : DralaRix.Forms.Converters.AttachmentTypeToIconFileConverter { }

    public class BooleanNegatedConverter : DralaRix.Forms.Converters.BooleanNegatedConverter { }

    public class BooleanToTextConverter : DralaRix.Forms.Converters.BooleanToTextConverter { }

    public class NullToBooleanConverter : DralaRix.Forms.Converters.NullToBooleanConverter { }

    public class StringNullOrEmptyToBooleanConverter : DralaRix.Forms.Converters.StringNullOrEmptyToBooleanConverter { }

    public class TeamDateTimeConverter : DralaRix.Forms.Converters.TeamDateTimeConverter { }
}
