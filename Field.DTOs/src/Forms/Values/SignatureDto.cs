/*
 * Holds a signature as a DataUrl string, the signer's first and last names, and a flag showing
 * whether it was generated.
 */
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.Forms.Values
{
    public class SignatureDto
    {
        [MaxLength(int.MaxValue)] public string DataUrl { get; set; }
        public bool IsGenerated { get; set; }
        [MaxLength(int.MaxValue)] public string FirstName { get; set; }
        [MaxLength(int.MaxValue)] public string LastName { get; set; }
    }
}
