namespace Field.Mobile.DailyLogModule_Fody
{
    // Implements PropertyChanged fody properties.
    // Some properties are overridden when Fody is run, this is done to create the Changed events
    //     for every property.This allows the properties to act like fully fledged properties
    //     in MVVM frameworks, however is not required.

    // This class is used when Fody is not run, as a developer convenience and avoids any MissingMethodException's
    // https://github.com/Fody/PropertyChanged/wiki/ProcessedByFody
    // https://github.com/Fody/PropertyChanged#ignoring-methods
    internal class ProcessedByFody
    {
        /// <summary>
        /// Reports the Fody and PropertyChanged versions. Update these when the packages change.
        /// </summary>
        internal const string FodyVersion = "6.1.1.0";

        internal const string PropertyChanged = "3.2.8.0";
    }
}
