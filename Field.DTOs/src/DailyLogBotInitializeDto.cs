using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    /// <summary>
    /// What starts a daily-log bot: which log, where it lives, and the token it uses to call back.
    /// </summary>
    public class DailyLogBotInitializeDto
    {
        public int EnterpriseId { get; set; }
        public long BusinessUnitId { get; set; }
        public int ProjectId { get; set; }
        /// <summary>
        /// System Id
        /// </summary>
        public long DailyLogId { get; set; }
        /// <summary>
        /// Token that field uses to connect back via SignalR and the API, this is how we get the token,
        /// That we will be returning beginning	
        /// </summary>
        [MaxLength(int.MaxValue)]
        public string AuthorizationToken { get; set; }
    }
}
