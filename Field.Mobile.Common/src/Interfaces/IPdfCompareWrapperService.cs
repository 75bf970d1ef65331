/*
 * Asynchronously compares two input files into an output file in a given Direction, with
 * converted-path lookup and cleanup.
 */
using Field.Mobile.Common.Enums;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Interfaces
{
    public interface IPdfCompareWrapperService
    {
        string ConvertedPdfFilePath(string officeFilepath);

        Task<bool> CompareFiles(string inFilePath1, string inFilePath2, string outFilePath, Direction direction);

        void DeleteConvertedFiles();
    }
}
