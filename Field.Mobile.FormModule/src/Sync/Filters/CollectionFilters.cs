using System;
using System.Linq.Expressions;
using Field.DTOs.Forms;
using Field.Models;

namespace Field.Mobile.FormModule.Sync.Filters
{
    /// <summary>
    /// Conditions on form elements, for Where over a queryable list.
    /// </summary>
    public static class CollectionFilters<T> where T : FormElement
    {
        /// <summary>
        /// Elements answered with a drawn signature or initials, whose answer is an image.
        /// </summary>
        public static Expression<Func<T, bool>> IsSignatureOrImageElement() =>
            element => element.ResponseType == (int)ResponseTypeEnumDto.FullSignature || element.ResponseType == (int)ResponseTypeEnumDto.Initials;
    }
}
