/*
 * Scopes an authorization can apply at; None is the default zero value.
 */
namespace Field.DTOs.Contacts
{
    public enum AuthorizationType
    {
        None,
        Module,
        Project,
        EnterpriseRole,
        ErpType
    }
}
