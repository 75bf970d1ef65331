/*
 * Minimal assignment reference made of a short type code and a Guid id; AssignmentDto extends it.
 */
using System;

namespace Field.DTOs
{
    public class BaseAssignmentDto
    {
        public short Type { get; set; }
        public Guid Id { get; set; }
    }
}
