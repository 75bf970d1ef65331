/*
 * Describes a user that an assignment can point to: Guid id, full name and name parts, email, and
 * the id and name of the user's organization.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    public class AssignmentUserDto
    {
        public Guid Id { get; set; }
        [MaxLength(103)]
        public string Name { get; set; }
        [MaxLength(50)]
        public string FirstName { get; set; }
        [MaxLength(50)]
        public string LastName { get; set; }
        /// <summary>
        /// Holds a single character at most.
        /// </summary>
        [MaxLength(1)]
        public string MiddleInitial { get; set; }
        [MaxLength(254)]
        public string EmailAddress { get; set; }
        public int OrganizationId { get; set; }
        [MaxLength(255)]
        public string OrganizationName { get; set; }
    }
}
