/*
 * Builds Assignment records, which describe either a single user (a contact) or a distribution
 * group, so the two kinds can be shown in one list. Each public method links the caller's token
 * with the service-level Token, so cancelling either one stops the repository reads. A
 * cancellation that surfaces as OperationCanceledException becomes null or an empty list instead
 * of an exception. The list methods read contacts and groups from their repositories, turn each
 * into an Assignment, and pass the combined list through SortAssignments. GetCurrentUserAssignment
 * takes its id from AppSettingService rather than from the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Field.DTOs;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Settings;
using Field.Models;
using Field.Models.Enums;
using Unity;

namespace Field.Mobile.Common.Services
{
    public class AssignmentService : BaseService, IAssignmentService
    {
        [Dependency]
        public IDistributionGroupRepository DistributionGroupRepository { get; set; }

        [Dependency]
        public IContactRepository ContactRepository { get; set; }

        [Dependency]
        public IAppSettingService AppSettingService { get; set; }

        [Dependency]
        public IDistributionGroupMemberRepository DistributionGroupMemberRepository { get; set; }
        
		/// <summary>
		/// Resolves one assignment by id and kind. A null id returns null before any read, and an
		/// AssignmentType other than DistributionGroup or User also leaves the result null. If the
		/// repository finds nothing, an Assignment is still returned with the requested id and
		/// type, and with null Name, detail fields and entity, because every copy uses ?. on the
		/// read result.
		/// </summary>
		public async Task<Assignment> GetAssignment(Guid? id, AssignmentType type, CancellationToken token = default(CancellationToken))
		{
			// The linked source is disposed when the using block ends. Its token is cancelled as
			// soon as either the caller's token or the service Token is cancelled.
			using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
			{
			    try
                {
                    Assignment assignment = null;
                    if (!id.HasValue)
                        return assignment;
                    switch (type)
                    {
                        case AssignmentType.DistributionGroup:
                            var distributionGroup = await DistributionGroupRepository.Read(id, linkedCts.Token).ConfigureAwait(false);
                            assignment = new Assignment()
                            {
                                AssignmentId = id.Value,
                                Name = distributionGroup?.Description,
                                MemberPreview = distributionGroup?.MemberPreview,
                                AssignmentType = type,
                                DistributionGroup =  distributionGroup
                            };
                            break;
                        case AssignmentType.User:
                            var contact = await ContactRepository.Read(id, linkedCts.Token).ConfigureAwait(false);
                            assignment = new Assignment()
                            {
                                AssignmentId = id.Value,
                                Name = contact?.Name,
                                Trade = contact?.Trade,
                                AssignmentType = type,
                                OrgName = contact?.OrganizationName,
                                Contact = contact
                            };
                            break;
                    }
                    return assignment;
                }
                catch (OperationCanceledException)
                {
                    return null;
                }
            }
		}

		/// <summary>
		/// Lists every contact and every sub-group that belongs to one distribution group, sorted
		/// by the requested option. Cancellation returns an empty list rather than throwing.
		/// </summary>
		public async Task<List<Assignment>> GetAssignmentsByDistributionGroupId(Guid distributionGroupId, ContactSortOption sortBy, bool isDescendingSort, CancellationToken token = default(CancellationToken))
		{
			using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
			{
                try
                {
                    var assignments = new List<Assignment>();
                    // The groups are read first but appended after the contacts. Since LINQ
                    // OrderBy is a stable sort, contacts come before groups whenever two sort keys
                    // are equal.
                    var distributionGroups = await DistributionGroupRepository.GetDistributionGroupMembersByDistributionGroupId(distributionGroupId, linkedCts.Token).ConfigureAwait(false);
                    var contacts = await ContactRepository.ReadAllContactsForDistributionGroup(distributionGroupId, linkedCts.Token, true).ConfigureAwait(false);
                    // A user assignment is keyed by the contact's GlobalUserId, and a group
                    // assignment by its DistributionGroupId.
                    var contactAssignments = contacts.Select(c => new Assignment
                    {
                        AssignmentId = c.GlobalUserId,
                        AssignmentType = AssignmentType.User,
                        Trade = c.Trade,
                        OrgName = c.OrganizationName,
                        Contact = c,
                        Name = c.Name
                    });
                    assignments.AddRange(contactAssignments);
                    var dgAssignments = distributionGroups.Select(d => new Assignment
                    {
                        AssignmentId = d.DistributionGroupId,
                        AssignmentType = AssignmentType.DistributionGroup,
                        DistributionGroup = d,
                        Name = d.Description,
                        MemberPreview = d.MemberPreview
                    });
                    assignments.AddRange(dgAssignments);
                    // SortAssignments returns a new list for every sort option, so the order built
                    // above is only kept among equal keys.
                    return SortAssignments(assignments, sortBy, isDescendingSort);
                }
                catch (OperationCanceledException)
                {
                    return new List<Assignment>();
                }
            }
		}

		/// <summary>
		/// Lists the project's contacts, filtered by activeOnly, together with the project's
		/// distribution groups, as one sorted list. Unlike the group-members method, contacts here
		/// get no Trade value.
		/// </summary>
		public async Task<List<Assignment>> GetAssignmentsByProjectId(int projectId, ContactSortOption sortBy, bool isDescendingSort, bool activeOnly, CancellationToken token = default(CancellationToken))
		{
			using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
			{
                try
                {
                    var assignments = new List<Assignment>();
                    var contacts = await ContactRepository.ReadAllContactsForProject(projectId, null, linkedCts.Token, activeOnly).ConfigureAwait(false);
                    var distributionGroups = await DistributionGroupRepository.GetDistributionGroupsByProjectId(projectId, linkedCts.Token).ConfigureAwait(false);
                    var contactAssignments = contacts.Select(c => new Assignment
                    {
                        AssignmentId = c.GlobalUserId,
                        AssignmentType = AssignmentType.User,
                        OrgName = c.OrganizationName,
                        Contact = c,
                        Name = c.Name
                    });
                    assignments.AddRange(contactAssignments);
                    var dgAssignments = distributionGroups.Select(d => new Assignment
                    {
                        AssignmentId = d.DistributionGroupId,
                        AssignmentType = AssignmentType.DistributionGroup,
                        DistributionGroup = d,
                        Name = d.Description,
                        MemberPreview = d.MemberPreview
                    });
                    assignments.AddRange(dgAssignments);
                    return SortAssignments(assignments, sortBy, isDescendingSort);
                }
                catch (OperationCanceledException)
                {
                    return new List<Assignment>();
                }
            }
        }

        /// <summary>
        /// Builds a user assignment for the signed-in user. It returns null when the stored
        /// GlobalUserId is Guid.Empty, meaning no user is set, and also when the read is cancelled.
        /// </summary>
        public async Task<Assignment> GetCurrentUserAssignment(CancellationToken token)
        {
			using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
			{
                try
                {
                    var currentUserId = AppSettingService.CurrentUserGlobalUserId;
                    if (currentUserId.Equals(Guid.Empty))
                    {
                        return null;
                    }
                    // A missing contact still produces an assignment carrying the user's id, with
                    // null Name, Trade and OrgName.
                    var  contact = await ContactRepository.ReadUser(currentUserId, linkedCts.Token);
                    return new Assignment
                    {
                        AssignmentId = currentUserId,
                        AssignmentType = AssignmentType.User,
                        Trade = contact?.Trade,
                        OrgName = contact?.OrganizationName,
                        Name = contact?.Name,
                        Contact = contact,
                        DistributionGroup = null
                    };
                }
                catch (OperationCanceledException)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Orders mixed user and group assignments. Users are keyed by their contact's first or
        /// last name, and groups are always keyed by their Description. Example: user Zoe Adams and
        /// group "Electricians". FirstName ascending gives Electricians then Zoe, while LastName
        /// ascending gives Adams then Electricians. None and any unknown option sort by Name
        /// ascending and ignore isDescendingSort.
        /// </summary>
        private List<Assignment> SortAssignments(List<Assignment> assignmentList, ContactSortOption sortBy, bool isDescendingSort)
		{
			switch (sortBy)
			{
				case ContactSortOption.FirstName:
					assignmentList = isDescendingSort ? 
						assignmentList.OrderByDescending(x=> x.AssignmentType == AssignmentType.User ? x.Contact.FirstName : x.DistributionGroup.Description).ToList() : 
						assignmentList.OrderBy(x=> x.AssignmentType == AssignmentType.User ? x.Contact.FirstName : x.DistributionGroup.Description).ToList();
					break;
				case ContactSortOption.LastName:
					assignmentList = isDescendingSort ? 
						assignmentList.OrderByDescending(x=> x.AssignmentType == AssignmentType.User ? x.Contact.LastName : x.DistributionGroup.Description).ToList() : 
						assignmentList.OrderBy(x=> x.AssignmentType == AssignmentType.User ? x.Contact.LastName : x.DistributionGroup.Description).ToList();
					break;
				case ContactSortOption.None:
				default:
					assignmentList = assignmentList.OrderBy(x => x.Name).ToList();
					break;
			}
			return assignmentList;
		}
    }
}
