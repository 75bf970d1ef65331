/*
 * Wraps a sequence of lookup list identities in a single object.
 */
using System.Collections.Generic;

namespace Field.DTOs.Forms
{
	public class LookupListIdentitiesDto
	{
		public IEnumerable<LookupListIdentityDto> LookupListIdentities { get; set; }
	}
}
