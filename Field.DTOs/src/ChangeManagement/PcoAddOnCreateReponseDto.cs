/*
 * Holds the single non-nullable Guid Id returned after an add-on create.
 */
using System;

namespace Field.DTOs.ChangeManagement
{
    public class PcoAddOnCreateReponseDto
    {
        public Guid Id { get; set; }
    }
}
