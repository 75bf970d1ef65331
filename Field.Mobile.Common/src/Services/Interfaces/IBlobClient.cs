/*
 * Declares a single upload from a local file path to a destination URL.
 */
using System.Threading.Tasks;

namespace Field.Mobile.Common.Services.Interfaces
{
	public interface IBlobClient
	{
		Task UploadFromFile(string filePath, string destinationUrl);
	}
}
