/*
 * Converts an Office document to PDF through the conversion service, and manages the ConvertedPdfs
 * folder under app data that holds the results. OfficeToPdfFilePath builds a path inside that
 * folder, and DeleteConvertedFiles empties it.
 */
using System.Threading.Tasks;
using Field.Mobile.Common.Interfaces;
using Field.Mobile.Common.Services.Interfaces;
using Unity;
using System.IO;
using System;

namespace Field.Mobile.Common.Services
{
    public class OfficeToPdfWrapperService : IOfficeToPdfWrapperService
    {
        [Dependency]
        public IOfficeToPdfService OfficeToPdfService { get; set; }

        [Dependency]
        public IFileWrapper FileWrapper { get; set; }

        [Dependency]
        public IDirectoryWrapper DirectoryWrapper { get; set; }

        [Dependency]
        public IFileSystemWrapper FileSystemWrapper { get; set; }

        [Dependency]
        public ILogger Logger { get; set; }

        private string _directoryPath { get => Path.Combine(FileSystemWrapper.AppDataDirectory, "ConvertedPdfs"); }

        public async Task<bool> OfficeToPdfWrapperAsync(string inFilePath, string outFilePath)
        {
            try
            {
                // The folder is created before conversion, so it exists when the converter runs.
                if (!DirectoryWrapper.Exists(_directoryPath))
                {
                    DirectoryWrapper.Create(_directoryPath);
                }

				await OfficeToPdfService.OfficeToPdfAsync(inFilePath, outFilePath);

			}
			catch (Exception e)
			{
                // On any failure the error is logged, the input file is deleted if present, and
                // false is returned instead of the exception being rethrown.
                Logger.Log("Error converting Office document to pdf: \n" + e.Message);

				if (FileWrapper.Exists(inFilePath))
				{
					FileWrapper.Delete(inFilePath);
				}
                return false;
            }

            return true;
        }

        public void DeleteConvertedFiles()
        {
            try
            {
                if (!DirectoryWrapper.Exists(_directoryPath))
                {
                    return;
                }
                var files = DirectoryWrapper.GetFiles(_directoryPath);

                // Each file is deleted separately, so one failure is logged and the rest are still
                // tried. An outer failure, such as listing the folder, is logged as well.
                foreach (var file in files)
                {
                    try
                    {
                        FileWrapper.Delete(file);
                    }
                    catch (Exception e)
				    {
                        Logger.Log(nameof(OfficeToPdfWrapperService) + " - " + e.Message);
                    }
                }
            }
            catch (Exception e)
			{
                Logger.Log(nameof(OfficeToPdfWrapperService) + " - " + e.Message);
			}
        }

        public string OfficeToPdfFilePath(string officeFilepath)
        {
            // Only the file name is kept, so inputs from any folder map into ConvertedPdfs.
            // Example: /docs/plan.docx becomes <AppData>/ConvertedPdfs/plan.pdf.
            var fileName = Path.GetFileName(officeFilepath);
            var fileStringPdf = _directoryPath + "/" + fileName;
            return Path.ChangeExtension(fileStringPdf, ".pdf");
        }
    }
}
