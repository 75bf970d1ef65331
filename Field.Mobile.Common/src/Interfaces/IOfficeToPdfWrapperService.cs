/*
 * Converts office documents to PDF asynchronously, maps a source path to its converted path, and
 * clears converted output.
 */
using System.Threading.Tasks;

namespace Field.Mobile.Common.Interfaces
{
    public interface IOfficeToPdfWrapperService
    {
        string OfficeToPdfFilePath(string officeFilepath);

        void DeleteConvertedFiles();

        Task<bool> OfficeToPdfWrapperAsync(string inFilePath, string outFilePath);
    }
}
