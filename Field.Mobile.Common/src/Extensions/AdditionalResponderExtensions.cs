/*
 * Maps an RFI responder onto AdditionalAssignment, carrying HasResponded into HasDecided and
 * Organization into OrgName.
 */
using Field.Mobile.Common.Models;

namespace Field.Mobile.Common.Extensions
{
    public static class AdditionalResponderExtensions

    {
        public static AdditionalAssignment AdditionalResponderToAssignment(this Field.Models.RfiAdditionalResponder responder)
        {
            return new AdditionalAssignment()
            {
                AssignmentId = responder.AssignmentId.Value,
                AssignmentType = responder.AssignmentType,
                Name = responder.Name,
                HasDecided = responder.HasResponded,
                OrgName = responder.Organization
            };
        }
        
    }
}
