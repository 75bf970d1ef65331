/*
 * Project-level permissions, each a plain ordinal rather than a bit flag, so a set of them cannot
 * be packed into one value with OR. Value 12 is skipped, as CanCreatePackage is 13. The UseMinimal
 * members select a reduced create form rather than grant an action.
 */
namespace Field.Models.Enums
{
    public enum ProjectAuthorizationType
    {
        /// <summary>
        /// CanAccessSubmittals is zero, so an unset value reads as this permission.
        /// </summary>
        CanAccessSubmittals = 0,
        CanCreateSubmittals = 1,
        CanEditProjects = 2,
        CanManageContacts = 3,
        CanAccessBallInCourtMetrics = 4,
        CanAccessProjectWideMetrics = 5,
        CanAccessDocumentControl = 6,
        CanAccessRfis = 7,
        CanCreateRfis = 8,
        CanCreateProjectDocuments = 9,
        CanCreateProjectFolders = 10,
        CanCreateSpecSection = 11,
        CanCreatePackage = 13,//Intentionally filled by Spec Section
        UseMinimalRfiCreate = 14, // use minimal RFI create mode without Budget and Schedule fields
        CanChangeEntityVisibility = 15,
        CanAccessIssues = 16,
        CanCreateIssues = 17,
        UseMinimalIssueCreate = 18,
        CanCreateLocation = 19, // default to only the manager (PM)
        CanAccessField = 20,
        CanAccessDailyLogs = 21,
        CanCreateDailyLogs = 22,
        CanAccessDrawings = 23,
        CanAccessJobCost = 24,
        CanAccessObratraForProjects = 25,
        CanAccessErpPM = 26,
        CanAccessKeystyle = 27,
        CanCreateDrawings = 28,
        CanCreateDrawingDisciplines = 29,
        CanAccessDrawingSets = 30,
        CanAccessProjectForms = 31,
        CanAccessChangeCenter = 32,
        CanAccessPhotos = 33,
        CanAccessProjectFinancialsStandalone = 34
    }
}
