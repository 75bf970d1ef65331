using System.Threading.Tasks;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.DeveloperModule.Services.Interfaces;
using Field.Models.Test;
using Newtonsoft.Json;
using SQLite;
using Unity;

namespace Field.Mobile.DeveloperModule.Services
{
    /// <summary>
    /// Service for handling backdoor test data manipulation in demo mode
    /// </summary>
    public class BackdoorTestService : IBackdoorTestService
    {
        /// <summary>
        /// Property injection by Unity means these stay null until the container builds the
        /// service; constructing it with new leaves them unset.
        /// </summary>
        [Dependency] public IDemoModeService DemoModeService { get; set; }
        [Dependency] public ILocalDatabase LocalDatabase { get; set; }

        /// <summary>
        /// Handles a backdoor request for test data manipulation
        /// </summary>
        /// <param name="serializedRequest">Serialized TestDataRequest from the backdoor message</param>
        /// <returns>True if the request was handled successfully in demo mode</returns>
        public async Task<bool> HandleBackdoorRequest(string serializedRequest)
        {
            // Only work in demo mode
            if (DemoModeService.IsInDemoMode() == false)
                return false;

            // Deserialize the request
            TestDataRequest request = JsonConvert.DeserializeObject<TestDataRequest>(serializedRequest);
            // The literal "null" or an empty string deserializes to null rather than throwing;
            // malformed JSON still throws from the call above.
            if (request == null)
                return false;

            // The connection is fetched before the switch, so even RestoreDemoData is refused when
            // none is available.
            SQLiteAsyncConnection connection = await LocalDatabase.GetDbConnectionAsync(System.Threading.CancellationToken.None);
            if (connection == null)
                return false;

            // Handle based on change type
            switch (request.ChangeType)
            {
                // Rebuilding goes through LocalDatabase rather than the connection, so the schema
                // comes out the same as at app start.
                case DataChangeType.RestoreDemoData:
                    // Drop all tables and recreate schema
                    await LocalDatabase.InitializeDatabaseAsync(true);
                    break;

                // The payload is only deserialized when its type resolves and already has a table
                // with columns, so unknown types never create new tables.
                case DataChangeType.Create:
                    // Deserialize and insert the entity
                    object createData = await IsLocalTableTypeAsync(connection, request.DataPayloadType)
                        ? GetDataPayload(request)
                        : null;
                    if (createData != null)
                    {
                        // InsertOrReplace makes a repeated request idempotent: the same primary
                        // key overwrites the row instead of failing.
                        await connection.InsertOrReplaceAsync(createData);
                    }
                    break;

                case DataChangeType.Delete:
                    // Deserialize and delete the entity
                    object deleteData = await IsLocalTableTypeAsync(connection, request.DataPayloadType)
                        ? GetDataPayload(request)
                        : null;
                    if (deleteData != null)
                    {
                        // SQLite-net deletes by primary key, so only the key in the payload has to
                        // match an existing row; a missing row is not an error.
                        await connection.DeleteAsync(deleteData);
                    }
                    break;

                case DataChangeType.DeleteAll:
                    // Delete all rows from table
                    if (!string.IsNullOrEmpty(request.EntityTableName))
                    {
                        // Doubling embedded quotes keeps the name a single quoted identifier, so a
                        // name like a"b targets table "a""b".
                        await connection.ExecuteAsync($"DELETE FROM \"{request.EntityTableName.Replace("\"", "\"\"")}\"");
                    }
                    break;
            }

            // True only means demo mode and a parsed request; a skipped payload or an unmatched
            // change type still reports success.
            return true;
        }

        /// <summary>
        /// Checks that the named type maps to a table that exists in the local database
        /// </summary>
        private static async Task<bool> IsLocalTableTypeAsync(SQLiteAsyncConnection connection, string typeName)
        {
            // Type.GetType needs an assembly-qualified name for types outside this assembly and
            // mscorlib, otherwise it returns null.
            System.Type type = !string.IsNullOrEmpty(typeName) ? System.Type.GetType(typeName) : null;
            if (type == null)
                return false;

            TableMapping mapping = await connection.GetMappingAsync(type);
            var columns = await connection.GetTableInfoAsync(mapping.TableName);
            return columns != null && columns.Count > 0;
        }

        /// <summary>
        /// Deserializes the data payload from the request
        /// </summary>
        private object GetDataPayload(TestDataRequest request)
        {
            // Get type from full type name
            System.Type payloadType = !string.IsNullOrEmpty(request.DataPayloadType)
                ? System.Type.GetType(request.DataPayloadType)
                : null;

            object payload = null;
            if (payloadType != null)
            {
                // Deserialize payload using the Type
                payload = JsonConvert.DeserializeObject(request.DataPayload, payloadType);
            }

            return payload;
        }
    }
}
