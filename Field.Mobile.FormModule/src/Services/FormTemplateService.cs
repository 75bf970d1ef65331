/*
 * For each pulled template, flattens its groups into element rows and element attachment rows
 * stamped with the template and project ids. Each list is then merged with the rows stored for
 * that template through the two injected repositories, and each merge message is logged. Templates
 * are handled one after another in list order, and a null Groups or FormElements list counts as
 * empty. The repositories come from Unity property injection, so the service must be resolved
 * through the container before MergeFormTemplateElements runs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Field.DTOs.Forms;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Sync;
using Field.Mobile.FormModule.Services.Interfaces;
using Field.Models;
using Unity;

namespace Field.Mobile.FormModule.Services
{
    /// <summary>
    /// Keeps the elements of the pulled templates on the device, so a form can be made from a
    /// template offline (FormService.CreateFormElementsForForm copies them).
    /// </summary>
    public class FormTemplateService : BaseService, IFormTemplateService
    {
        /// <summary>
        /// Unity fills this only when the service is resolved through the container; if the service
        /// is made with new, it stays null and the first repository call fails.
        /// </summary>
        [Dependency]
        public ITemplateFormElementRepository TemplateFormElementRepository { get; set; }

        [Dependency]
        public ITemplateFormElementAttachmentRepository TemplateFormElementAttachmentRepository { get; set; }

        /// <summary>
        /// Each template's elements and element attachments are merged against the ones stored for
        /// that template. As in FormService.MergeFormInstance, positions come from the loop
        /// indexes: the group order becomes GroupPosition and the element order within a group
        /// ElementInGroupPosition.
        /// </summary>
        public async Task MergeFormTemplateElements(List<TemplateDto> templates, ProjectIdentifier projectIdentifier, CancellationToken token = default)
        {
            // templates must not be null; an empty list merges nothing.
            foreach (var template in templates)
            {
                // The lists are new for each template, so each merge sees only that template's
                // remote rows.
                var remoteTemplateFormElements = new List<TemplateFormElement>();
                var remoteTemplateFormElementAttachments = new List<TemplateFormElementAttachment>();

                // With no groups, the merge still runs, with an empty remote list.
                var templateGroups = template.Groups ?? new List<GroupDto>();
                for (int groupCount = 0; groupCount < templateGroups.Count; groupCount++)
                {
                    var group = templateGroups[groupCount];
                    // Copied to a list so the element index can double as its position.
                    var groupFormElements = group.FormElements?.ToList() ?? new List<FormElementDto>();
                    for (int formElementCount = 0; formElementCount < groupFormElements.Count; formElementCount++)
                    {
                        var formElementDto = groupFormElements[formElementCount];
                        // The advanced settings are mapped onto the element already made, so its
                        // base values are set first; with no settings the base mapping stands.
                        var templateFormElement = TeamMapper.Instance.Map<TemplateFormElement>(formElementDto);
                        if (formElementDto.AdvancedSettings != null)
                        {
                            TeamMapper.Instance.Map<AdvancedSettingsDto, FormElement>(formElementDto.AdvancedSettings, templateFormElement);
                        }

                        templateFormElement.TemplateId = template.Id;
                        // The form instance version field holds the template's version id.
                        templateFormElement.FormInstanceVersionId = template.TemplateVersionId;
                        templateFormElement.GroupId = group.Id;
                        templateFormElement.GroupName = group.Name;
                        // Example: the second element of the third group gets GroupPosition 2 and
                        // ElementInGroupPosition 1.
                        templateFormElement.GroupPosition = groupCount;
                        templateFormElement.ElementInGroupPosition = formElementCount;
                        templateFormElement.EnterpriseId = projectIdentifier.EnterpriseId;
                        templateFormElement.BusinessUnitId = projectIdentifier.BusinessUnitId;
                        templateFormElement.ProjectId = projectIdentifier.ProjectId;
                        remoteTemplateFormElements.Add(templateFormElement);

                        // The template's own file of an element, such as the PDF of a PDF field.
                        if (formElementDto.Attachment != null)
                        {
                            var attachment = TeamMapper.Instance.Map<TemplateFormElementAttachment>(formElementDto.Attachment);
                            attachment.TemplateId = template.Id;
                            // Links the attachment to its element by the element's DTO id.
                            attachment.FormElementId = formElementDto.Id;
                            attachment.EnterpriseId = projectIdentifier.EnterpriseId;
                            attachment.BusinessUnitId = projectIdentifier.BusinessUnitId;
                            attachment.ProjectId = projectIdentifier.ProjectId;
                            remoteTemplateFormElementAttachments.Add(attachment);
                        }
                    }
                }

                // Only this template's stored elements are handed to the merge.
                var localTemplateFormElements = await TemplateFormElementRepository.GetTemplateFormElementsByTemplateId(template.Id, token).ConfigureAwait(false);
                var formElementMergeMsg = await TemplateFormElementRepository.SimpleMergePerformant(localTemplateFormElements, remoteTemplateFormElements, token).ConfigureAwait(false);
                Logger.Log(formElementMergeMsg);

                // Attachments are merged after the elements, in the same way and for the same
                // template.
                var localTemplateFormElementAttachments = await TemplateFormElementAttachmentRepository.GetTemplateFormElementAttachmentsByTemplateId(template.Id, token).ConfigureAwait(false);
                var attachmentMergeMsg = await TemplateFormElementAttachmentRepository.SimpleMergePerformant(localTemplateFormElementAttachments, remoteTemplateFormElementAttachments, token).ConfigureAwait(false);
                Logger.Log(attachmentMergeMsg);
            }
        }
    }
}
