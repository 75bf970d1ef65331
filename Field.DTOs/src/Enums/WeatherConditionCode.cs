/*
 * Weather condition codes, with separate day and night members for clear, mostly clear, partly
 * cloudy and smoke conditions; Undefined is zero.
 */
namespace Field.DTOs.Enums
{
    public enum WeatherConditionCode
    {
        Undefined,
        ClearDay,
        ClearNight,
        MostlyClearDay,
        MostlyClearNight,
        PartlyCloudyDay,
        PartlyCloudyNight,
        MostlyCloudy,
        Overcast,
        Drizzle,
        Fog,
        HailSleet,
        Rain,
        SmokeDay,
        SmokeNight,
        Snow,
        Thunderstorm,
        Wind,
        WintryMix
    }
}
