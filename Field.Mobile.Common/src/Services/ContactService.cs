/*
 * Fetches contacts from local repositories or the portal API, and sends project contact
 * invitations. Each public method links the caller's token with the service's own Token, so either
 * one cancels the work. GetUser absorbs only cancellation and returns null for it. The other
 * methods absorb any exception and return an empty list or nothing. SendAddInviteContact is the
 * one writer: after a successful post it stores the returned project contact and contact,
 * publishes a contacts sync event and shows a confirmation snackbar.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Common.Events;
using Field.DTOs;
using Field.DTOs.Contacts;

using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Models;
using Field.Strings;
using Prism.Events;
using Unity;
using DralaRix.Forms;

namespace Field.Mobile.Common.Services
{
    public class ContactService : BaseService, IContactService
    {
        /// <summary>
        /// Unity injects these properties after construction, so they cannot be used inside a
        /// constructor, only from the methods.
        /// </summary>
        [Dependency]
        public IContactRepository ContactRepository { get; set; }
        [Dependency]
        public IProjectContactRepository ProjectContactRepository { get; set; }
        [Dependency]
        public IRestService RestService { get; set; }
        [Dependency]
        public IEventAggregator EventAggregator { get; set; }
        [Dependency]
        public IDialogService DialogService { get; set; }
                        
        /// <summary>
        /// Reads from the local repository only. Cancellation by either token yields null, while
        /// any other exception reaches the caller.
        /// </summary>
        public async Task<Contact> GetUser(Guid? globalUserid, CancellationToken token = default(CancellationToken))
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    var user = await ContactRepository.ReadUser(globalUserid, linkedCts.Token).ConfigureAwait(false);
                    return user;
                }
                catch (OperationCanceledException)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Calls the API against the Portal base URI rather than the default one. Example:
        /// organization 12 gives the endpoint organizations/12/contacts. A null response or null
        /// result gives an empty list, as does any exception, cancellation included.
        /// </summary>
        public async Task<List<Contact>> GetUsersForOrganization(int organizationId, CancellationToken ct = default(CancellationToken))
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token))
            {
                try
                {
                    var uri = RequestUriBuilder.BuildEndpoint($"organizations" + $"/" + $"{organizationId}/" + "contacts");
                    var response = await RestService.Get<MobileResponse<List<ContactDto>>>(uri, linkedCts.Token, BaseUriType.Portal).ConfigureAwait(false);
                    var users = response?.Result?.Select(MapToContact)?.ToList() ?? new List<Contact>();
                    return users;
                }
                catch(Exception ex)
                {
                    return new List<Contact>();
                }
            }
        }
        /// <summary>
        /// The ContactDto-to-Contact mapping rules live in the shared TeamMapper instance, not
        /// here.
        /// </summary>
        private Contact MapToContact(ContactDto dto)
        {
            Contact contact = TeamMapper.Instance.Map<Contact>(dto);
            return contact;
        }

        /// <summary>
        /// A local read keyed by ProjectId alone; the other parts of the identifier are not passed
        /// on. Any failure, cancellation included, returns an empty list.
        /// </summary>
        public async Task<List<Contact>> GetUsersProject(ProjectIdentifier projectIdentifier, CancellationToken ct = default(CancellationToken))
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token))
            {
                try
                {
                    var users = await ContactRepository.ReadAllContactsForProject(projectIdentifier.ProjectId, null, linkedCts.Token).ConfigureAwait(false);
                    return users;
                }
                catch (Exception ex)
                {
                    return new List<Contact>();
                }
            }
        }

        public async Task SendAddInviteContact(CreateProjectContactDto createContactDto, ProjectIdentifier projectIdentifier, CancellationToken ct = default(CancellationToken))
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token))
            {
                try
                {
                    string requestUri = RequestUriBuilder.BuildEndpoint(projectIdentifier, "contacts");
                    MobileResponse<ProjectContactExpandedDto> response = await RestService.Post<CreateProjectContactDto, MobileResponse<ProjectContactExpandedDto>>(requestUri, createContactDto, linkedCts.Token).ConfigureAwait(false);
                    // Success needs all four conditions: a response, HTTP 200, a result, and a
                    // nested contact. Anything else shows the failure snackbar. On success, the
                    // project contact is stored before the contact, then the Contacts sync key is
                    // published for subscribers, and only after that is the confirmation shown.
                    if (response != null && response.HttpStatusCode == HttpStatusCode.OK && response.Result != null && response.Result.Contact != null)
                    {
                        Contact contact = Contact.MapFromDto(response.Result.Contact);
                        ProjectContact projectContact = ProjectContact.MapFromDto(response.Result);
                        await ProjectContactRepository.Upsert(projectContact, linkedCts.Token).ConfigureAwait(false);
                        await ContactRepository.Upsert(contact, linkedCts.Token).ConfigureAwait(false);
                        EventAggregator.GetEvent<ProjectSyncSuccessfulEvent>().Publish(ProjectSyncKey.Contacts);
                        await DialogService.DisplaySnackbar(FieldLocalization.UserAdded);
                    }
                    else
                    {
                        await DialogService.DisplaySnackbar(FieldLocalization.UserAddFailed);
                    }
                }
                catch (Exception ex)
                {
                    // try {} catch {} because this is fire & forget, we don't want them shutting down the app
                    // and they are probably rare.
                }
            }
        }

    }
}
