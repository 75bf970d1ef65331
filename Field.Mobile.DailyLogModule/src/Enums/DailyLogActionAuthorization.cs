/*
 * Bit flags for the daily log actions allowed, which combine into one value.
 */
using System;

namespace Field.Mobile.DailyLogModule.Enums
{
	[Flags]
	public enum DailyLogActionAuthorization
	{
		None = 0,
        /// <summary>
        /// Each value is a distinct power of two, so CanOpen | CanEdit is 33.
        /// </summary>
        CanOpen = 1,
		CanSubmit = 2,
		CanComplete = 4,
		CanHasNoWork = 8,
		CanCreateFromPrevious = 16,
		CanEdit = 32,
		CanDelete = 64,
		CanUploadAttachment = 128,
		CanDeleteAttachment = 256,
		CanAddParticipant = 512,
		CanDeleteParticipant = 1024,
		CanReOpen = 2048
	}
}
