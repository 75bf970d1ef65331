/*
 * Declares one async conversion from an input file path to an output file path.
 */
using System.Threading.Tasks;

namespace Field.Mobile.Common.Services.Interfaces
{
    public interface IOfficeToPdfService
    {
        Task OfficeToPdfAsync(string inFilePath, string outFilePath);
    }
}
