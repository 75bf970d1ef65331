/*
 * Pulls contact data from the server and writes it into the local repositories. Pull fetches
 * contacts for every locally stored enterprise, merges them into the contact repository and
 * publishes a success event. PullItem fetches one project's expanded contact payload, then writes
 * its contacts, phone numbers, organizations, project contacts, distribution groups and group
 * members in that order. Each merge step logs the message it returns. A null fetch result ends
 * either method before any write or event.
 */
using Field.DTOs;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Repositories;
using Field.Models;
using Field.Models.Enums;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Unity;
using Common.Events;

namespace Field.Mobile.Common.Sync.Processors
{
  public class ContactSyncProcessor : BaseSyncProcessor<IContactRepository, Contact>, IContactSyncProcessor
  {
    [Dependency]
    public IEnterpriseRepository EnterpriseRepository { get; set; }

    [Dependency]
    public IProjectContactRepository ProjectContactRepository { get; set; }

    [Dependency]
    public IOrganizationRepository OrganizationRepository { get; set; }

    [Dependency]
    public IContactPhoneNumberRepository ContactPhoneNumberRepository { get; set; }

    [Dependency]
    public IDistributionGroupRepository DistributionGroupRepository { get; set; }

    [Dependency]
    public IDistributionGroupMemberRepository DistributionGroupMemberRepository { get; set; }

    public override async Task Pull(bool userRequested, object parameter, CancellationToken token)
    {
      // pull contacts for all enterprises
      var enterprises = await EnterpriseRepository.ReadAll(token).ConfigureAwait(false);

      // A null result means the fetch failed. In that case nothing is merged and no success event
      // is published, so subscribers only hear about contacts that were actually stored.
      var contacts = await FetchEntitiesForEnterprises<Contact, ContactDto>("contacts", enterprises, "Contacts", Contact.MapFromDto, token, userRequested);

      if (contacts == null)
      {
        Logger.Log("Not merging results from Contacts fetch since exception was thrown");
        return;
      }

      var mergeResultMsg = await Repository.SimpleMerge(contacts, token).ConfigureAwait(false);
      Logger.Log(mergeResultMsg);

      EventAggregator.GetEvent<SyncSuccessfulEvent<Contact>>().Publish(SyncKey.None);
    }

    protected override string GetRequestUri(object identifier)
    {
      // Only a boxed int is accepted as a project id; any other identifier, null included, yields
      // a null URI. For example, 42 builds the contacts endpoint for project 42.
      if (!(identifier is int projectId))
        return null;
      return RequestUriBuilder.BuildEndpoint(projectId, "contacts");
    }

    public async Task PullItem(ProjectIdentifier projectIdentifier, bool userRequested, CancellationToken token)
    {
      var requestUri = RequestUriBuilder.BuildEndpoint(projectIdentifier, "contacts");
      // The wait used for this request comes from the project contact sync delay setting, which is
      // separate from the enterprise-wide contact pull.
      var response = await TryFetchRemoteEntities<ExpandedProjectContactDto>(requestUri, "Project Contacts", AppSettingService.SyncDelay.ProjectContactSyncDelaySeconds, token, userRequested).ConfigureAwait(false);

      var result = response.Result;

      // When the fetch fails, this returns before any repository write, so no project section is
      // left half updated by this call.
      if (result == null)
      {
        Logger.Log("Not merging results from project contacts fetch since exception was thrown");
        return;
      }

      // The contacts merge is scoped to this project's id. Phone numbers are then upserted as one
      // flat list: two contacts with 2 and 3 numbers give 5 rows.
      await Repository.MergeDtos(result.ContactDtos, token, projectIdentifier.ProjectId).ConfigureAwait(false);

      await ContactPhoneNumberRepository.UpsertProjectPhoneNumberDtos(result.ContactDtos.SelectMany(r => r.ContactPhoneNumbers).ToList(), token).ConfigureAwait(false);

      // Each helper returns early on a null or empty list, so a section missing from the payload
      // leaves that local data untouched.
      await UpsertOrganizationResults(result.OrganizationDtos, token).ConfigureAwait(false);
      await MergeProjectContactResults(result.ProjectContactDtos, projectIdentifier.ProjectId, token).ConfigureAwait(false);
      await MergeDistributionGroupsResults(result.DistributionGroupDtos, projectIdentifier.ProjectId, token).ConfigureAwait(false);

      // The Contacts key is published only after every section has been written.
      EventAggregator.GetEvent<ProjectSyncSuccessfulEvent>().Publish(ProjectSyncKey.Contacts);
    }
    private async Task UpsertOrganizationResults(List<OrganizationDto> organizationDtos, CancellationToken token)
    {
      if (organizationDtos == null || !organizationDtos.Any())
        return;

      var orgResults = organizationDtos.Select(Organization.MapFromDto).ToList();

      await OrganizationRepository.UpsertAll(orgResults, token).ConfigureAwait(false);
    }

    /// <summary>
    /// Local rows are read for this project only, so the merge compares and changes only that
    /// project's contacts.
    /// </summary>
    private async Task MergeProjectContactResults(List<ProjectContactDto> projectContactDtos, int id, CancellationToken token)
    {
      if (projectContactDtos == null || !projectContactDtos.Any())
        return;

      var projectContacts = projectContactDtos.Select(ProjectContact.MapFromDto).ToList();

      var localProjectContacts = await ProjectContactRepository.ReadAllProjectContacts(id, token).ConfigureAwait(false);

      var mergeResultMsg = await ProjectContactRepository.SimpleMerge(localProjectContacts, projectContacts, token).ConfigureAwait(false);
      Logger.Log(mergeResultMsg);
    }

    private async Task MergeDistributionGroupsResults(List<DistributionGroupDto> distributionGroupDtos, int id, CancellationToken token)
    {
      if (distributionGroupDtos == null || !distributionGroupDtos.Any())
        return;

      // Groups are merged before their members so that each group exists locally when its member
      // list is reconciled below.
      var localDistributionGroups = await DistributionGroupRepository.GetDistributionGroupsByProjectId(id, token).ConfigureAwait(false);
      var distributionGroups = distributionGroupDtos.Select(DistributionGroup.MapFromDto).ToList();

      var mergeResultMsg = await DistributionGroupRepository.SimpleMerge(localDistributionGroups, distributionGroups, token).ConfigureAwait(false);
      Logger.Log(mergeResultMsg);

      foreach (var dg in distributionGroupDtos)
      {
        var distributionGroupMembers = new List<DistributionGroupMember>();

        // Members come from two lists: user guids become User entries and group guids become
        // DistributionGroup entries, and a null list adds nothing. A group with 2 user guids and 1
        // group guid yields 3 members.
        var groupsAsldapUsers = dg?.UserGuids?.Select(x => new DistributionGroupMember
        {
          MemberId = x,
          DistributionGroupId = dg.DistributionGroupId,
          Type = AssignmentType.User
        }).ToList() ?? new List<DistributionGroupMember>();

        distributionGroupMembers.AddRange(groupsAsldapUsers);

        var groupsAsDistributionGroups = dg?.DistributionGroupGuids?.Select(x => new DistributionGroupMember
        {
          MemberId = x,
          DistributionGroupId = dg.DistributionGroupId,
          Type = AssignmentType.DistributionGroup
        }).ToList() ?? new List<DistributionGroupMember>();

        distributionGroupMembers.AddRange(groupsAsDistributionGroups);

        // Local members are read per group, so each merge only touches that group's membership.
        var localMembers = await DistributionGroupMemberRepository.GetDistributionGroupMembers(dg.DistributionGroupId, token).ConfigureAwait(false);

        var membersResult = await DistributionGroupMemberRepository.SimpleMerge(localMembers, distributionGroupMembers, token).ConfigureAwait(false);
        Logger.Log(membersResult);
      }
    }
  }
}
