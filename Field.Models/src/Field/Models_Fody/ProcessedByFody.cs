/*
 * Holds two internal string constants and no other members.
 */
namespace Field.Models_Fody
{
    class ProcessedByFody
    {
        internal const string FodyVersion = "6.1.1.0";
        internal const string PropertyChanged = "3.2.8.0";
    }
}
