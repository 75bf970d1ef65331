/*
 * Runs a PDF comparison through the compare service into the ComparedPdfs folder under app data,
 * and clears that folder on demand. CompareFiles creates the folder first and reports any failure
 * as false without logging. DeleteConvertedFiles logs each failure and keeps going.
 */
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Interfaces;
using Field.Mobile.Common.Services.Interfaces;
using System;
using System.IO;
using System.Threading.Tasks;
using Unity;

namespace Field.Mobile.Common.Services
{
    public class PdfCompareWrapperService : IPdfCompareWrapperService
    {
		[Dependency]
		public IFileSystemWrapper FileSystemWrapper { get; set; }

		[Dependency]
		public IDirectoryWrapper DirectoryWrapper { get; set; }

		[Dependency]
		public IPdfCompareService PdfCompareService { get; set; }

		[Dependency]
		public IFileWrapper FileWrapper { get; set; }

		[Dependency]
		public ILogger Logger { get; set; }

		private string _directoryPath { get => Path.Combine(FileSystemWrapper.AppDataDirectory, "ComparedPdfs"); }

		public async Task<bool> CompareFiles(string inFilePath1, string inFilePath2, string outFilePath, Direction direction)
		{
			try
			{
				if (!DirectoryWrapper.Exists(_directoryPath))
				{
					DirectoryWrapper.Create(_directoryPath);
				}

				await PdfCompareService.FilesDiffNudge(inFilePath1, inFilePath2, outFilePath, direction);

				return true;
			}
			catch(Exception)
			{
				// Any exception, including one from creating the folder, becomes false.
				return false;
			}
		}

		public string ConvertedPdfFilePath(string filePath)
		{
			// The whole argument is appended, so any folders in it stay under ComparedPdfs.
			// Example: a.docx gives <AppData>/ComparedPdfs/a.pdf.
			var fileStringPdf = _directoryPath + "/" + filePath;
			return Path.ChangeExtension(fileStringPdf, ".pdf");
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

				foreach (var file in files)
				{
					try
					{
						FileWrapper.Delete(file);
					}
					catch (Exception e)
					{
						Logger.Log(nameof(PdfCompareWrapperService) + " - " + e.Message);
					}
				}
			}
			catch (Exception e)
			{
				Logger.Log(nameof(PdfCompareWrapperService) + " - " + e.Message);
			}
		}
    }
}
