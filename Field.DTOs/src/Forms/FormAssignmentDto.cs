/*
 * Pairs an assignment id with a free-text type string; TemplateInstanceDetailDto carries it as
 * Assignment.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.Forms
{
	public class FormAssignmentDto
	{
		public Guid Id { get; set; }

		[MaxLength(int.MaxValue)]
		public string AssignmentType { get; set; }
	}
}
