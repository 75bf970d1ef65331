using System.Threading.Tasks;

namespace Field.Mobile.Common.Interfaces
{
    /// <summary>
    /// Offers a file to the other apps of the device that can open it (the platform's open-with
    /// sheet); a platform project supplies it through the DependencyService.
    /// </summary>
    public interface IOpenWith
    {
        Task OpenWith(string filePath);
    }
}
