// Stands in for the field API: the conventions its endpoints share. Bodies come as
// {"RequestBody": dto} (MobileRequest<T>), answers go as MobileResponse<T>, both Newtonsoft JSON
// in PascalCase; every answer carries HttpStatusCode and ResponseDate.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Field.DTOs;
using Field.DTOs.Enums;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;

namespace FieldServer
{
    public sealed class Api
    {
        const string UserKey = "FieldServer.User";
        readonly byte[] _blobSecret = RandomNumberGenerator.GetBytes(32);

        public Store Store { get; }
        public SignIn SignIn { get; }

        /// <summary>
        /// When false (setting LastSyncDeltas), lastSync is ignored and every pull gets the whole
        /// list.
        /// </summary>
        public static bool LastSyncDeltas { get; set; } = true;

        public Api(Store store, SignIn signIn)
        {
            Store = store;
            SignIn = signIn;
        }

        /// <summary>
        /// Accepts a request that carries a valid access token from the sign-in part.
        /// </summary>
        public bool Authenticate(HttpContext context)
        {
            var claims = SignIn.ReadAccessToken(context.Request.Headers.Authorization.ToString());
            if (claims == null || !Guid.TryParse((string)claims["sub"], out var user))
                return false;
            context.Items[UserKey] = user;
            return true;
        }

        public static Guid User(HttpContext context) => (Guid)context.Items[UserKey];

        /// <summary>
        /// The app merges most list pulls as the whole list (what is missing is deleted), so those
        /// get the whole list whatever lastSync says; only a pull the app merges as the changes
        /// since lastSync (forms) asks for changes (delta).
        /// </summary>
        public static DateTimeOffset? LastSync(HttpContext context, bool delta = false) =>
            delta && LastSyncDeltas && DateTimeOffset.TryParse(context.Request.Query["lastSync"], CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out var since) ? since : (DateTimeOffset?)null;

        public static int QueryInt(HttpContext context, string name, int fallback) =>
            int.TryParse(context.Request.Query[name], out var value) ? value : fallback;

        public static async Task<T> Body<T>(HttpContext context)
        {
            using (var reader = new StreamReader(context.Request.Body, Encoding.UTF8))
            {
                var text = await reader.ReadToEndAsync();
                var request = string.IsNullOrWhiteSpace(text) ? null : JsonConvert.DeserializeObject<MobileRequest<T>>(text);
                return request == null ? default : request.RequestBody;
            }
        }

        /// <summary>
        /// Runs a read under the store's gate; the answer is dated at the read. A null result is a
        /// 404.
        /// </summary>
        public IResult Read<T>(Func<T> read)
        {
            lock (Store.Gate)
            {
                var at = Store.Now();
                var result = read();
                return result == null ? NotFound<T>() : Json(new MobileResponse<T> { HttpStatusCode = HttpStatusCode.OK, ResponseDate = at, Result = result });
            }
        }

        public IResult Write(Func<IResult> write)
        {
            lock (Store.Gate)
            {
                return write();
            }
        }

        public MobileResponse<T> Answer<T>(T result) =>
            new MobileResponse<T> { HttpStatusCode = HttpStatusCode.OK, ResponseDate = Store.Now(), Result = result };

        public IResult Ok<T>(T result) => Json(Answer(result));

        public MobileResponse<T> Error<T>(HttpStatusCode status, string message, Guid? clientId = null, T result = default) =>
            new MobileResponse<T>
            {
                HasError = true,
                HttpStatusCode = status,
                ErrorMessage = message,
                TeamErrors = clientId.HasValue ? new List<TeamErrorDto> { new TeamErrorDto { ClientId = clientId.Value, Message = message } } : new List<TeamErrorDto>(),
                ResponseDate = Store.Now(),
                Result = result
            };

        public IResult NotFound<T>() => Json(Error<T>(HttpStatusCode.NotFound, "Not Found"), StatusCodes.Status404NotFound);

        public IResult BadRequest<T>(string message, Guid? clientId = null) => Json(Error<T>(HttpStatusCode.BadRequest, message, clientId), StatusCodes.Status400BadRequest);

        public static IResult Json(object value, int status = StatusCodes.Status200OK) =>
            Results.Text(JsonConvert.SerializeObject(value), "application/json", Encoding.UTF8, status);

        public ProjectDto Project(int enterpriseId, int projectId)
        {
            var project = Store.Projects.Find(projectId);
            return project != null && project.EnterpriseId == enterpriseId ? project : null;
        }

        /// <summary>
        /// Contacts named on the project, with the project's participants and assignees.
        /// </summary>
        public List<ContactDto> ProjectContacts(int projectId)
        {
            var ids = Store.ProjectContacts.Where(x => x.ProjectId == projectId).Select(x => x.GlobalId).ToList();
            return Store.Contacts.Where(x => ids.Contains(x.GlobalId)).ToList();
        }

        public List<DistributionGroupDto> ProjectGroups(int projectId) => Store.DistributionGroups.Where(x => x.ProjectId == projectId).ToList();

        public List<ParticipantDto> Participants(ParticipantEntityType type, long entityId) =>
            Store.Participants.Where(x => x.EntityType == type && x.EntityId == entityId).ToList();

        /// <summary>
        /// Replaces the participants of an entity with the ones sent, giving new ones server ids.
        /// </summary>
        public List<ParticipantDto> SaveParticipants(ParticipantEntityType type, long entityId, int enterpriseId, IEnumerable<ParticipantDto> sent)
        {
            if (sent == null)
                return Participants(type, entityId);
            foreach (var old in Participants(type, entityId))
                Store.Participants.Delete(old.Id);
            foreach (var participant in sent)
            {
                participant.Id = participant.Id == 0 ? Store.NextId() : participant.Id;
                participant.EntityId = entityId;
                participant.EntityType = type;
                participant.EnterpriseId = enterpriseId;
                Store.Participants.Save(participant);
            }
            return Participants(type, entityId);
        }

        /// <summary>
        /// Records what happened to an item, for its activity log.
        /// </summary>
        public void Log(HttpContext context, WorkItemEntityType type, long entityId, int enterpriseId, string action)
        {
            var user = User(context);
            var profile = Store.Profiles.Find(user);
            Store.ActivityLogs.Save(new ActivityLogDto
            {
                Id = Store.NextId(),
                EnterpriseId = enterpriseId,
                EntityId = entityId,
                EntityTypeId = (int)type,
                EntityTypeName = type.ToString(),
                ActionName = action,
                UserId = user,
                Username = profile == null ? SignIn.Email : $"{profile.FirstName} {profile.LastName}",
                OrganizationName = profile?.OrganizationName,
                ActivityTime = DateTimeOffset.UtcNow,
                Properties = new List<PropertiesDto>(),
                ChangeLogs = new List<ChangeLogDto>()
            });
        }

        /// <summary>
        /// The address and signature under which the blob store takes and gives a file; the SAS
        /// part starts with '?', so Url + SAS is the whole address.
        /// </summary>
        public (string Url, string Sas) BlobAddress(HttpContext context, string key)
        {
            var url = $"{context.Request.Scheme}://{context.Request.Host}{BlobEndpoints.Base}/{key}";
            return (url, $"?sv=2021-08-06&sp=rcw&sig={Uri.EscapeDataString(BlobSignature(key))}");
        }

        public string BlobSas(HttpContext context, string key)
        {
            var address = BlobAddress(context, key);
            return address.Url + address.Sas;
        }

        public string BlobSignature(string key)
        {
            using (var hmac = new HMACSHA256(_blobSecret))
            {
                return Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(key)));
            }
        }
    }
}
