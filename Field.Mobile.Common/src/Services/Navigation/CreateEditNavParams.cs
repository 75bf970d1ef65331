/*
 * Holds string keys exchanged by create and edit pages. These cover mode flags, Selected keys that
 * carry picked values back, and Changed or Deleted flags for RFIs, issues and submittals. Each
 * value equals its member name through nameof.
 */
namespace Field.Mobile.Common.Services.Navigation
{
    // Referenced in ViewModels without using the nameof() method
    public struct CreateEditNavParams
    {
        /// <summary>
        /// EditMode, DraftMode, DraftCreateMode and CreateEditMode are distinct keys, so each mode
        /// is read under its own name.
        /// </summary>
        public const string EditMode = nameof(EditMode);

        public const string DraftMode = nameof(DraftMode);
        
        public const string DraftCreateMode = nameof(DraftCreateMode);

        public const string SelectedToContact = nameof(SelectedToContact);

        public const string SelectedContactRole = nameof(SelectedContactRole);

        public const string SelectedToAssignment = nameof(SelectedToAssignment);

        public const string SelectedAdditionalAssignment = nameof(SelectedAdditionalAssignment);

        public const string SelectedFromContact = nameof(SelectedFromContact);
        
        public const string SelectedFromAssignment = nameof(SelectedFromAssignment);

        public const string SelectedDocumentType = nameof(SelectedDocumentType);

        public const string SelectedPackage = nameof(SelectedPackage);

        public const string SelectedStatusCode = nameof(SelectedStatusCode);

        public const string SelectedSpecSection = nameof(SelectedSpecSection);

        /// <summary>
        /// This is the default backNavParamName of ITeamNavigationService.PushParticipantListModal.
        /// </summary>
        public const string SelectedParticipants = nameof(SelectedParticipants);

        public const string SelectedCC = nameof(SelectedCC);

        public const string SelectedParticipantsType = nameof(SelectedParticipantsType);

        public const string SelectedOrganizationOrContact = nameof(SelectedOrganizationOrContact);

        public const string SelectedAdditionalContributors = nameof(SelectedAdditionalContributors);

        public const string SelectedEquipment = nameof(SelectedEquipment);
        
        public const string SelectedReviewer = nameof(SelectedReviewer);
        
        public const string SelectedAdditionalReviewers = nameof(SelectedAdditionalReviewers);
        
        public const string SelectedSubmitter = nameof(SelectedSubmitter);

        public const string SelectedApprover = nameof(SelectedApprover);

        public const string SelectedAdditionalApprovers = nameof(SelectedAdditionalApprovers);
        
        public const string SelectedFormTemplates = nameof(SelectedFormTemplates);

        public const string SelectedTemplatesCategories = nameof(SelectedTemplatesCategories);

        /// <summary>
        /// The Changed and Deleted keys come in pairs for RFIs, issues and submittals, letting a
        /// page report an edit separately from a removal.
        /// </summary>
        public const string RfiChanged = nameof(RfiChanged);

        public const string RfiDeleted = nameof(RfiDeleted);

        public const string CreateEditMode = nameof(CreateEditMode);

        public const string IssueDeleted = nameof(IssueDeleted);

        public const string IssueChanged = nameof(IssueChanged);

        public const string SubmittalChanged = nameof(SubmittalChanged);

        public const string SubmittalDeleted = nameof(SubmittalDeleted);

        /// <summary>
        /// Carries the identifier of an item after it is created.
        /// </summary>
        public const string CreatedItemIdentifier = nameof(CreatedItemIdentifier);

        public const string ShouldAutoNavigate = nameof(ShouldAutoNavigate);

        public const string AllowRelatedRecordCreate = nameof(AllowRelatedRecordCreate);

        public const string FormCreated = nameof(FormCreated);

        public const string SelectedPhotoFileTypes = nameof(SelectedPhotoFileTypes);

        public const string SelectedTakenBy = nameof(SelectedTakenBy);

        /// <summary>
        /// Holds the same string as PhotoNavParams.SelectedTags, so both constants name the same
        /// key.
        /// </summary>
        public const string SelectedTags = nameof(SelectedTags);

        public const string CreateTemplateId = nameof(CreateTemplateId);
    }
}
