/*
 * Extension methods on FolderContentItem that take the file extension from the item's name and
 * pass it to FileHelper with the platform service. One builds a recent-items record stamped with
 * the project's ids and the current time; the others classify the file and decide whether it has a
 * preview.
 */
using System;

using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Models;
using Field.Models.Enums;
using Field.Strings;

namespace Field.Mobile.DocControlModule.Extensions
{
    public static class FileExtensions
    {
		public static RecentRecord MarkFileRecentRecord(this FolderContentItem recentGridItem,
										   ProjectIdentifier projectIdentifier,
										   IRuntimePlatformService runtimePlatformService)
		{
			// The extension is used only for the icon lookup; the full name becomes the record's
			// Description.
			var fileExtension = FileHelper.GetFileExtension(recentGridItem.Name);
			// Id comes from the item's ItemId and ItemGuid from its ClientId; TimeStamp uses the
			// local DateTimeOffset.Now, so it carries the device's offset.
			return new RecentRecord
			{
				Id = recentGridItem.ItemId,
				EnterpriseId = projectIdentifier.EnterpriseId,
				BusinessUnitId = projectIdentifier.BusinessUnitId,
				ProjectId = projectIdentifier.ProjectId,
				ItemGuid = recentGridItem.ClientId,
				Description = recentGridItem.Name,
				Type = DocLocalization.PropertiesTypeDocument,
				FileIconType = FileHelper.GetFileIconType(fileExtension, runtimePlatformService),
				TimeStamp = DateTimeOffset.Now,
				EntityType = 23
			};
		}

		/// <summary>
		/// The kind of file, read from the extension of the item's name.
		/// </summary>
		public static FileType GetFileType(this FolderContentItem item, IRuntimePlatformService runtimePlatformService)
		{
			return FileHelper.GetFileType(FileHelper.GetFileExtension(item.Name), runtimePlatformService);
		}

		/// <summary>
		/// Every kind of file but Other has a preview page.
		/// </summary>
		public static bool IsPreviewable(this FolderContentItem item, IRuntimePlatformService runtimePlatformService)
		{
			return item.GetFileType(runtimePlatformService) != FileType.Other;
		}
	}
}
