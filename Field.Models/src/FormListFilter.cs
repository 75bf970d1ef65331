/*
 * Filter criteria for a form list: one state plus category and template id lists, both starting
 * empty.
 */
using System;
using System.Collections.Generic;
using Field.Models.Enums;

namespace Field.Models
{
	public class FormListFilter
	{
		public FormState State { get; set; }
		public List<Guid> Categories { get; set; } = new List<Guid>();
		public List<Guid> Templates { get; set; } = new List<Guid>();
	}
}
