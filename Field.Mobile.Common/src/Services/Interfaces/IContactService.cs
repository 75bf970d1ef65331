/*
 * Extends IServiceBase with Contact lookups by global user Guid, organization or project, and with
 * sending a CreateProjectContactDto for a project.
 */
using Field.DTOs;
using Field.DTOs.Contacts;
using Field.Models;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Models;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Enums;

namespace Field.Mobile.Common.Services.Interfaces
{
	public interface IContactService : IServiceBase
	{
		/// <summary>
		/// The Guid is nullable at the type level, and all four methods default their tokens.
		/// </summary>
		Task<Contact> GetUser(Guid? globalUserid, CancellationToken token = default);
		Task<List<Contact>> GetUsersForOrganization(int organizationId, CancellationToken ct = default);
		Task<List<Contact>> GetUsersProject(ProjectIdentifier projectIdentifier, CancellationToken ct = default);
		Task SendAddInviteContact(CreateProjectContactDto createContactDto, ProjectIdentifier projectIdentifier, CancellationToken ct = default);
	}
}
