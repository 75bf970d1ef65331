/*
 * Holds one weather summary row that belongs to a daily log, stored through sqlite-net and
 * bindable through change notifications. MapFromDto builds an instance from a transfer object. It
 * copies each reading field by field and flattens the station's location description into one
 * string. Each setter compares the incoming value with its backing field before storing it and
 * raising PropertyChanged through OnPropertyChanged. Equality and hashing use Id alone, so two
 * instances with the same Id are equal whatever readings they hold. Metric and imperial readings
 * sit side by side in separate properties, and nothing here converts one into the other.
 */
using System;
using SQLite;

namespace Field.Models
{
    /// <summary>
    /// sqlite-net reads this attribute to map the class to the table named by TableName. Renaming
    /// that constant changes which table rows are read from and written to.
    /// </summary>
    [SQLite.Table(TableName)]
    public class DailyLogCapturedWeatherSummary : ModelBase, IEquatable<DailyLogCapturedWeatherSummary>, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Declared with new, so it hides any inherited member of the same name. Because the class
        /// lists INotifyPropertyChanged itself, bindings made through that interface reach this
        /// event. Code that holds a ModelBase-typed reference reaches the base member instead.
        /// </summary>
        public new event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Shared by the Table attribute above, so the mapped table name is defined in this one
        /// place.
        /// </summary>
        public const string TableName = "DailyLogCapturedWeatherSummary";
        /// <summary>
        /// Copies the delegate into a local before the null check. A handler removed on another
        /// thread between the check and the call then cannot leave a null to invoke. With no
        /// subscribers the call does nothing.
        /// </summary>
        protected void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs eventArgs) { System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged; if (handler != null) handler(this, eventArgs); }
        
        /// <summary>
        /// The backing fields carry DebuggerBrowsable Never, so debugger variable windows show the
        /// properties rather than these fields.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] private string id; 
        /// <summary>
        /// Id is the only key used by Equals and GetHashCode. Changing it while the instance is in
        /// a HashSet or is a dictionary key leaves it stored under its old hash, where lookups no
        /// longer find it.
        /// </summary>
        public string Id
        {
            get
            {
                return id;
            }
            set
            {
                // The ordinal comparison treats values that differ only in case, such as "a1" and
                // "A1", as a change. Assigning null when the field is already null returns early
                // without storing or notifying.
                if ((string.Equals(id, value, StringComparison.Ordinal))) return; id = (value); OnPropertyChanged(PropertyChangedExtensions.Id);  OnPropertyChanged(PropertyChangedExtensions.Id);  OnPropertyChanged(PropertyChangedExtensions.Id);  OnPropertyChanged(PropertyChangedExtensions.Id);
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] private long dailyLogId; 
        /// <summary>
        /// Copied from the DTO's DailyLogId and printed by ToString. It takes no part in equality,
        /// so summaries under different logs that share an Id still compare equal.
        /// </summary>
        public long DailyLogId
        {
            get
            {
                return dailyLogId;
            }
            set
            {
                // Plain long comparison: assigning the number already held returns before any
                // notification.
                if ((dailyLogId == (value))) return; dailyLogId = (value); OnPropertyChanged(PropertyChangedExtensions.DailyLogId);  OnPropertyChanged(PropertyChangedExtensions.DailyLogId);  OnPropertyChanged(PropertyChangedExtensions.DailyLogId);  OnPropertyChanged(PropertyChangedExtensions.DailyLogId);
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] private bool useImperialUnits; 
        /// <summary>
        /// Only a flag carried over from the DTO. No getter in this class uses it to choose between
        /// the metric and imperial properties.
        /// </summary>
        public bool UseImperialUnits
        {
            get
            {
                return useImperialUnits;
            }
            set
            {
                if ((useImperialUnits == (value))) return; useImperialUnits = (value); OnPropertyChanged(PropertyChangedExtensions.UseImperialUnits);  OnPropertyChanged(PropertyChangedExtensions.UseImperialUnits);  OnPropertyChanged(PropertyChangedExtensions.UseImperialUnits);  OnPropertyChanged(PropertyChangedExtensions.UseImperialUnits);
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] private System.DateTimeOffset dateTime; 
        /// <summary>
        /// Inside this class the bare name DateTime refers to this property, not to
        /// System.DateTime. The setter therefore names the type as global::System.DateTimeOffset,
        /// which resolves regardless of this property.
        /// </summary>
        public System.DateTimeOffset DateTime
        {
            get
            {
                return dateTime;
            }
            set
            {
                // DateTimeOffset.Equals compares UTC instants. 10:00 at +02:00 and 08:00 at +00:00
                // count as equal, so the earlier value and its offset are kept. Only a different
                // instant replaces the stored value.
                if ((global::System.DateTimeOffset.Equals(dateTime, value))) return; dateTime = (value); OnPropertyChanged(PropertyChangedExtensions.DateTime);  OnPropertyChanged(PropertyChangedExtensions.DateTime);  OnPropertyChanged(PropertyChangedExtensions.DateTime);  OnPropertyChanged(PropertyChangedExtensions.DateTime);
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] private string description; 
        /// <summary>
        /// Text copied from the DTO. ToString prints it after the double dash.
        /// </summary>
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                if ((string.Equals(description, value, StringComparison.Ordinal))) return; description = (value); OnPropertyChanged(PropertyChangedExtensions.Description);  OnPropertyChanged(PropertyChangedExtensions.Description);  OnPropertyChanged(PropertyChangedExtensions.Description);  OnPropertyChanged(PropertyChangedExtensions.Description);
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] private Field.DTOs.Enums.WeatherConditionCode conditionCode; 
        /// <summary>
        /// Enum value from Field.DTOs.Enums, compared in the setter by its underlying numeric
        /// value.
        /// </summary>
        public Field.DTOs.Enums.WeatherConditionCode ConditionCode
        {
            get
            {
                return conditionCode;
            }
            set
            {
                if ((conditionCode == (value))) return; conditionCode = (value); OnPropertyChanged(PropertyChangedExtensions.ConditionCode);  OnPropertyChanged(PropertyChangedExtensions.ConditionCode);  OnPropertyChanged(PropertyChangedExtensions.ConditionCode);  OnPropertyChanged(PropertyChangedExtensions.ConditionCode);
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] private double? minTemperatureC; 
        /// <summary>
        /// Celsius values are double? while the Fahrenheit minimum and maximum are long?.
        /// MapFromDto copies each side straight from the DTO, and no rounding happens here.
        /// </summary>
        public double ? MinTemperatureC
        {
            get
            {
                return minTemperatureC;
            }
            set
            {
                // Nullable.Equals treats two nulls as equal and otherwise compares the values.
                // Going from null to 5.0 is a change; 5.0 to 5.0 is not. Because double equality
                // counts NaN as equal to itself, NaN to NaN is not a change either. The field is
                // written only inside the if.
                if (!Nullable.Equals(MinTemperatureC, value)) { minTemperatureC = (value); OnPropertyChanged(PropertyChangedExtensions.MinTemperatureC); }  OnPropertyChanged(PropertyChangedExtensions.MinTemperatureC);  OnPropertyChanged(PropertyChangedExtensions.MinTemperatureC);  OnPropertyChanged(PropertyChangedExtensions.MinTemperatureC);
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] private long? minTemperatureF; 
        /// <summary>
        /// Whole-number Fahrenheit, held as long?. Null means the DTO supplied no value.
        /// </summary>
        public long ? MinTemperatureF
        {
            get
            {
                return minTemperatureF;
            }
            set
            {
                // Same Nullable.Equals test as the Celsius property: the backing field changes
                // only when the values differ, with two nulls counting as equal.
                if (!Nullable.Equals(MinTemperatureF, value)) { minTemperatureF = (value); OnPropertyChanged(PropertyChangedExtensions.MinTemperatureF); }  OnPropertyChanged(PropertyChangedExtensions.MinTemperatureF);  OnPropertyChanged(PropertyChangedExtensions.MinTemperatureF);  OnPropertyChanged(PropertyChangedExtensions.MinTemperatureF);
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] private double? maxTemperatureC; 
        public double ? MaxTemperatureC
        {
            get
            {
                return maxTemperatureC;
            }
            set
            {
                if (!Nullable.Equals(MaxTemperatureC, value)) { maxTemperatureC = (value); OnPropertyChanged(PropertyChangedExtensions.MaxTemperatureC); }  OnPropertyChanged(PropertyChangedExtensions.MaxTemperatureC);  OnPropertyChanged(PropertyChangedExtensions.MaxTemperatureC);  OnPropertyChanged(PropertyChangedExtensions.MaxTemperatureC);
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] private long? maxTemperatureF; 
        public long ? MaxTemperatureF
        {
            get
            {
                return maxTemperatureF;
            }
            set
            {
                if (!Nullable.Equals(MaxTemperatureF, value)) { maxTemperatureF = (value); OnPropertyChanged(PropertyChangedExtensions.MaxTemperatureF); }  OnPropertyChanged(PropertyChangedExtensions.MaxTemperatureF);  OnPropertyChanged(PropertyChangedExtensions.MaxTemperatureF);  OnPropertyChanged(PropertyChangedExtensions.MaxTemperatureF);
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] private double? avgTemperatureC; 
        /// <summary>
        /// Average Celsius, copied unchanged from the DTO alongside its Fahrenheit counterpart.
        /// </summary>
        public double ? AvgTemperatureC
        {
            get
            {
                return avgTemperatureC;
            }
            set
            {
                if (!Nullable.Equals(AvgTemperatureC, value)) { avgTemperatureC = (value); OnPropertyChanged(PropertyChangedExtensions.AvgTemperatureC); }  OnPropertyChanged(PropertyChangedExtensions.AvgTemperatureC);  OnPropertyChanged(PropertyChangedExtensions.AvgTemperatureC);  OnPropertyChanged(PropertyChangedExtensions.AvgTemperatureC);
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] private double? avgTemperatureF; 
        /// <summary>
        /// Unlike the minimum and maximum Fahrenheit properties, the average is a double?. It is
        /// the temperature ToString prints.
        /// </summary>
        public double ? AvgTemperatureF
        {
            get
            {
                return avgTemperatureF;
            }
            set
            {
                if (!Nullable.Equals(AvgTemperatureF, value)) { avgTemperatureF = (value); OnPropertyChanged(PropertyChangedExtensions.AvgTemperatureF); }  OnPropertyChanged(PropertyChangedExtensions.AvgTemperatureF);  OnPropertyChanged(PropertyChangedExtensions.AvgTemperatureF);  OnPropertyChanged(PropertyChangedExtensions.AvgTemperatureF);
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] private double? precipitationMM; 
        /// <summary>
        /// Millimetre amount. The inch amount below is a separate value, and MapFromDto copies both
        /// unchanged.
        /// </summary>
        public double ? PrecipitationMM
        {
            get
            {
                return precipitationMM;
            }
            set
            {
                if (!Nullable.Equals(PrecipitationMM, value)) { precipitationMM = (value); OnPropertyChanged(PropertyChangedExtensions.PrecipitationMM); }  OnPropertyChanged(PropertyChangedExtensions.PrecipitationMM);  OnPropertyChanged(PropertyChangedExtensions.PrecipitationMM);  OnPropertyChanged(PropertyChangedExtensions.PrecipitationMM);
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] private double? precipitationIN; 
        /// <summary>
        /// Inch amount, copied from the DTO rather than derived from PrecipitationMM.
        /// </summary>
        public double ? PrecipitationIN
        {
            get
            {
                return precipitationIN;
            }
            set
            {
                if (!Nullable.Equals(PrecipitationIN, value)) { precipitationIN = (value); OnPropertyChanged(PropertyChangedExtensions.PrecipitationIN); }  OnPropertyChanged(PropertyChangedExtensions.PrecipitationIN);  OnPropertyChanged(PropertyChangedExtensions.PrecipitationIN);  OnPropertyChanged(PropertyChangedExtensions.PrecipitationIN);
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] private double? minWindSpeedKPH; 
        /// <summary>
        /// The wind speed values come in kilometre and mile pairs for minimum, maximum and average.
        /// Each of the six is an independent double? set from its own DTO member.
        /// </summary>
        public double ? MinWindSpeedKPH
        {
            get
            {
                return minWindSpeedKPH;
            }
            set
            {
                if (!Nullable.Equals(MinWindSpeedKPH, value)) { minWindSpeedKPH = (value); OnPropertyChanged(PropertyChangedExtensions.MinWindSpeedKPH); }  OnPropertyChanged(PropertyChangedExtensions.MinWindSpeedKPH);  OnPropertyChanged(PropertyChangedExtensions.MinWindSpeedKPH);  OnPropertyChanged(PropertyChangedExtensions.MinWindSpeedKPH);
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] private double? minWindSpeedMPH; 
        public double ? MinWindSpeedMPH
        {
            get
            {
                return minWindSpeedMPH;
            }
            set
            {
                if (!Nullable.Equals(MinWindSpeedMPH, value)) { minWindSpeedMPH = (value); OnPropertyChanged(PropertyChangedExtensions.MinWindSpeedMPH); }  OnPropertyChanged(PropertyChangedExtensions.MinWindSpeedMPH);  OnPropertyChanged(PropertyChangedExtensions.MinWindSpeedMPH);  OnPropertyChanged(PropertyChangedExtensions.MinWindSpeedMPH);
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] private double? maxWindSpeedKPH; 
        public double ? MaxWindSpeedKPH
        {
            get
            {
                return maxWindSpeedKPH;
            }
            set
            {
                // The stored value changes only when Nullable.Equals reports a difference, so
                // assigning the current maximum again leaves the field untouched.
                if (!Nullable.Equals(MaxWindSpeedKPH, value)) { maxWindSpeedKPH = (value); OnPropertyChanged(PropertyChangedExtensions.MaxWindSpeedKPH); }  OnPropertyChanged(PropertyChangedExtensions.MaxWindSpeedKPH);  OnPropertyChanged(PropertyChangedExtensions.MaxWindSpeedKPH);  OnPropertyChanged(PropertyChangedExtensions.MaxWindSpeedKPH);
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] private double? maxWindSpeedMPH; 
        public double ? MaxWindSpeedMPH
        {
            get
            {
                return maxWindSpeedMPH;
            }
            set
            {
                if (!Nullable.Equals(MaxWindSpeedMPH, value)) { maxWindSpeedMPH = (value); OnPropertyChanged(PropertyChangedExtensions.MaxWindSpeedMPH); }  OnPropertyChanged(PropertyChangedExtensions.MaxWindSpeedMPH);  OnPropertyChanged(PropertyChangedExtensions.MaxWindSpeedMPH);  OnPropertyChanged(PropertyChangedExtensions.MaxWindSpeedMPH);
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] private double? avgWindSpeedKPH; 
        public double ? AvgWindSpeedKPH
        {
            get
            {
                return avgWindSpeedKPH;
            }
            set
            {
                if (!Nullable.Equals(AvgWindSpeedKPH, value)) { avgWindSpeedKPH = (value); OnPropertyChanged(PropertyChangedExtensions.AvgWindSpeedKPH); }  OnPropertyChanged(PropertyChangedExtensions.AvgWindSpeedKPH);  OnPropertyChanged(PropertyChangedExtensions.AvgWindSpeedKPH);  OnPropertyChanged(PropertyChangedExtensions.AvgWindSpeedKPH);
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] private double? avgWindSpeedMPH; 
        public double ? AvgWindSpeedMPH
        {
            get
            {
                return avgWindSpeedMPH;
            }
            set
            {
                if (!Nullable.Equals(AvgWindSpeedMPH, value)) { avgWindSpeedMPH = (value); OnPropertyChanged(PropertyChangedExtensions.AvgWindSpeedMPH); }  OnPropertyChanged(PropertyChangedExtensions.AvgWindSpeedMPH);  OnPropertyChanged(PropertyChangedExtensions.AvgWindSpeedMPH);  OnPropertyChanged(PropertyChangedExtensions.AvgWindSpeedMPH);
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] private long? minHumidity; 
        /// <summary>
        /// Humidity values are whole numbers held as long?. Null means the DTO supplied no reading.
        /// </summary>
        public long ? MinHumidity
        {
            get
            {
                return minHumidity;
            }
            set
            {
                if (!Nullable.Equals(MinHumidity, value)) { minHumidity = (value); OnPropertyChanged(PropertyChangedExtensions.MinHumidity); }  OnPropertyChanged(PropertyChangedExtensions.MinHumidity);  OnPropertyChanged(PropertyChangedExtensions.MinHumidity);  OnPropertyChanged(PropertyChangedExtensions.MinHumidity);
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] private long? maxHumidity; 
        public long ? MaxHumidity
        {
            get
            {
                return maxHumidity;
            }
            set
            {
                if (!Nullable.Equals(MaxHumidity, value)) { maxHumidity = (value); OnPropertyChanged(PropertyChangedExtensions.MaxHumidity); }  OnPropertyChanged(PropertyChangedExtensions.MaxHumidity);  OnPropertyChanged(PropertyChangedExtensions.MaxHumidity);  OnPropertyChanged(PropertyChangedExtensions.MaxHumidity);
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] private long? avgHumidity; 
        public long ? AvgHumidity
        {
            get
            {
                return avgHumidity;
            }
            set
            {
                if (!Nullable.Equals(AvgHumidity, value)) { avgHumidity = (value); OnPropertyChanged(PropertyChangedExtensions.AvgHumidity); }  OnPropertyChanged(PropertyChangedExtensions.AvgHumidity);  OnPropertyChanged(PropertyChangedExtensions.AvgHumidity);  OnPropertyChanged(PropertyChangedExtensions.AvgHumidity);
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] private long? minCloudCoverage; 
        /// <summary>
        /// Cloud coverage follows the same long? minimum, maximum and average layout as humidity,
        /// each copied directly from the DTO.
        /// </summary>
        public long ? MinCloudCoverage
        {
            get
            {
                return minCloudCoverage;
            }
            set
            {
                if (!Nullable.Equals(MinCloudCoverage, value)) { minCloudCoverage = (value); OnPropertyChanged(PropertyChangedExtensions.MinCloudCoverage); }  OnPropertyChanged(PropertyChangedExtensions.MinCloudCoverage);  OnPropertyChanged(PropertyChangedExtensions.MinCloudCoverage);  OnPropertyChanged(PropertyChangedExtensions.MinCloudCoverage);
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] private long? maxCloudCoverage; 
        public long ? MaxCloudCoverage
        {
            get
            {
                return maxCloudCoverage;
            }
            set
            {
                if (!Nullable.Equals(MaxCloudCoverage, value)) { maxCloudCoverage = (value); OnPropertyChanged(PropertyChangedExtensions.MaxCloudCoverage); }  OnPropertyChanged(PropertyChangedExtensions.MaxCloudCoverage);  OnPropertyChanged(PropertyChangedExtensions.MaxCloudCoverage);  OnPropertyChanged(PropertyChangedExtensions.MaxCloudCoverage);
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] private long? avgCloudCoverage; 
        public long ? AvgCloudCoverage
        {
            get
            {
                return avgCloudCoverage;
            }
            set
            {
                if (!Nullable.Equals(AvgCloudCoverage, value)) { avgCloudCoverage = (value); OnPropertyChanged(PropertyChangedExtensions.AvgCloudCoverage); }  OnPropertyChanged(PropertyChangedExtensions.AvgCloudCoverage);  OnPropertyChanged(PropertyChangedExtensions.AvgCloudCoverage);  OnPropertyChanged(PropertyChangedExtensions.AvgCloudCoverage);
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)] private string locationDescription; 
        /// <summary>
        /// No matching DTO member exists. MapFromDto fills this from
        /// dto.Station?.Location?.Description, so it is null when the station, its location or the
        /// description itself is missing.
        /// </summary>
        public string LocationDescription
        {
            get
            {
                return locationDescription;
            }
            set
            {
                // Ordinal comparison as for Id and Description. A null replaced by null returns
                // early.
                if ((string.Equals(locationDescription, value, StringComparison.Ordinal))) return; locationDescription = (value); OnPropertyChanged(PropertyChangedExtensions.LocationDescription);  OnPropertyChanged(PropertyChangedExtensions.LocationDescription);  OnPropertyChanged(PropertyChangedExtensions.LocationDescription);  OnPropertyChanged(PropertyChangedExtensions.LocationDescription);
            }
        }
        /// <summary>
        /// Builds a fresh instance with an object initializer, so each setter runs once, in the
        /// order the initializer lists them. No handler can be attached to the new object yet, so
        /// those notifications reach nobody. A null dto throws NullReferenceException at the first
        /// member read. Id comes from WeatherSummaryId, not from a member named Id.
        /// </summary>
        public static DailyLogCapturedWeatherSummary MapFromDto(Field.DTOs.DailyLogCapturedWeatherSummaryDto dto)
        {
            // Only the Station chain uses null-conditional access. Every other member is read
            // directly, and nullable DTO values pass through as null.
            return new DailyLogCapturedWeatherSummary
            {
                Id = dto.WeatherSummaryId,
                DailyLogId = dto.DailyLogId,
                UseImperialUnits = dto.UseImperialUnits,
                DateTime = dto.DateTime,
                Description = dto.Description,
                ConditionCode = dto.ConditionCode,
                MinTemperatureC = dto.MinTemperatureC,
                MinTemperatureF = dto.MinTemperatureF,
                MaxTemperatureC = dto.MaxTemperatureC,
                MaxTemperatureF = dto.MaxTemperatureF,
                AvgTemperatureC = dto.AvgTemperatureC,
                AvgTemperatureF = dto.AvgTemperatureF,
                PrecipitationMM = dto.PrecipitationMM,
                PrecipitationIN = dto.PrecipitationIN,
                MinWindSpeedKPH = dto.MinWindSpeedKPH,
                MinWindSpeedMPH = dto.MinWindSpeedMPH,
                MaxWindSpeedKPH = dto.MaxWindSpeedKPH,
                MaxWindSpeedMPH = dto.MaxWindSpeedMPH,
                AvgWindSpeedKPH = dto.AvgWindSpeedKPH,
                AvgWindSpeedMPH = dto.AvgWindSpeedMPH,
                MinHumidity = dto.MinHumidity,
                MaxHumidity = dto.MaxHumidity,
                AvgHumidity = dto.AvgHumidity,
                MinCloudCoverage = dto.MinCloudCoverage,
                MaxCloudCoverage = dto.MaxCloudCoverage,
                AvgCloudCoverage = dto.AvgCloudCoverage,
                LocationDescription = dto.Station?.Location?.Description
            };
        }

        /// <summary>
        /// Uses string == on Id, which compares ordinally. A null other gives false. Two instances
        /// whose Ids are both null compare equal, as would two summaries that were never given an
        /// Id.
        /// </summary>
        public bool Equals(DailyLogCapturedWeatherSummary other)
        {
            return other != null && this.Id == other.Id;
        }
        
        public override bool Equals(object obj)
        {
            // The as cast yields null for a null argument or an unrelated type, giving false. A
            // subclass instance passes the cast and is compared by Id.
            var x = obj as DailyLogCapturedWeatherSummary;
            return x != null && Equals(x);
        }

        /// <summary>
        /// Keeps the hash consistent with Equals: equal Ids give equal hashes, and every null-Id
        /// instance hashes to 0.
        /// </summary>
        public override int GetHashCode()
        {
            return Id?.GetHashCode() ?? 0;
        }
        
        /// <summary>
        /// ClientId is inherited, since it is not declared in this class.
        /// </summary>
        public override string ToString()
        {
            // With ClientId 7, Id "w1", DailyLogId 42, Description "Clear" and AvgTemperatureF
            // 68.5, this gives "7:w1:42 -- Clear:68.5F". A null AvgTemperatureF interpolates as
            // empty, leaving "Clear:F". Numbers are formatted with the current culture, so a comma
            // culture prints 68,5.
            return $"{ClientId}:{Id}:{DailyLogId} -- {Description}:{AvgTemperatureF}F";
        }
    }
}
