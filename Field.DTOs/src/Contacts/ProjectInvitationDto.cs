/*
 * Describes an invitation to a project. It carries a list of Authorization records, the invitee's
 * email and names, enterprise, organization and business unit ids and names, int status and type
 * codes, and a flag for sending the invite.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.Contacts
{
    public class ProjectInvitationDto
    {
        /// <summary>
        /// Each Authorization in this list also holds an InvitationId of its own.
        /// </summary>
        public List<Authorization> Authorizations { get; set; }
        [MaxLength(254)] public string EmailAddress { get; set; }
        public int Enterpriseid { get; set; }
        public bool IsEnterpriseAdmin { get; set; }
        [MaxLength(50)] public string FistName { get; set; }
        [MaxLength(50)] public string LastName { get; set; }
        public int Status { get; set; }
        public int InvitationType { get; set; }
        public bool SendInvite { get; set; }
        public Guid ContactId { get; set; }
        [MaxLength(255)] public string EnterpriseName { get; set; }
        public int OrganizationId { get; set; }
        [MaxLength(255)] public string OrganizationName { get; set; }
        public long BusinessUnitId { get; set; }
        public Guid CreatedGlobalIdentifer { get; set; }
    }
}
