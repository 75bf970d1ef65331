/*
 * Turns the rows of a SqliteDataReader into a list of new T objects by matching each public
 * property of T to the column with the same name. ToList builds its property list once per call.
 * It skips properties marked IgnorePropertyFromSqlQueryReflection and records the non-nullable
 * type behind each Nullable<>. It then reads the reader forward to its end. Each non-null cell
 * passes through SafeConvertValue, which picks a conversion by the target type, while DBNull cells
 * become null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Field.Models.PullQueryParams;
using Microsoft.Data.Sqlite;

namespace Field.Mobile.DatabaseModule.Helpers
{
    public static class SqliteDataReaderExtensions
    {
        /// <summary>
        /// Reads every remaining row and returns one T per row, in reader order, so an exhausted or
        /// empty reader gives an empty list. Every mapped property needs a setter and a column of
        /// that name in the result set, so a query must select or alias a column for each one.
        /// </summary>
        public static List<T> ToList<T>(this SqliteDataReader dataReader) where T : new()
        {
            var items = new List<T>();
            // The map is built once per call rather than once per row. For an int? property, Type
            // holds int, so conversion aims at the underlying type.
            var propertyColumnMap =
                typeof(T).GetProperties()
                    .Where(pi => !Attribute.IsDefined(pi, typeof(IgnorePropertyFromSqlQueryReflection)))
                    .Select(propertyInfo => new
                    {
                        PropertyInfo = propertyInfo,
                        Type =
                        Nullable.GetUnderlyingType(propertyInfo.PropertyType) ??
                        propertyInfo.PropertyType //Handle null able types
                    }).ToList();

            while (dataReader.Read())
            {
                var item = new T();

                foreach (var propertyColumn in propertyColumnMap)
                {
                    var readerValue = dataReader[propertyColumn.PropertyInfo.Name];
                    object safeValue = null;

                    // A null cell leaves safeValue null. SetValue then stores null in a reference
                    // or nullable property, and the type's default, such as 0 for int, in a
                    // non-nullable value type.
                    if (readerValue != null && !DBNull.Value.Equals(readerValue))
                    {
                        //Parse only is not null
                        safeValue = SafeConvertValue(readerValue, propertyColumn.Type);
                    }

                    propertyColumn.PropertyInfo.SetValue(item, safeValue);

                }

                items.Add(item);
            }

            return items;
        }

        /// <summary>
        /// Converts a raw SQLite cell to clrType. SQLite hands back long, double, string or byte[],
        /// so most branches rely on Convert.ChangeType, which throws OverflowException when a long
        /// does not fit, for example 300 into byte.
        /// </summary>
        static object SafeConvertValue(object value, System.Type clrType)
        {
            var theType = clrType.GetTypeInfo();
            if (theType.IsGenericType && theType.GetGenericTypeDefinition() == typeof(Nullable<>))
            {
                clrType = theType.GenericTypeArguments[0];
            }

            // Primitive types
            if (clrType == typeof(string))
            {
                // This is a direct cast, so a non-text cell throws InvalidCastException instead of
                // being converted.
                return (string)value;
            }
            if (clrType == typeof(int))
            {
                return Convert.ChangeType(value, clrType);
            }
            if (clrType == typeof(bool))
            {
                return Convert.ChangeType(value, clrType);
            }
            if (clrType == typeof(double))
            {
                return Convert.ChangeType(value, clrType);
            }
            if (clrType == typeof(float))
            {
                return Convert.ChangeType(value, clrType);
            }
            if (clrType == typeof(TimeSpan))
            {
                // Time values are read as stored ticks and must arrive as a boxed long;
                // 864000000000 gives one day. DateTimeOffset always gets a zero offset.
                return new TimeSpan((long)value);
            }
            if (clrType == typeof(DateTime))
            {
                return new DateTime((long)value);
            }
            if (clrType == typeof(DateTimeOffset))
            {
                return new DateTimeOffset((long)value, TimeSpan.Zero);
            }
            if (clrType.IsEnum)
            {
                // Hack.
                if (value is string)
                    return Enum.Parse(clrType, value.ToString(), ignoreCase: true);
                return Enum.ToObject(clrType, value);
            }
            if (clrType == typeof(Int64))
            {
                return Convert.ChangeType(value, clrType);
            }
            if (clrType == typeof(uint))
            {
                return Convert.ChangeType(value, clrType);
            }
            if (clrType == typeof(decimal))
            {
                return Convert.ChangeType(value, clrType);
            }
            if (clrType == typeof(byte))
            {
                return Convert.ChangeType(value, clrType);
            }
            if (clrType == typeof(ushort))
            {
                return Convert.ChangeType(value, clrType);
            }
            if (clrType == typeof(short))
            {
                return Convert.ChangeType(value, clrType);
            }
            if (clrType == typeof(sbyte))
            {
                return Convert.ChangeType(value, clrType);
            }
            if (clrType == typeof(byte[]))
            {
                return Convert.ChangeType(value, clrType);
            }
            if (clrType == typeof(Guid))
            {
                return Guid.Parse(value.ToString());
            }
            if (clrType == typeof(Uri))
            {
                return new Uri(value.ToString());
            }
            if (clrType == typeof(StringBuilder))
            {
                return new StringBuilder(value.ToString());
            }
            if (clrType == typeof(UriBuilder))
            {
                return new UriBuilder(value.ToString());
            }

            // Fallback to Convert.ChangeType.
            return Convert.ChangeType(value, clrType);
        }
    }
}
