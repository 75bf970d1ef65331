/*
 * Reads, builds, saves and merges form instances and their elements, comments, attachments and
 * lookup list items, through repositories that Unity injects as properties.
 * GetFormInstanceViewModel loads the form, its template, assignment, permissions, elements,
 * comments, attachments and lookup items, then turns elements grouped by GroupPosition into
 * question groups. UpdateForm later writes edited question values back onto the same stored
 * elements by matching element Id to question Id. MergeFormInstance flattens a server DTO into
 * local element, comment, attachment and lookup item lists and merges each against local rows.
 * Many methods link the caller's token with the inherited Token and return an empty list or null
 * on cancellation instead of throwing.
 */
using System;
using Unity;
using System.Threading.Tasks;
using Field.Models;
using System.Collections.Generic;
using System.Linq;
using Field.Mobile.Common.Repositories;
using System.Threading;
using Field.Mobile.Common.Settings;
using PullQueryParams = Field.Models.PullQueryParams;
using Field.Mobile.FormModule.ViewModels;
using Field.Mobile.FormModule.Services.Interfaces;
using Field.DTOs.Enums;
using Prism.Services;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.FormModule.ViewModels.Controls;
using Field.Mobile.FormsModule.ViewModels.Controls;
using Field.Mobile.Common.Extensions;
using Field.Mobile.FormModule.Extensions;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Sync;
using Field.Strings;
using Prism.Events;
using DralaRix.Forms.Models.Interfaces;
using DralaRix.Forms.ViewModels;
using DralaRix.Forms.ViewModels.Interfaces;
using DralaRix.Forms.ViewModels.Questions;
using System.Windows.Input;
using DralaRix.Forms.Enums;
using FormElementLookupListItem = Field.Models.FormElementLookupListItem;
using Newtonsoft.Json;
using Attachment = Field.Models.Attachment;
using Field.Mobile.Common.Models;
using TemplateActionAuthorization = Field.Models.Enums.TemplateActionAuthorization;
using OpenClosedEnum = Field.Models.Enums.FormState;

namespace Field.Mobile.FormModule.Services
{
    /// <summary>
    /// Dependencies are public properties marked [Dependency], so the Unity container sets them
    /// after construction rather than through a constructor; Token and SyncManager used below come
    /// from BaseService.
    /// </summary>
    public class FormService : BaseService, IFormService
    {
        /// <summary>
        /// Response type code compared with FormElement.ResponseType in GetFormInstanceViewModel;
        /// matching elements get attachment cells with deletion turned off that also receive the
        /// element Id and question value, and their add-attachment action is hidden.
        /// </summary>
        private const int ClosedSignatureResponseType = 25;

        /// <summary>
        /// Turns each FormElement into the question the screen binds to; GetFormInstanceViewModel
        /// hard-casts its result to MultiOptionFormQuestion when the element has value options and
        /// a lookup list id, so the factory must return that subtype in that case.
        /// </summary>
        [Dependency]
        public IFormQuestionFactory FormQuestionFactory { get; set; }

        [Dependency]
        public IFormRepository FormRepository { get; set; }

        [Dependency]
        public IFormTemplateRepository FormTemplateRepository { get; set; }

        [Dependency]
        public IListFilterService FilterService { get; set; }

        [Dependency]
        public IFormElementRepository FormElementRepository { get; set; }

        [Dependency]
        public ITemplateFormElementRepository TemplateFormElementRepository { get; set; }

        [Dependency]
        public ITemplateFormElementAttachmentRepository TemplateFormElementAttachmentRepository { get; set; }

        [Dependency]
        public IFormElementLookupListItemRepository FormElementLookupListItemRepository { get; set; }

        [Dependency]
        public IFormElementAttachmentRepository FormElementAttachmentRepository { get; set; }

        [Dependency]
        public IFormElementCommentRepository FormElementCommentRepository { get; set; }

        /// <summary>
        /// Answers the permission checks that decide whether questions are editable and whether
        /// comments may be deleted when the view model is built.
        /// </summary>
        [Dependency]
        public IFormRoleService FormRoleService { get; set; }

        [Dependency]
        public IAttachmentService AttachmentService { get; set; }

        [Dependency]
        public IFormElementAttachmentService FormElementAttachmentService { get; set; }

        [Dependency]
        public IStateRestoreService StateRestoreService { get; set; }
        
        [Dependency]
        public IPageDialogService PageDialogService { get; set; }

        [Dependency]
        public IRuntimePlatformService RuntimePlatformService { get; set; }

        [Dependency]
        public IProjectService ProjectService { get; set; }

        [Dependency]
        public IAssignmentService AssignmentService { get; set; }

        /// <summary>
        /// Supplies the current user id and the current project, whose enterprise, business unit
        /// and project ids are stamped onto each attachment shown on a form.
        /// </summary>
        [Dependency]
        public IAppSettingService AppSettingService { get; set; }

        /// <summary>
        /// Carries StartSendEvent and StartDeleteEvent, published for the affected form just before
        /// a background push is started.
        /// </summary>
        [Dependency]
        public IEventAggregator EventAggregator { get; set; }

        #region FormInstance
        /// <summary>
        /// All data is loaded first, then elements are split by GroupPosition and each group
        /// becomes a FormQuestionGroup through the local formQuestionList function. When no form is
        /// found, formInstance stays null, no template or assignment is read, and Form stays null,
        /// so the status question shows the enum default and the description is null. In create
        /// mode the create-permission check then runs with Guid.Empty as the template id; otherwise
        /// the edit check runs on formInstanceId.
        /// </summary>
        public async Task<FormInstanceViewModel> GetFormInstanceViewModel(Guid formInstanceId, ICommand titleAndHeaderTappedCommand, IFormNavigationService formNavigationService, ICommand formQuestionGroupHeaderTappedCommand, bool isCreateMode, CancellationToken cancellationToken)
        {
            // Local function that turns one group's elements into questions ordered by
            // ElementInGroupPosition. Each question starts with an empty comment list and a fresh
            // attachment list; these are replaced or filled only when the grouped comments or
            // attachments contain a key equal to the element's Id. It captures formInstanceId,
            // formNavigationService and titleAndHeaderTappedCommand from the enclosing method.
            List<IFormQuestion> formQuestionList(IEnumerable<FormElement> groupElements, bool canEditOrCreate, Guid currentUserId, Contact currentContact, List<IGrouping<string, FormElementComment>> formCommentsGroupedByElementId, bool formHasAttachments, List<IGrouping<string, FormElementAttachment>> formAttachmentsGroupedByElementId, List<FormElementLookupListItem> lookupListItems)
            {
                return groupElements.OrderBy(x => x.ElementInGroupPosition).Select(formElement =>
                {
                    var formQuestion = FormQuestionFactory.CreateFormQuestion(formElement);
                    // Element questions always show comments and follow canEditOrCreate, unlike
                    // the status and description questions built at the end, which hide comments.
                    formQuestion.ShowComments = true;
                    formQuestion.CanEdit = canEditOrCreate;
                    // Every question gets its own attachment list model for this element and form
                    // even with no attachments, so the code below can always add cells and set
                    // flags on it.
                    formQuestion.AttachmentListViewModel = new FormElementAttachmentListViewModel(AttachmentService, FormElementAttachmentService, StateRestoreService, SyncManager, PageDialogService, RuntimePlatformService, formNavigationService, formElement.Id, formInstanceId, AppSettingService.CurrentProject);
                    // Default empty comment list keyed by formQuestion.Id and given this service;
                    // it is replaced below, keyed by formElement.Id, when stored comments exist
                    // for the element.
                    formQuestion.CommentListViewModel = new FormElementCommentListViewModel(new List<FormElementComment>(), true, currentUserId, currentContact?.FirstName, currentContact?.LastName, formInstanceId, formQuestion.Id, this);
                    // An element that requires attachments flags its attachment list as needing
                    // action, whether or not any are present yet.
                    formQuestion.AttachmentListViewModel.IsActionRequired = formElement.RequireAttachments;

                    // The keys match the GroupBy on FormElementId done in the enclosing method, so
                    // each element picks up only its own comments; the ?? fallback keeps the list
                    // non-null.
                    if (formCommentsGroupedByElementId.Any(group => group.Key == formElement.Id)) //the form has comments associated with current form element we're looking at
                    {
                        var formElementComments = formCommentsGroupedByElementId.FirstOrDefault(commentGroup => commentGroup.Key == formElement.Id)?.ToList() ?? new List<FormElementComment>();
                        var commentSourceList = formElementComments.Select(formElementComment => formElementComment);
                        formQuestion.CommentListViewModel = new FormElementCommentListViewModel(commentSourceList.ToList(),
                            true,
                            currentUserId,
                            currentContact?.FirstName,
                            currentContact?.LastName,
                            formInstanceId,
                            formElement.Id,
                            this);
                    }

                    // formHasAttachments lets the per-element search be skipped entirely when the
                    // form has no attachments at all.
                    if (formHasAttachments && formAttachmentsGroupedByElementId.Any(group => group.Key == formElement.Id)) //the form has attachments and the current form element we're looking at has 1+ attachments
                    {
                        var formElementAttachments = formAttachmentsGroupedByElementId.FirstOrDefault(attachmentGroup => attachmentGroup.Key == formElement.Id)?.ToList() ?? new List<FormElementAttachment>();
                        List<FormAttachmentCellViewModel> attachmentSourceList = formElementAttachments.Select(formElementAttachment =>
                        {
                            // The identifier is a default value with only ProjectIdentifier set;
                            // the mapped attachment is then stamped with the current project's
                            // enterprise, business unit and project ids, replacing whatever the
                            // mapping gave those members.
                            ProjectItemIdentifier projectItemIdentifier = default;
                            projectItemIdentifier.ProjectIdentifier = AppSettingService.CurrentProject;
                            Attachment attachment = TeamMapper.Instance.Map<Attachment>(formElementAttachment);
                            attachment.EnterpriseId = AppSettingService.CurrentProject.EnterpriseId;
                            attachment.BusinessUnitId = AppSettingService.CurrentProject.BusinessUnitId;
                            attachment.ProjectId = AppSettingService.CurrentProject.ProjectId;

                            // Closed-signature cells are built with deletion off and also receive
                            // the element Id and the question's value; the (string) cast needs
                            // Value to be a string or null.
                            if (formElement.ResponseType == ClosedSignatureResponseType)
                                return new FormAttachmentCellViewModel(attachment, projectItemIdentifier, RuntimePlatformService, formNavigationService, false, formElement?.Id, (string)formQuestion?.Value);

                            // Every other element takes its delete permission from the stored
                            // attachment's CanDelete flag.
                            return new FormAttachmentCellViewModel(attachment, projectItemIdentifier, RuntimePlatformService, formNavigationService, formElementAttachment.CanDelete);
                        }).ToList();

                        // Cells are appended to the Attachments collection of the list model
                        // created earlier in this same lambda.
                        formQuestion.AttachmentListViewModel.Attachments.AddRange(attachmentSourceList);

                        // Signature elements that already have attachments get no add action on
                        // this screen, while AttachmentsEnabled is still set true.
                        if (formElement.ResponseType == ClosedSignatureResponseType)
                        {
                            formQuestion.AttachmentListViewModel.IsAddActionVisible = false;
                            formQuestion.AttachmentsEnabled = true;
                        }
                    }

                    // Both conditions are required: the element must declare value options and the
                    // question must carry a lookup list id. The hard cast throws
                    // InvalidCastException if the factory returned any other question type.
                    if (formElement.HasValueOptions && formQuestion.LookupListId != null)
                    {
                        //the form has select options for the responses
                        MultiOptionFormQuestion multiOptionFormQuestion = (MultiOptionFormQuestion)formQuestion;
                        // Options come from the single batch of lookup items loaded for the whole
                        // form, filtered to this question's list and mapped to LookupItem; a list
                        // id with no loaded items yields an empty option list.
                        multiOptionFormQuestion.ValueOptions = lookupListItems.Where(y => y.LookupListId == formQuestion.LookupListId)
                            .Select(z => TeamMapper.Instance.Map<LookupItem>(z)).ToList();

                        // Only checkbox lists receive the title and help-text tap command; other
                        // multi-option questions keep whatever the factory set.
                        if (multiOptionFormQuestion is CheckboxListQuestion)
                            multiOptionFormQuestion.TitleAndHelpTextTappedCommand = titleAndHeaderTappedCommand;

                        return multiOptionFormQuestion;
                    }

                    return formQuestion;
                }).ToList();
            }

            // Both stay null when the form record is missing, leaving the view model without an
            // assignment and with a null AssignRoleFilter.
            FormTemplate formForTemplate = null;
            FormAssignment formAssignment = null;
            var formInstance = await FormRepository.ReadByClientId(formInstanceId, cancellationToken).ConfigureAwait(false);
            if (formInstance != null)
            {
                formForTemplate = await FormTemplateRepository.ReadByClientId(formInstance.TemplateId, cancellationToken).ConfigureAwait(false);

                // The assignment is looked up from the form's stored id and type; a null result
                // leaves formAssignment null.
                Field.Mobile.Common.Models.Assignment assignment = await AssignmentService.GetAssignment(formInstance.AssignmentId, formInstance.AssignmentType, cancellationToken).ConfigureAwait(false);
                if(assignment != null)
                {
                    formAssignment = new FormAssignment
                    {
                        AssignmentId = assignment.AssignmentId,
                        AssignmentType = (int)assignment.AssignmentType //cast the AssignmentType enum to int so FormAssignment can be consumed by Components
                        , Name = assignment.Name
                    };
                }
            }

            var currentUserId = AppSettingService.CurrentUserGlobalUserId;
            // The contact may be null; the comment list models then receive null first and last
            // names through the ?. accesses.
            var currentContact = await ProjectService.GetUserDetails(currentUserId).ConfigureAwait(false);
            // A form counts as new when opened in create mode or still a draft; new forms grant
            // both comment-deletion rights without asking FormRoleService.
            var isFormNew = isCreateMode || (formInstance?.IsDraft ?? false);
            // The || binds tighter than ?:, so isFormNew short-circuits and the role check runs
            // only for saved, non-draft forms.
            var userCanDeleteOwnComment = isFormNew || await FormRoleService.CheckIfUserCanDeleteOwnComment(formInstanceId).ConfigureAwait(false) ? true : false;
            var userCanDeleteOtherUsersComment = isFormNew || await FormRoleService.CheckIfUserCanDeleteOtherUsersComment(formInstanceId).ConfigureAwait(false) ? true : false;
            // Create mode and drafts need create permission on the template (Guid.Empty when no
            // form was read); saved forms need edit permission on the instance. The result sets
            // CanEdit on every element question and on the status and description questions.
            var canEditOrCreate = isCreateMode || (formInstance?.IsDraft ?? false) ? await FormRoleService.CheckIfUserCanCreateInstance(formInstance?.TemplateId ?? Guid.Empty).ConfigureAwait(false) : await FormRoleService.CheckIfUserCanEditInstance(formInstanceId).ConfigureAwait(false);

            // Elements, attachments and comments are all read by the instance id; the groupings
            // below let each element find its own comments and attachments by FormElementId.
            var formElements = await FormElementRepository.GetFormElementsForTemplateInstance(formInstanceId, cancellationToken).ConfigureAwait(false);
            var formAttachments = await FormElementAttachmentRepository.ReadFormElementAttachmentsForFormInstanceId(formInstanceId, cancellationToken).ConfigureAwait(false);
            var formComments = await FormElementCommentRepository.ReadFormElementCommentsForFormInstanceId(formInstanceId, cancellationToken).ConfigureAwait(false);

            //group attachments and comments by formElementId
            var formAttachmentsGroupedByElementId = formAttachments.GroupBy(x => x.FormElementId).ToList();
            var formCommentsGroupedByElementId = formComments.GroupBy(x => x.FormElementId).ToList();
            // False when the form has no attachments, which lets formQuestionList skip the
            // per-element attachment search.
            var formHasAttachments = formAttachmentsGroupedByElementId.Any();

            // Distinct keeps one entry per list id, so each list's items are requested once; for
            // example, elements with list ids A, null, A, B give [A, B].
            var listIds = formElements.Select(x => x.LookupListId).Where(x => x != null).Distinct(); //we only care about LookupListIds that are not null so filter those out
            var lookupListIds = new List<Guid?>();
            foreach (var id in listIds)
            {
                lookupListIds.Add(id);
            }

            // One batch read covers every lookup list used in the form; formQuestionList filters
            // this flat list per question.
            var lookupListItems = await FormElementLookupListItemRepository.GetLookupListItemsForLookupListIds(lookupListIds, cancellationToken);
            var lookupListItemsGroupedByLookupListId = lookupListItems.GroupBy(x => x.LookupListId).ToList();
            // Sorting before grouping makes groups come out in ascending GroupPosition, because
            // GroupBy keeps the order in which keys first appear; positions 2, 0, 1 give groups 0,
            // 1, 2.
            var formElementsGroupedByGroupPosition = formElements.OrderBy(x => x.GroupPosition).GroupBy(x => x.GroupPosition).ToList(); //group by index in context of group, not any other property
            var formInstanceViewModel = new FormInstanceViewModel();
            formInstanceViewModel.Assignment = formAssignment;

            foreach (var formGroup in formElementsGroupedByGroupPosition)
            {
                // The group title is taken from the first element's GroupName.
                var groupName = formGroup.First().GroupName;
                var formQuestions = formQuestionList(formGroup, canEditOrCreate, currentUserId, currentContact, formCommentsGroupedByElementId, formHasAttachments, formAttachmentsGroupedByElementId, lookupListItems);
                var questionGroup = new FormQuestionGroup(groupName, formQuestions, formQuestionGroupHeaderTappedCommand);
                formInstanceViewModel.FormQuestionGroups.Add(questionGroup);
            }

            formInstanceViewModel.Form = formInstance;
            formInstanceViewModel.AssignRoleFilter = formForTemplate?.AssignableRoles;
            
            // Value is Open or Closed from Form.IsClosed, or the enum's default value when no form
            // was loaded; UpdateForm reads this int back to set IsClosed.
            formInstanceViewModel.FormStatusQuestion = new PassFailQuestion { 
                Question = FormLocalization.FormStatus, 
                Value = formInstanceViewModel?.Form == null ? (int)default(OpenClosedEnum) : formInstanceViewModel.Form.IsClosed ? (int)OpenClosedEnum.Closed : (int)OpenClosedEnum.Open,
                CanEdit = canEditOrCreate,
                ShowComments = false
            };

            // Mirrors Form.Description; UpdateForm casts this Value to string when saving.
            formInstanceViewModel.FormDescriptionQuestion = new MultilineTextQuestion { 
                Question = FormLocalization.Description, 
                Value = formInstanceViewModel.Form?.Description,
                CanEdit = canEditOrCreate,
                ShowComments = false
            };

            return formInstanceViewModel;
        }

        /// <summary>
        /// Reads the saved sort option and direction for the project's form list, gets the filtered
        /// and sorted list, then keeps forms the user may view plus all drafts. Cancellation
        /// returns an empty list.
        /// </summary>
        public async Task<List<Field.Models.Form>> GetFormsForProject(int projectId, CancellationToken token = default)
        {
            // The linked source cancels when either the caller's token or the service's Token
            // does, and the using declaration disposes it when the method returns; the same
            // pattern appears in most methods below.
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token);
            token = linkedCts.Token;
            try
            {
                token.ThrowIfCancellationRequested();
                // The stored sort value is cast to SortOption; any value other than Created or
                // Modified leaves the list in repository order.
                var currentSort = (PullQueryParams.SortOption)await FilterService.GetSortForList(projectId, WorkItemEntityType.ProjectForm, token);
                var isDescendingSort = await FilterService.IsDecendingSort(projectId, WorkItemEntityType.ProjectForm, token);
                var forms = await GetFilteredAndSortedListForProject(projectId, currentSort, isDescendingSort, token).ConfigureAwait(false);
                // ActionAuthorization is treated as a flags value: HasFlag tests the
                // CanViewInstance bit, and drafts pass whether or not it is set.
                return forms.Where(x => ((TemplateActionAuthorization)x.ActionAuthorization).HasFlag(TemplateActionAuthorization.CanViewInstance) || x.IsDraft).ToList();
            }
            catch (OperationCanceledException ex)
            {
                return new List<Field.Models.Form>();
            }
        }

        /// <summary>
        /// Applies the project's saved state filter, removes forms pending deletion, then sorts by
        /// creation or modification time. Any exception, not only cancellation, produces an empty
        /// list.
        /// </summary>
        public async Task<List<Field.Models.Form>> GetFilteredAndSortedListForProject(int projectId, PullQueryParams.SortOption sortBy, bool isDescendingSort, CancellationToken ct)
        {
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(ct, Token);
            try
            {
                var stateFilter = await FilterService.GetFilterForList<FormListFilter>(projectId, Field.DTOs.Enums.WorkItemEntityType.ProjectForm, linkedCts.Token).ConfigureAwait(false);
                var forms = await FormRepository.ReadFilteredFormsForProject(projectId, stateFilter, ct).ConfigureAwait(false);
                // Forms awaiting deletion are kept out of the list even though they remain in
                // local storage.
                forms = forms.Where(x => !x.IsPendingDelete).ToList();
                switch (sortBy)
                {
                    case PullQueryParams.SortOption.Created:
                        // Ascending or descending order on CreatedDateTime.
                        forms = isDescendingSort ? forms.OrderByDescending(x => x.CreatedDateTime).ToList() : forms.OrderBy(x => x.CreatedDateTime).ToList();
                        break;
                    case PullQueryParams.SortOption.Modified:
                        // Forms with no ModifiedDateTime sort as DateTimeOffset.MinValue, so they
                        // come last in descending order and first in ascending order.
                        forms = isDescendingSort ? forms.OrderByDescending(x => x.ModifiedDateTime ?? DateTimeOffset.MinValue).ToList() : forms.OrderBy(x => x.ModifiedDateTime ?? DateTimeOffset.MinValue).ToList();
                        break;
                }

                return forms;
            }
            catch
            {
                return new List<Field.Models.Form>();
            }
        }

        /// <summary>
        /// Gets all of the Form Templates for a given project. If includeCantCreate is false, only templates the user can create are returned.
        /// </summary>
        public async Task<List<Field.Models.FormTemplate>> GetFormTemplatesForProject(int projectId, bool includeCantCreate = false, CancellationToken token = default)
        {
            // Cancellation of either linked token returns an empty list.
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token);
            token = linkedCts.Token;
            try
            {
                token.ThrowIfCancellationRequested();
                var templates = await FormTemplateRepository.ReadAllTemplatesForProject(projectId, token).ConfigureAwait(false);
                // includeCantCreate false keeps only templates carrying the CanCreateInstance
                // flag; a null repository result is returned as null either way, because of the ?.
                // operator.
                return includeCantCreate ? templates : templates?.Where(x => ((TemplateActionAuthorization)x.ActionAuthorization).HasFlag(TemplateActionAuthorization.CanCreateInstance)).ToList();
            }
            catch (OperationCanceledException ex)
            {
                return new List<Field.Models.FormTemplate>();
            }
        }

        /// <summary>
        /// Gets all of the Form Templates for a given enterprise and filters them by the category chosen, if an actual category is chosen.
        /// </summary>
        public async Task<List<Field.Models.FormTemplate>> GetFormTemplatesForEnterprise(int enterpriseId, Guid categoryFilterId, bool canCreateOnly, CancellationToken token = default)
        {
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token);
            token = linkedCts.Token;
            try
            {
                token.ThrowIfCancellationRequested();
                // The category filter id is passed straight to the repository, which does the
                // category filtering.
                var templates = await FormTemplateRepository.ReadTemplatesForEnterpriseFilteredByCategory(enterpriseId, categoryFilterId, token).ConfigureAwait(false);
                // canCreateOnly works the other way round from includeCantCreate above: true
                // filters down to templates with the CanCreateInstance flag.
                return canCreateOnly? templates?.Where(x => ((TemplateActionAuthorization)x.ActionAuthorization).HasFlag(TemplateActionAuthorization.CanCreateInstance)).ToList() : templates;
            }
            catch (OperationCanceledException ex)
            {
                return new List<Field.Models.FormTemplate>();
            }
        }

        /// <summary>
        /// Get a particular Form Template record.
        /// </summary>
        /// <param name="templateId">The id of the requested template.</param>
        public async Task<FormTemplate> GetFormTemplateForTemplateId(Guid templateId, CancellationToken token = default)
        {
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token);
            token = linkedCts.Token;
            try
            {
                token.ThrowIfCancellationRequested();
                // Cancellation returns null, which CreateFormInstance treats the same as a
                // template that does not exist.
                var template = await FormTemplateRepository.Read(templateId, token).ConfigureAwait(false);
                return template;
            }
            catch (OperationCanceledException ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Categories are derived from templates: one per distinct CategoryName, taking the
        /// CategoryId of the first template in each group, so two category ids with the same name
        /// yield a single entry. includeCantCreate false limits this to categories of templates the
        /// user can create from.
        /// </summary>
        public async Task<List<TemplateCategory>> GetCategories(bool includeCantCreate = false, CancellationToken token = default)
        {
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token);
            token = linkedCts.Token;
            try
            {
                token.ThrowIfCancellationRequested();
                var templates = await FormTemplateRepository.ReadAll(token).ConfigureAwait(false);
                templates = includeCantCreate ? templates : templates?.Where(x => ((TemplateActionAuthorization)x.ActionAuthorization).HasFlag(TemplateActionAuthorization.CanCreateInstance)).ToList();
                return templates.GroupBy(t => t.CategoryName)
                    .Select(t => new TemplateCategory
                    {
                        ClientId = t.First().CategoryId,
                        Name = t.First().CategoryName
                    }
                ).ToList();
            }
            catch (OperationCanceledException ex)
            {
                return new List<Field.Models.TemplateCategory>();
            }
        }

        /// <summary>
        /// Applies a server copy of a form instance locally: the form record is mapped onto the
        /// local one and upserted, then every element, comment, attachment and lookup item in the
        /// DTO is flattened into lists and merged with the local rows for this instance.
        /// removePendingSend clears IsPendingSend on local elements before their merge.
        /// </summary>
        public async Task MergeFormInstance(Field.DTOs.Forms.TemplateInstanceDetailDto templateInstanceDetailDto, bool removePendingSend = false, CancellationToken token = default)
        {
            var localFormToUpdate = await FormRepository.ReadByClientId(templateInstanceDetailDto.Id, token).ConfigureAwait(false);
            // Map with a destination writes the DTO's values onto the local record read above, and
            // the result is upserted.
            var updatedForm = TeamMapper.Instance.Map(templateInstanceDetailDto, localFormToUpdate);
            await FormRepository.Upsert(updatedForm, token).ConfigureAwait(false);

            var remoteFormElementsList = new List<FormElement>();
            var remoteFormElementAttachmentsList = new List<FormElementAttachment>();
            var remoteFormElementCommentList = new List<FormElementComment>();
            var remoteFormElementLookupListItemList = new List<FormElementLookupListItem>();
            var remoteFormElementLookupListIds = new List<Guid?>();

            // Positions come from the DTO's list order: the group index becomes GroupPosition and
            // the element index becomes ElementInGroupPosition, which GetFormInstanceViewModel
            // uses to order groups and questions. For example, the third element of the second
            // group gets GroupPosition 1 and ElementInGroupPosition 2.
            var templateInstanceGroups = templateInstanceDetailDto.Groups.ToList();
            for(int groupCount = 0; groupCount < templateInstanceGroups.Count; groupCount++)
            {
                var group = templateInstanceGroups[groupCount];
                var groupId = group.Id;
                var groupName = group.Name;
                var groupFormElements = group.FormElementInstances.ToList();
                for(int formElementCount = 0; formElementCount < groupFormElements.Count; formElementCount++)
                {
                    var formElementDto = groupFormElements[formElementCount];
                    var formElement = TeamMapper.Instance.Map<FormElement>(formElementDto);
                    // The advanced settings are mapped onto the same element after the first map,
                    // so their values take precedence for any member both maps write.
                    formElement = TeamMapper.Instance.Map<Field.DTOs.Forms.AdvancedSettingsDto, FormElement>(formElementDto.AdvancedSettings, formElement);
                    // Instance id, template version id and the enclosing group's id and name are
                    // set from the DTO, not from the element DTO itself.
                    formElement.FormInstanceId = templateInstanceDetailDto.Id;
                    formElement.FormInstanceVersionId = templateInstanceDetailDto.TemplateVersionId;
                    formElement.GroupId = groupId;
                    formElement.GroupName = groupName;
                    formElement.GroupPosition = groupCount;
                    formElement.ElementInGroupPosition = formElementCount;
                    remoteFormElementsList.Add(formElement);

                    // Comments and attachments are tied to the element through formElement.Id
                    // after mapping, so their FormElementId matches the key
                    // GetFormInstanceViewModel groups by.
                    if (formElementDto.Comments != null && formElementDto.Comments.Any())
                    {
                        foreach(var commentDto in formElementDto.Comments)
                        {
                            var comment = TeamMapper.Instance.Map<FormElementComment>(commentDto);
                            comment.FormInstanceId = templateInstanceDetailDto.Id;
                            comment.FormElementId = formElement.Id;
                            remoteFormElementCommentList.Add(comment);
                        }
                    }

                    if(formElementDto.Attachments != null && formElementDto.Attachments.Any()) //this includes FormElementAttachments that are the ClosedSignature attachment
                    {
                        foreach(var attachmentDto in formElementDto.Attachments)
                        {
                            var attachment = TeamMapper.Instance.Map<FormElementAttachment>(attachmentDto);
                            attachment.FormInstanceId = templateInstanceDetailDto.Id;
                            attachment.FormElementId = formElement.Id;
                            remoteFormElementAttachmentsList.Add(attachment);
                        }
                    }

                    // The element's single FormElementAttachment goes into the same list as its
                    // Attachments collection.
                    if (formElementDto.FormElementAttachment != null)
                    {
                        var attachment = TeamMapper.Instance.Map<FormElementAttachment>(formElementDto.FormElementAttachment);
                        attachment.FormInstanceId = templateInstanceDetailDto.Id;
                        attachment.FormElementId = formElement.Id;
                        remoteFormElementAttachmentsList.Add(attachment);
                    }

                    if(formElementDto.LookupList != null)
                    {
                        // The check searches the items gathered so far, so a lookup list with zero
                        // items adds nothing and its id is appended again each time another
                        // element uses it.
                        var alreadyAddedListItemsForThisList = remoteFormElementLookupListItemList.Any(x => x.LookupListId == formElementDto.LookupList.Id);
                        if (!alreadyAddedListItemsForThisList) //could contain multiple form elements that use this particular list, so we only need to add it to the remoteFormElementLookupListIds the first time we see this listId
                        {
                            remoteFormElementLookupListIds.Add(formElementDto.LookupList.Id);
                            foreach(var lookupListItemDto in formElementDto.LookupList.Items)
                            {
                                var lookupListItem = TeamMapper.Instance.Map<FormElementLookupListItem>(lookupListItemDto);
                                // Each item carries its list's id, name and ETag, since lookup
                                // items are stored as a flat list rather than under a list record.
                                lookupListItem.LookupListETag = formElementDto.LookupList.ETag;
                                lookupListItem.LookupListId = formElementDto.LookupList.Id;
                                lookupListItem.LookupListName = formElementDto.LookupList.Name;
                                remoteFormElementLookupListItemList.Add(lookupListItem);
                            }
                        }
                    }
                }
            }

            var localFormElements = await FormElementRepository.GetFormElementsForTemplateInstance(templateInstanceDetailDto.Id);
            // Local elements lose IsPendingSend only when removePendingSend is true, and all local
            // comments are marked as sent; these changes are made in memory on the lists then
            // handed to the merges.
            if (removePendingSend) localFormElements.ForEach(x => x.IsPendingSend = false);
            var localFormElementAttachments = await FormElementAttachmentRepository.ReadFormElementAttachmentsForFormInstanceId(templateInstanceDetailDto.Id);
            var localFormElementComments = await FormElementCommentRepository.ReadFormElementCommentsForFormInstanceId(templateInstanceDetailDto.Id);
            localFormElementComments?.ForEach(x => x.MarkAsSent());
            // Elements, attachments and comments are merged in that order, each comparing the
            // local rows for this instance with the list built from the DTO.
            var formElementMergeMsg = await FormElementRepository.SimpleMergePerformant(localFormElements, remoteFormElementsList, token).ConfigureAwait(false);
            var formElementAttachmentsMergeMsg = await FormElementAttachmentRepository.SimpleMergePerformant(localFormElementAttachments, remoteFormElementAttachmentsList, token).ConfigureAwait(false);
            var formElementCommentsMergeMsg = await FormElementCommentRepository.SimpleMergePerformant(localFormElementComments, remoteFormElementCommentList, token).ConfigureAwait(false);

            // Lookup items are merged only when the DTO referenced at least one list, and local
            // items are read just for those list ids.
            if(remoteFormElementLookupListIds.Any())
            {
                var localFormElementLookupListItems = await FormElementLookupListItemRepository.GetLookupListItemsForLookupListIds(remoteFormElementLookupListIds);
                var formElementLookupItemMergeMsg = await FormElementLookupListItemRepository.SimpleMergePerformant(localFormElementLookupListItems, remoteFormElementLookupListItemList, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// As of this implementation we're going to have users load an "empty" form prior to editing and setting the current server version etc. This handles that. Also <see cref="ProjectIdentifier"/>
        /// </summary>
        public async Task<Tuple<Field.Models.Form, bool>> CreateFormInstance(ProjectIdentifier projectIdentifier, Guid templateId, Guid categoryId, CancellationToken token = default)
        {
            // The template is loaded first; when found, a Form stamped with the project ids and
            // template is created, flagged as a draft, given a telemetry event and saved. The bool
            // tells the caller whether creation happened; on false the returned Form is a new
            // empty instance and nothing is saved.
            var template = await GetFormTemplateForTemplateId(templateId).ConfigureAwait(false);
            if (template != null)
            {
                var formInstance = new Field.Models.Form(projectIdentifier.EnterpriseId, projectIdentifier.BusinessUnitId, projectIdentifier.ProjectId, template);
                
                //if we create a form, this means the change action is a create, in which case we should set IsDraft = true until the user saves/hits done
                formInstance.IsDraft = true;
                formInstance.AddTelemetryEvent("ItemDetail", "CreatingForm");
                await FormRepository.Upsert(formInstance, token);
                return new Tuple<Field.Models.Form, bool>(formInstance, true);
            }

            return new Tuple<Field.Models.Form, bool>(new Field.Models.Form(), false);
        }

        /// <summary>
        /// Create the form elements and their attachments for a new form from its template.
        /// </summary>
        public async Task CreateFormElementsForForm(Guid templateId, Guid formInstanceId, CancellationToken cancellationToken)
        {
            // Form Elements
            //ok, first read in the form template elements so we can use them for the new actual form elements. 
            var templateFormElements = await TemplateFormElementRepository.GetTemplateFormElementsByTemplateId(templateId, cancellationToken).ConfigureAwait(false);
            // Only active template elements are copied; each gets a fresh ClientId and is tied to
            // the new form instance.
            var formElements = templateFormElements.Where(x => x.IsActive).Select(templateFormElement =>
            {
                var formElement = TeamMapper.Instance.Map<FormElement>(templateFormElement);
                formElement.ClientId = Guid.NewGuid();
                formElement.FormInstanceId = formInstanceId;
                return formElement;
            }).ToList();
            await FormElementRepository.CreateAll(formElements, cancellationToken).ConfigureAwait(false);

            // Form Element Attachments
            //also need to add the attachments
            var templateFormElementAttachments = await TemplateFormElementAttachmentRepository.GetTemplateFormElementAttachmentsByTemplateId(templateId, cancellationToken).ConfigureAwait(false);
            // Every template attachment is copied, with no IsActive filter; each gets a fresh
            // ClientId and this form's instance id.
            var formElementAttachments = templateFormElementAttachments.Select(templateFormElementAttachment =>
            {
                var formElementAttachment = TeamMapper.Instance.Map<FormElementAttachment>(templateFormElementAttachment);
                formElementAttachment.ClientId = Guid.NewGuid();
                formElementAttachment.FormInstanceId = formInstanceId;
                return formElementAttachment;
            }).ToList();
            await FormElementAttachmentRepository.CreateAll(formElementAttachments, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Writes an edited view model back to storage: assignment, description and open or closed
        /// state go onto the form record, then each stored element whose Id matches a question Id
        /// receives that question's ValueDto as JSON. A null view model does nothing. After both
        /// upserts, StartSendEvent is published and a background push is started, whether or not
        /// markForSending is true.
        /// </summary>
        public async Task UpdateForm(FormInstanceViewModel instanceVM, bool markForSending, CancellationToken token = default)
        {
            if (instanceVM == null) return;

            var questions = new List<IFormQuestion>();
            // Flattens all groups into one list; each FormQuestionGroup is enumerated as a
            // sequence of its questions.
            questions.AddRange(instanceVM.FormQuestionGroups.SelectMany(x => x));

            //update "FormInstance", which is the top part of our screen with Form Description and Form Status
            var formInstance = await FormRepository.ReadByClientId(instanceVM.Form.ClientId, token).ConfigureAwait(false);
            var formElements = await FormElementRepository.GetFormElementsForTemplateInstance(instanceVM.Form.ClientId, token).ConfigureAwait(false);

            // With no assignment, AssignmentId becomes null and AssignmentType falls back to the
            // enum's default through GetValueOrDefault.
            formInstance.AssignmentType = ((Field.Models.Enums.AssignmentType?)instanceVM.Assignment?.AssignmentType).GetValueOrDefault();
            formInstance.AssignmentId = instanceVM.Assignment?.AssignmentId;
            formInstance.Description = (string)instanceVM.FormDescriptionQuestion.Value;
            // Value holds the int set in GetFormInstanceViewModel; only the Closed value closes
            // the form, and any other value leaves it open.
            formInstance.IsClosed = (int)instanceVM.FormStatusQuestion.Value == (int)OpenClosedEnum.Closed;
            // The Modified sort in GetFilteredAndSortedListForProject orders forms by this
            // timestamp.
            formInstance.ModifiedDateTime = DateTime.UtcNow;

            if (markForSending)
                formInstance.MarkForSending();

            await FormRepository.Upsert(formInstance, token).ConfigureAwait(false);

            //in memory join of our form instance elements and question list
            var mergeResult = formElements.GroupJoin(questions, x => x.Id, y => y.Id, (element, questionGroup) =>
            {
                var question = questionGroup.FirstOrDefault();
                if (question == null)
                    return element;
                // The stored value is the JSON of ValueDto, not of Value.
                element.Value = JsonConvert.SerializeObject(question.ValueDto);
                if (markForSending)
                    element.MarkForSending();
                return element;
            }).ToList(); //call .ToList() to trigger eager evaluation of joined result

            await FormElementRepository.UpsertAll(mergeResult, token).ConfigureAwait(false);

            EventAggregator.GetEvent<StartSendEvent>().Publish(new ProjectItemIdentifier((Field.Models.Form)instanceVM.Form));
            SyncManager.StartBackgroundPush(true);
        }

        /// <summary>
        /// Deletes by marking: the stored form is marked for deletion and saved rather than
        /// removed, then StartDeleteEvent is published and a background push is started. A null
        /// argument does nothing; otherwise the form must exist locally.
        /// </summary>
        public async Task DeleteForm(Field.Models.Form form, CancellationToken token = default)
        {
            if (form == null) return;

            var formInstance = await FormRepository.ReadByClientId(form.ClientId, token).ConfigureAwait(false);

            formInstance.MarkForDeletion();
            await FormRepository.Upsert(formInstance, token).ConfigureAwait(false);
            EventAggregator.GetEvent<StartDeleteEvent>().Publish(new ProjectItemIdentifier(form));
            SyncManager.StartBackgroundPush(true);
        }

        #endregion FormInstance

        #region FormElement

        /// <summary>
        /// Does not perform the merge for copying the local form's values over to the new merged one, this is entirely a form element
        /// </summary>
        public async Task<List<FormElement>> GetFormElementsByInstanceId(Guid formInstanceId, CancellationToken token = default)
        {
            // Returns the stored elements as they are; cancellation yields an empty list.
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token);
            token = linkedCts.Token;
            try
            {
                token.ThrowIfCancellationRequested();
                return await FormElementRepository.GetFormElementsForTemplateInstance(formInstanceId, token).ConfigureAwait(false);
            }
            catch (OperationCanceledException ex)
            {
                return new List<FormElement>();
            }
        }

        #endregion FormElement

        #region Form
        /// <summary>
        /// Cancellation returns null, so callers cannot tell it apart from a form that is not
        /// stored.
        /// </summary>
        public async Task<Field.Models.Form> GetFormByClientId(Guid clientId, CancellationToken token = default)
        {
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token);
            token = linkedCts.Token;
            try
            {
                token.ThrowIfCancellationRequested();
                return await FormRepository.ReadByClientId(clientId, token).ConfigureAwait(false);
            }
            catch (OperationCanceledException ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Unlike the overload taking a Form, this removes the local row directly, with no deletion
        /// mark, event or push; cancellation is swallowed.
        /// </summary>
        public async Task DeleteForm(Guid formInstanceId, CancellationToken token = default)
        {
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token);
            token = linkedCts.Token;
            try
            {
                token.ThrowIfCancellationRequested();
                var item = await FormRepository.ReadByClientId(formInstanceId, token).ConfigureAwait(false);
                await FormRepository.Delete(item, token).ConfigureAwait(false);
            }
            catch (OperationCanceledException ex)
            {
                return;
            }
        }
        #endregion Form

        #region FormElementComment
        /// <summary>
        /// Assigns a new ClientId when the comment has none (Guid.Empty), marks it for sending and
        /// upserts it; no push is started here.
        /// </summary>
        public async Task CreateFormComment(FormElementComment comment, CancellationToken token = default)
        {
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token);
            token = linkedCts.Token;
            try
            {
                token.ThrowIfCancellationRequested();
                if (comment.ClientId == Guid.Empty)
                {
                    comment.ClientId = Guid.NewGuid();
                }

                comment.MarkForSending();
                await FormElementCommentRepository.Upsert(comment, token).ConfigureAwait(false);
            }
            catch (OperationCanceledException ex)
            {
                return;
            }
        }

        /// <summary>
        /// Looks the comment up by its string id; an unknown id does nothing, and cancellation is
        /// swallowed.
        /// </summary>
        public async Task DeleteFormComment(string commentId, CancellationToken token = default)
        {
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token);
            token = linkedCts.Token;
            try
            {
                token.ThrowIfCancellationRequested();
                var comment = await FormElementCommentRepository.ReadFormElementCommentById(commentId).ConfigureAwait(false);
                if (comment != null)
                {
                    // Comments still pending send are deleted from local storage outright; any
                    // other comment is kept, marked for deletion and upserted.
                    if (comment.IsPendingSend)
                    {
                        await FormElementCommentRepository.Delete(comment, token).ConfigureAwait(false);
                    }
                    else
                    {
                        comment.MarkForDeletion();
                        await FormElementCommentRepository.Upsert(comment, token).ConfigureAwait(false);
                    } 
                }
            }
            catch (OperationCanceledException ex)
            {
                return;
            }
        }
        #endregion FormElementComment
    }
}
