/*
 * Describes one logged activity: which action was taken on which entity, by which user and when,
 * within an enterprise and organization. It nests the ActionDto and lists of PropertiesDto and
 * ChangeLogDto records, and each of those carries an ActivityLogId field that can point back to
 * this record's Id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Field.DTOs.Interfaces;

namespace Field.DTOs
{
    public class ActivityLogDto
    {
        public long Id { get; set; }
        public int EnterpriseId { get; set; }
        public long EntityId { get; set; }
        public int ActionId { get; set; }
        [MaxLength(255)]
        public string ActionName { get; set; }
        public int EntityTypeId { get; set; }
        [MaxLength(255)]
        public string EntityTypeName { get; set; }
        [MaxLength(255)]        
        public string OrganizationName { get; set; }
        public Guid UserId { get;set; }
        public DateTimeOffset ActivityTime { get; set; }
        [MaxLength(254)]
        public string Username { get; set; }
        public ActionDto Action { get; set; }
    
        public List<PropertiesDto> Properties { get; set; }

        public List<ChangeLogDto> ChangeLogs { get; set; }
        /// <summary>
        /// Marked obsolete with no message, so any code that reads or sets this property gets a
        /// compiler warning.
        /// </summary>
        [MaxLength(255)]
        [Obsolete()]
        public string EnterpriseName { get; set; }
    }
   
}
