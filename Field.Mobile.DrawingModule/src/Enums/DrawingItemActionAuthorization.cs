/*
 * Permissions for drawing item actions, as powers of two that combine bitwise.
 */
namespace Field.Mobile.DrawingModule.Enums
{
	public enum DrawingItemActionAuthorization : uint
	{
		None = 0,
		CanCreate = 1,
		CanUpdate = 2,
		CanDelete = 4,
		CanCreateVersion = 8,
		CanCreateRevision = 16
	}
}
