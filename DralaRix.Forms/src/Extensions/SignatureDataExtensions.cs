using Field.DTOs.Forms.Values;
using DralaRix.Forms.ViewModels;

namespace DralaRix.Forms.Extensions
{
    public static class SignatureDataExtensions
    {
        /// <summary>
        /// The form sent to the server; the image travels as its data URL.
        /// </summary>
        public static SignatureDto ToDto(this SignatureData signatureData)
        {
            return new SignatureDto
            {
                DataUrl = signatureData.ImageData,
                IsGenerated = signatureData.IsGenerated,
                FirstName = signatureData.FirstName,
                LastName = signatureData.LastName
            };
        }
    }
}
