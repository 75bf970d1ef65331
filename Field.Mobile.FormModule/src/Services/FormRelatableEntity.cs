/*
 * Exposes forms as entities that other records can be related to. Forms are fetched per project
 * through the form service, or one at a time by client id from the form repository. Every form
 * becomes a RelatedRecord through one shared mapping that uses the form's client id as its
 * identity. The class also supplies the relations endpoints for creating and deleting links, and
 * starts a pull of Form data for a project.
 */
using Field.DTOs.Enums;
using Field.Mobile.Common.Converters;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.FormModule.Services.Interfaces;
using Field.Models;
using Field.Strings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.FormModule.Services
{
    public class FormRelatableEntity : IRelatableEntity
    {
        private readonly IFormService _formService;
        private ISyncManager _syncManager;
        private IFormRepository _formRepository;

        public WorkItemEntityType EntityType => WorkItemEntityType.ProjectForm;

        public string EntityTypeDisplay => FormLocalization.Form;

        public string EntityTypePluralDisplay => FormLocalization.Forms;

        public bool CanBeRelatedTo => true;

        public Type SyncType => typeof(Form);

        public FormRelatableEntity(IFormService formService, ISyncManager syncManager, IFormRepository formRepository)
        {
            _formService = formService;
            _syncManager = syncManager;
            _formRepository = formRepository;
        }

        public async Task<List<RelatedRecord>> GetRelatableRecordsForProject(ProjectIdentifier project)
        {
            // ConfigureAwait(false) lets the continuation run off the caller's context; the
            // mapping that follows touches no UI.
            var forms = await _formService.GetFormsForProject(project.ProjectId, CancellationToken.None).ConfigureAwait(false);

            var statusConverter = new WorkflowStateToStringConverter();

            return forms.Select(x => CreateRelatedFromForm(x, statusConverter)).ToList();
        }

        public async Task<RelatedRecord> CreateRelatableRecordForItemIdentifier(ProjectItemIdentifier itemIdentifier, CancellationToken token)
        {
            //get item
            var task = await _formRepository.ReadByClientId(itemIdentifier.ItemClientId, token).ConfigureAwait(false);

            var statusConverter = new WorkflowStateToStringConverter();

            RelatedRecord record = null;

            // When no form has this client id, the method returns null rather than a record.
            if(task != null)
            {
                record = CreateRelatedFromForm(task, statusConverter);
            }

            return record;
        }

        private RelatedRecord CreateRelatedFromForm(Form form, WorkflowStateToStringConverter statusConverter)
        {
            // The client id serves twice: as text in OtherEntityId (a Guid prints in its
            // hyphenated 36-character form) and as the Guid itself, so both ids always match for
            // forms.
            var record = new RelatedRecord
            {
                OtherEntityId = form.ClientId.ToString(),
                OtherEntityDisplayString = form.RelatedRecordDisplay,
                OtherEntityTypeId = (int)WorkItemEntityType.ProjectForm,
                OtherEntityClientId = form.ClientId
            };

            return record;
        }

        public void SyncItems(ProjectIdentifier identifier)
        {
            // Nothing is awaited here; the pull covers Form records for the given project.
            _syncManager.StartBackgroundPull<Form>(false, identifier);
        }

        public async Task<string> GetRelatedRecordCreateUri(string entityId)
        {
            // entityId is ignored; every form relation is created through the same
            // UpsertRelationship action on the relations endpoint.
            return await Task.FromResult(RequestUriBuilder.BuildEndpoint("relations", "UpsertRelationship"));
        }

        public async Task<string> GetRelatedRecordDeleteUri(string entityId)
        {
            // Likewise entityId plays no part; deletion always targets DeleteRelationship.
            return await Task.FromResult(RequestUriBuilder.BuildEndpoint("relations", "DeleteRelationship"));
        }

        public async Task<string> GetEntityIdForClientId(Guid clientId, CancellationToken token)
        {
            var form = await _formRepository.ReadByClientId(clientId, token);

            // form?.ClientId is null only when no form was found. An empty Guid also maps to null;
            // otherwise the id string matches OtherEntityId in the mapping above.
            return form?.ClientId != null && form.ClientId != Guid.Empty ? form.ClientId.ToString() : null;
        }

        public async Task<RelatedRecord> GetSingleEntityByClientId(Guid clientId, ProjectIdentifier identifier, CancellationToken token)
        {
            // The project identifier is not consulted; lookup is by client id alone, and a missing
            // form returns null.
            var form = await _formRepository.ReadByClientId(clientId, token);

            if (form == null)
                return null;

            var statusConverter = new WorkflowStateToStringConverter();

            return CreateRelatedFromForm(form, statusConverter);
        }
    }
}
