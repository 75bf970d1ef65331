/*
 * Declares the async contact store. Contacts are read per project with a role filter, per
 * distribution group, or singly by a nullable global user Guid, which also locates a contact's
 * Organization; writes merge DTOs or upsert Contact lists.
 */
using Field.DTOs;
using Field.Models;
using Field.Mobile.Common.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Repositories
{
    public interface IContactRepository : IRepository<Contact>
    {
        /// <summary>
        /// activeOnly is optional and defaults to true.
        /// </summary>
        Task<List<Contact>> ReadAllContactsForProject(int projectId, string roleFilter, CancellationToken token, bool activeOnly = true);

        Task<List<Contact>> ReadAllContactsForDistributionGroup(Guid distributionGroupId, CancellationToken token, bool activeOnly = true);

        Task<Contact> ReadUser(Guid? globalUserId, CancellationToken token);

        /// <summary>
        /// projectId is optional and null by default.
        /// </summary>
        Task MergeDtos(List<ContactDto> contactDtos, CancellationToken token, int? projectId = null);

        Task Upsert(List<Contact> contacts, CancellationToken token);

        Task<Organization> GetContactsOrg(Guid? globalUserId, CancellationToken token);

        Task<Contact> ReadUserDetails(Guid? globalUserId, CancellationToken token);

        Task<List<Contact>> ReadAllTakenByForProject(int projectId, CancellationToken token);
    }
}
