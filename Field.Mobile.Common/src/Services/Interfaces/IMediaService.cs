/*
 * Declares media helpers: JPEG compression of MediaFile lists, copying a file to a camera roll
 * folder, and rotation correction returning a MemoryStream.
 */
using Plugin.Media.Abstractions;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Services.Interfaces
{
	public interface IMediaService
	{
		List<MediaFile> CompressToJpeg(List<MediaFile> files);

		Task CopyFileToCameraRollFolder(string fileName);
		MemoryStream CorrectCameraRotation(Stream stream, int rotation);
	}
}
