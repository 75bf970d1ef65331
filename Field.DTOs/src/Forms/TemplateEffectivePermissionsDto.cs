/*
 * Boolean flags for which actions are allowed on template instances, analysis, attachments and
 * comments; rights to delete are split between one's own and other users' attachments and
 * comments.
 */
namespace Field.DTOs.Forms
{
	public class TemplateEffectivePermissionsDto
	{
		public bool CanCreateInstances { get; set; }
		public bool CanEditInstances { get; set; }
		public bool CanViewInstances { get; set; }
		public bool CanViewAnalysis { get; set; }
		public bool CanDeleteInstances { get; set; }
		public bool CanPrintInstances { get; set; }
		public bool CanDeleteOtherUsersAttachments { get; set; }
		public bool CanDeleteOwnAttachments { get; set; }
		public bool CanDeleteOtherUsersComments { get; set; }
		public bool CanDeleteOwnComments { get; set; }
	}
}
