/*
 * Typed reads and writes of Prism navigation parameters. GetParameter is the core reader: it
 * returns a stored value that is already of the requested type, and otherwise converts its string
 * form. GetParameterWithTelemetry, TryGetParameterWithDefault and TryGetParameter each wrap it,
 * catch NavigationException and record a telemetry event with the message and a dump of the
 * received parameters. They then rethrow, return default, or return false. The Add methods write
 * project and item identifier keys from NavParams, which the GetProject…FromParams methods read
 * back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Field.Mobile.Common.Exceptions;
using Field.Mobile.Common.Sync;
using Field.DTOs.Enums;
using Prism.Navigation;
using Syncfusion.DataSource.Extensions;
using DralaRix.Telemetry;

namespace Field.Mobile.Common.Services.Navigation
{
    public static class NavigationParametersExtensions
    {
        /// <summary>
        /// A missing key always throws. A blank or null value gives default only when
        /// IsNullableType&lt;T&gt; holds, and throws otherwise. Any exception during conversion
        /// becomes a NavigationException naming the key and target type.
        /// </summary>
        public static T GetParameter<T>(this INavigationParameters navParams, string key)
        {
            if (!navParams.ContainsKey(key))
                throw new NavigationException(navParams, $"No object in navigation parameters with key {key}");

            var result = default(T);

            if (!(navParams[key] is T))
            {
                var cast = false;

                try
                {
                    var resultObj = navParams[key];
                    // The string form is checked rather than the value, so a null entry and an
                    // entry like "  " are both treated as empty.
                    if (!string.IsNullOrWhiteSpace(resultObj?.ToString()))
                    {
                        // Unwrapping Nullable<> lets a value stored as text be read as a nullable
                        // type: for int? the target is int, and the boxed int then casts to int?.
                        var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
                        // Guid and enum values are parsed from text before the conversion step.
                        // For example, "Open" becomes the enum member named Open, and
                        // Convert.ChangeType then leaves it as it is.
                        if (type == typeof(Guid))
                        {
                            resultObj = Guid.Parse(navParams[key].ToString() ?? string.Empty);
                        }
                        else if (type.IsEnum)
                        {
                            resultObj = Enum.Parse(type, navParams[key].ToString() ?? string.Empty);
                        }

                        // For other types the value goes through Convert.ChangeType. For example,
                        // the string "42" with T = long yields 42L, and "abc" throws, which the
                        // catch turns into a NavigationException.
                        result = (T) Convert.ChangeType(resultObj, type);
                    }
                    else if (!IsNullableType<T>())
                    {
                        cast = true;
                    }
                }
                catch (Exception)
                {
                    cast = true;
                }

                if (cast)
                    throw new NavigationException(
                        navParams,
                        $"Can't cast navigation parameters: {key} to type {typeof(T)}");
            }
            else
            {
                // An exact type match skips all parsing, so a stored boxed value is returned as
                // is.
                return (T) navParams[key];
            }

            return result;
        }


        /// <summary>
        /// Only string and Nullable&lt;T&gt; count here. Any other reference type with a blank
        /// value still throws in GetParameter.
        /// </summary>
        private static bool IsNullableType<T>() => typeof(T) == typeof(string) ||
                                                   typeof(T).IsGenericType &&
                                                   typeof(T).GetGenericTypeDefinition() == typeof(Nullable<>);

        /// <summary>
        /// The bare throw keeps the original NavigationException and its stack for the caller after
        /// the event is logged.
        /// </summary>
        public static T GetParameterWithTelemetry<T>(this INavigationParameters navParams, string key)
        {
            try
            {
                return navParams.GetParameter<T>(key);
            }
            catch (NavigationException ex)
            {
                var navParamsParamPair = GetNavigationExceptionRecievedParameterStrings(ex.RecievedNavParams);

                var customProbs = new Dictionary<string, string>
                {
                    {"Navigation exception message", ex.Message},
                    {navParamsParamPair.Key, navParamsParamPair.Value},
                };

                Telemetry.TrackEvent("Common",
                    $"GetParameter<{typeof(T)}>",
                    "TryGetParameter",
                    customProbs);
                throw;
            }
        }

        /// <summary>
        /// A missing key and a key whose value can't be converted both come back as default(T). For
        /// int, that is 0, which is indistinguishable from a stored 0.
        /// </summary>
        public static T TryGetParameterWithDefault<T>(this INavigationParameters navParams, string key)
        {
            try
            {
                return navParams.GetParameter<T>(key);
            }
            catch (NavigationException ex)
            {
                var navParamsParamPair = GetNavigationExceptionRecievedParameterStrings(ex.RecievedNavParams);

                var customProbs = new Dictionary<string, string>
                {
                    {"Navigation exception message", ex.Message},
                    {navParamsParamPair.Key, navParamsParamPair.Value},
                };

                Telemetry.TrackEvent("Common",
                    $"TryGetParameterWithDefault",
                    "TryGetParameterWithDefault",
                    customProbs);
                return default(T);
            }
        }

        /// <summary>
        /// On failure, result is set to default(T) before returning false, so the out value is
        /// always assigned.
        /// </summary>
        public static bool TryGetParameter<T>(this INavigationParameters navParams, string key, out T result)
        {
            try
            {
                result = navParams.GetParameter<T>(key);
                return true;
            }
            catch (NavigationException ex)
            {
                var navParamsParamPair = GetNavigationExceptionRecievedParameterStrings(ex.RecievedNavParams);

                var customProbs = new Dictionary<string, string>
                {
                    {"Navigation exception message", ex.Message},
                    {navParamsParamPair.Key, navParamsParamPair.Value},
                };

                Telemetry.TrackEvent("Common",
                    $"TryGetParameter",
                    "TryGetParameter",
                    customProbs);
                result = default(T);
                return false;
            }
        }

        /// <summary>
        /// Each access builds a new instance, so callers that add to it don't share state.
        /// </summary>
        public static INavigationParameters UseModalNavigation => new NavigationParameters
        {{"useModalNavigation", true}};

        /// <summary>
        /// Not an extension method: it mutates and returns the instance passed in.
        /// </summary>
        public static INavigationParameters AddUseModalNavigation(INavigationParameters param)
        {
            return param.AddModalNav();
        }

        ///  The only reason this extension method is needed is because the string isn't accessible in field common
        public static INavigationParameters AddModalNav(this INavigationParameters param)
        {
            param.Add("useModalNavigation", true);
            return param;
        }

        /// <summary>
        /// The three keys are written with the same names that GetProjectIdentifierFromParams
        /// reads, so the pair round-trips.
        /// </summary>
        public static INavigationParameters AddProjectIdentifierParameters(this INavigationParameters navParams,
            ProjectIdentifier projectIdentifier)
        {
            navParams.Add(NavParams.EnterpriseId, projectIdentifier.EnterpriseId);
            navParams.Add(NavParams.BusinessUnitId, projectIdentifier.BusinessUnitId);
            navParams.Add(NavParams.ProjectId, projectIdentifier.ProjectId);
            return navParams;
        }
        
        /// <summary>
        /// Item keys are added first, then the project keys through the shared helper, so one
        /// parameter set carries the full item identity.
        /// </summary>
        public static INavigationParameters AddProjectItemIdentifierParameters(this INavigationParameters navParams, ProjectItemIdentifier itemIdentifier)
        {
            navParams.Add(NavParams.ItemId, itemIdentifier.ItemId);
            navParams.Add(NavParams.ItemClientId, itemIdentifier.ItemClientId);
            AddProjectIdentifierParameters(navParams, itemIdentifier.ProjectIdentifier);
            return navParams;
        }

        /// <summary>
        /// Returns the same instance whether or not it adds, so calls can be chained.
        /// </summary>
        public static INavigationParameters AddParameterIf(this INavigationParameters navParams, bool shouldAdd, string key, object value)
        {
            if (shouldAdd)
                navParams.Add(key, value);
            return navParams;
        }

        /// <summary>
        /// An absent key leaves that field at its default. A key that is present but can't be
        /// converted throws from GetParameter. EnterpriseId and ProjectId are read as int and
        /// BusinessUnitId as long.
        /// </summary>
        public static ProjectIdentifier GetProjectIdentifierFromParams(this INavigationParameters navParams)
        {
            var returnValue = new ProjectIdentifier();

            if (navParams.ContainsKey(NavParams.EnterpriseId))
            {
                returnValue.EnterpriseId = navParams.GetParameter<int>(NavParams.EnterpriseId);
            }
            if (navParams.ContainsKey(NavParams.BusinessUnitId))
            {
                returnValue.BusinessUnitId = navParams.GetParameter<long>(NavParams.BusinessUnitId);
            }
            if (navParams.ContainsKey(NavParams.ProjectId))
            {
                returnValue.ProjectId = navParams.GetParameter<int>(NavParams.ProjectId);
            }
            return returnValue;
        }

        /// <summary>
        /// The entity type comes from the argument and is not read from the parameters. The project
        /// part is rebuilt by GetProjectIdentifierFromParams.
        /// </summary>
        public static ProjectItemIdentifier GetProjectItemIdentifierFromParams(this INavigationParameters navParams, WorkItemEntityType entityType)
        {
            var returnValue = new ProjectItemIdentifier();

            if (navParams.ContainsKey(NavParams.ItemId))
            {
                returnValue.ItemId = navParams.GetParameter<long>(NavParams.ItemId);
            }
            if (navParams.ContainsKey(NavParams.ItemClientId))
            {
                returnValue.ItemClientId = navParams.GetParameter<Guid>(NavParams.ItemClientId);
            }
            returnValue.ProjectIdentifier = navParams.GetProjectIdentifierFromParams();
            returnValue.ItemEntityType = entityType;
            return returnValue;
        }

        public static bool ShouldRestoreState(this INavigationParameters navParams)
        {
            // This matches a stored bool true or the exact string "True". The string "true"
            // returns false.
            return navParams.ContainsKey(NavParams.ShouldRestoreState) && navParams[NavParams.ShouldRestoreState].ToString() == "True";
        }

        /// <summary>
        /// Builds the telemetry key and value pair. When a null key is present, only entries with
        /// non-null keys are copied into a new NavigationParameters before ToString. The label
        /// "Navigation Params with null" marks that case.
        /// </summary>
        private static KeyValuePair<string, string> GetNavigationExceptionRecievedParameterStrings(
            INavigationParameters navParams)
        {
            if (navParams.ContainsKey(null))
            {
                var nonNullKeyNavParams = new NavigationParameters();
                var nonNullKeys = navParams.Keys.Where(x => x != null);
                nonNullKeys.ForEach(x => nonNullKeyNavParams.Add(x, navParams[x]));
                return new KeyValuePair<string, string>(
                    "Navigation Params with null",
                    nonNullKeyNavParams.ToString());
            }
            return new KeyValuePair<string, string>(
                "Navigation Params",
                navParams.ToString());
        }
    }
}
