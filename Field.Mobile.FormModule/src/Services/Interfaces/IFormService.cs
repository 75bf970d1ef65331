using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Field.DTOs.Forms;
using Field.Mobile.Common.Sync;
using Field.Models;
using DralaRix.Forms.ViewModels;

namespace Field.Mobile.FormModule.Services.Interfaces
{
    /// <summary>
    /// Forms as stored on the device: the list, templates and categories, the screen model of one
    /// form, its creation from a template, saving, deleting and the comments of its questions.
    /// </summary>
    public interface IFormService
    {
        Task<FormInstanceViewModel> GetFormInstanceViewModel(Guid formInstanceId, ICommand titleAndHeaderTappedCommand, IFormNavigationService formNavigationService, ICommand formQuestionGroupHeaderTappedCommand, bool isCreateMode, CancellationToken cancellationToken = default);
        Task<List<Form>> GetFormsForProject(int projectId, CancellationToken token = default);
        Task<List<FormTemplate>> GetFormTemplatesForProject(int projectId, bool includeCantCreate = false, CancellationToken token = default);

        /// <summary>
        /// By default only the templates the user may create a form from.
        /// </summary>
        Task<List<FormTemplate>> GetFormTemplatesForEnterprise(int enterpriseId, Guid categoryFilterId, bool canCreateOnly = true, CancellationToken token = default);
        Task<List<TemplateCategory>> GetCategories(bool includeCantCreate = false, CancellationToken token = default);
        Task MergeFormInstance(TemplateInstanceDetailDto templateInstanceDetailDto, bool removePendingSend = false, CancellationToken token = default);

        /// <summary>
        /// The bool tells whether the form was made; on failure the form is an empty one.
        /// </summary>
        Task<Tuple<Form, bool>> CreateFormInstance(ProjectIdentifier projectIdentifier, Guid templateId, Guid categoryId, CancellationToken token = default);
        Task CreateFormElementsForForm(Guid templateId, Guid formInstanceId, CancellationToken cancellationToken = default);

        /// <summary>
        /// markForSending false saves the form without queueing it to be sent.
        /// </summary>
        Task UpdateForm(FormInstanceViewModel instanceVM, bool markForSending = false, CancellationToken token = default);
        Task DeleteForm(Form form, CancellationToken token = default);
        Task DeleteForm(Guid formInstanceId, CancellationToken token = default);
        Task<List<FormElement>> GetFormElementsByInstanceId(Guid formInstanceId, CancellationToken token = default);
        Task<Form> GetFormByClientId(Guid clientId, CancellationToken token = default);
        Task CreateFormComment(FormElementComment comment, CancellationToken token = default);
        Task DeleteFormComment(string commentId, CancellationToken token = default);
    }
}
