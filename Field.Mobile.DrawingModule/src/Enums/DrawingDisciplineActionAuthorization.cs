/*
 * Permissions for drawing discipline actions, as powers of two that combine bitwise.
 */
namespace Field.Mobile.DrawingModule.Enums
{
	public enum DrawingDisciplineActionAuthorization : uint
	{
		None = 0,
		CanCreate = 1,
		CanUpdate = 2,
		CanDelete = 4
	}
}
