/*
 * Reads and syncs contacts keyed by GlobalUserId. Most reads run raw SQL that joins
 * ProjectContact, Organization and sometimes phone or photo rows into JoinedContact, and
 * ConvertJoinedContactsToContacts copies the extra columns onto plain Contact objects. Server DTOs
 * are merged against a local list limited to one project or to the server's own users. Upsert
 * inserts or updates by GlobalUserId inside one transaction.
 */
using Field.DTOs;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Extensions;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class ContactRepository : BaseRepository<Contact, Guid>, IContactRepository
    {
        /// <summary>
        /// Holds the aliased join columns Org, Phone and TradeName, which are filled by name from
        /// the query results.
        /// </summary>
        internal class JoinedContact : Contact
        {
            public string Org { get; set; }
            public string Phone { get; set; }
            public string TradeName { get; set; }
        }

        public async Task<List<Contact>> ReadAllContactsForProject(int projectId, string roleFilter, CancellationToken token,
            bool activeOnly = true)
        {
            //note will only list members in that project's members table, not company members
            var sql = @"SELECT c.*, o.OrganizationName Org, p.Trade TradeName
                      FROM Contact c 
                      INNER JOIN ProjectContact p ON p.GlobalUserId == c.GlobalUserId
                      LEFT JOIN Organization o ON c.OrganizationId == o.Id
                      WHERE p.ProjectId == ?";
            var args = new List<object> { projectId };

            if (activeOnly)
            {
                // The active filter also drops project memberships that have no role.
                sql += " AND c.IsActive == 1 AND p.RoleId IS NOT NULL";
            }

            if (!String.IsNullOrEmpty(roleFilter))
            {
                // Role ids arrive comma-separated; each is trimmed and blanks are dropped, so " 3,
                // ,5" gives IN ( ?,? ) with args projectId, "3", "5", where the role ids are bound
                // as strings.
                var roleIds = roleFilter.Split(',').Select(r => r.Trim()).Where(r => r.Length > 0).ToList();
                sql = sql + " AND p.RoleId IN ( " + string.Join(",", roleIds.Select(r => "?")) + " )";
                args.AddRange(roleIds);
            }

            var results = await Query<JoinedContact>(sql, token, args.ToArray()).ConfigureAwait(false);

            return ConvertJoinedContactsToContacts(results);
        }

        public async Task<List<Contact>> ReadAllContactsForDistributionGroup(Guid distributionGroupId, CancellationToken token,
            bool activeOnly = true)
        {
            const string sql = @"SELECT c.*, o.{0} {1}, p.{2} {3}
                      FROM {4} c , {5} m
                      INNER JOIN {6} p ON p.{7} == c.{8}
                      LEFT JOIN {9} o ON c.{10} == o.{11}
                      WHERE m.Type == {12} AND p.GlobalUserId == m.MemberId AND m.DistributionGroupId == ?";
            // Table and column names are filled in with nameof, so {0} becomes OrganizationName,
            // {4} Contact and {5} DistributionGroupMember; only the group id is bound as a
            // parameter, and the member Type test uses the literal 0 written into {12}.
            var sqlMod = String.Format(sql, nameof(Organization.OrganizationName), "Org", "Trade", "TradeName", nameof(Contact),
                                       nameof(DistributionGroupMember), nameof(ProjectContact), nameof(Contact.GlobalUserId),
                                       nameof(Contact.GlobalUserId), nameof(Organization), nameof(Contact.OrganizationId),
                                       nameof(Organization.Id), 0);

            var results = await Query<JoinedContact>(sqlMod, token, distributionGroupId).ConfigureAwait(false);

            return ConvertJoinedContactsToContacts(results);
        }

        public async Task<List<Contact>> ReadAllTakenByForProject(int projectId, CancellationToken token)
        {
            // Lists contacts who last updated a non-deleted photo in the project; DISTINCT removes
            // repeats caused by several photos, but a contact whose ProjectContact rows have
            // different trades still appears once per trade.
            var sql = @"SELECT Distinct c.*, o.OrganizationName Org, p.Trade TradeName
                      FROM Contact c 
                      INNER JOIN Photo ph ON ph.UpdatedByGlobalUserId == c.GlobalUserId
                      INNER JOIN ProjectContact p ON p.GlobalUserId == c.GlobalUserId
                      LEFT JOIN Organization o ON c.OrganizationId == o.Id
                      WHERE ph.IsDeleted == 0 AND c.IsActive == 1 AND ph.ProjectId == ?";

            var results = await Query<JoinedContact>(sql, token, projectId).ConfigureAwait(false);

            return ConvertJoinedContactsToContacts(results);
        }

        public async Task<Contact> ReadUser(Guid? globalUserId, CancellationToken token)
        {
            // Without a connection the method returns null; GetAsync throws when no row matches,
            // and that exception or any other is logged and also yields null.
            SQLiteAsyncConnection conn = await LocalDatabase.GetDbConnectionAsync(token).ConfigureAwait(false);
            Contact results = null;

            if (conn != null)
            {
                try
                {
                    results = await conn.GetAsync<Contact>(c => c.GlobalUserId == globalUserId).ConfigureAwait(false);
                }
                catch (Exception e)
                {
                    Logger.Log(e.Message);
                }
            }

            return results;
        }

        public async Task<Contact> ReadUserDetails(Guid? globalUserId, CancellationToken token)
        {
            // The phone number is joined through ProjectContact's Id, so a user in several
            // projects or with several numbers gives several rows; only the first is returned, or
            // null when there are none.
            const string sql = @"SELECT c.*, o.OrganizationName Org, n.Number Phone, p.Trade TradeName
                         FROM Contact c 
                         INNER JOIN ProjectContact p ON p.GlobalUserId == c.GlobalUserId
                         LEFT JOIN Organization o ON c.OrganizationId == o.Id
                         LEFT JOIN ContactPhoneNumber n ON n.ContactId == p.Id
                         WHERE c.GlobalUserId == ?";

            List<JoinedContact> results = await Query<JoinedContact>(sql, token, globalUserId).ConfigureAwait(false);

            return results != null ? ConvertJoinedContactsToContacts(results).FirstOrDefault() : null;
        }

        public async Task MergeDtos(List<ContactDto> contactDtos, CancellationToken token, int? projectId = null)
        {
            // The mapped server contacts are compared with a local list of the same scope: with a
            // projectId, every contact on that project including inactive and role-less ones;
            // without one, only the local contacts whose GlobalUserId appears among the server
            // contacts.
            var serverContacts = contactDtos.Select(Contact.MapFromDto).ToList();

            //Get only the local and server contacts for the project
            List<Contact> localContacts = projectId != null
                ? await ReadAllContactsForProject(projectId.Value, null, token, false).ConfigureAwait(false)
                : (await ReadAll(token).ConfigureAwait(false)).Where(x => serverContacts.Any(y => x.GlobalUserId == y.GlobalUserId))
                                                                .ToList();

            // The counts of deleted, updated and created items in the merge result are only
            // logged.
            Common.Repositories.MergeResult<Contact> mergeResults = await this.Merge(localContacts, serverContacts, token).ConfigureAwait(false);
            Logger.Log($"Merge results for {typeof(Contact)} : Deleted ({mergeResults.DeletedItems.Count}), " + 
                       $"Updated ({mergeResults.UpdatedItems.Count}), Created ({mergeResults.CreatedItems.Count})");
        }

        public async Task<Organization> GetContactsOrg(Guid? globalUserId, CancellationToken token)
        {
            const string sql = @"SELECT o.*
                         FROM Contact c join Organization o on c.OrganizationId = o.Id
                         WHERE c.GlobalUserId == ?";

            List<Organization> result = await Query<Organization>(sql, token, globalUserId).ConfigureAwait(false) ?? new List<Organization>();

            // Never returns null: when the contact has no organization or no contact matches, a
            // new empty Organization is returned.
            return result.Count > 0 ? result[0] : new Organization();
        }

        public async Task Upsert(List<Contact> contacts, CancellationToken token)
        {
            if (contacts == null || !contacts.Any())
            {
                return;
            }

            await this.RunInTransaction(trans =>
            {
                foreach (Contact contact in contacts)
                {
                    // Each contact is looked up by GlobalUserId in the same transaction, so all
                    // inserts and updates commit together; the passed object itself is what gets
                    // inserted or updated.
                    Contact currentContact = trans.Find<Contact>(contactNew => contactNew.GlobalUserId == contact.GlobalUserId);

                    if (currentContact == null)
                    {
                        trans.Insert(contact);
                        continue;
                    }

                    trans.Update(contact);
                }

            }, token);
        }

        private List<Contact> ConvertJoinedContactsToContacts(List<JoinedContact> joinedContacts)
        {
            // Builds new Contact objects instead of returning the joined instances: the base
            // fields are copied first, then the join aliases go into OrganizationName, PhoneNumber
            // and Trade.
            return joinedContacts.Select(x =>
            {
                var contact = new Contact();
                contact.Copy(x);
                contact.OrganizationName = x.Org;
                contact.PhoneNumber = x.Phone;
                contact.Trade = x.TradeName;
                return contact;
            }).ToList();
        }

        /// <summary>
        /// Item lookups match on GlobalUserId, the same key FindQueryById uses.
        /// </summary>
        protected override Expression<System.Func<Contact, bool>> FindQuery(Contact item)
        {
            return FindQueryById(item.GlobalUserId);
        }

        protected override Expression<System.Func<Contact, bool>> FindQueryById(Guid id)
        {
            return (contact) => contact.GlobalUserId == id;
        }

    }
}
