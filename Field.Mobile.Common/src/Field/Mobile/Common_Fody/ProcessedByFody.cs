/*
 * Holds two internal string constants recording the Fody and PropertyChanged versions.
 */
namespace Field.Mobile.Common_Fody
{
    class ProcessedByFody
    {
        internal const string FodyVersion = "6.1.1.0";
        internal const string PropertyChanged = "3.2.8.0";
    }
}
