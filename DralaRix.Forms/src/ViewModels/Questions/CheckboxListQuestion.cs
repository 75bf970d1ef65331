/*
 * Turns a checkbox-list answer into the service DTO: ValueDto maps each LookupItem in Value
 * through the shared FormsMapper into a MultiSelectFormElementValueDto, replacing the lazy mapping
 * of the base class with a materialized list.
 */
using AutoMapper;
using Field.DTOs.Forms;
using Field.DTOs.Forms.Values;
using System.Collections.Generic;
using System.Linq;
using DralaRix.Forms.Helpers;

namespace DralaRix.Forms.ViewModels.Questions
{
    public class CheckboxListQuestion : MultiOptionFormQuestion
    {
        public override ResponseTypeEnumDto Type => ResponseTypeEnumDto.CheckboxList;

        public override object ValueDto => new MultiSelectFormElementValueDto() { IsCheckedList = ObjectToLookupItemList(Value) };

        List<LookupListItemDto> ObjectToLookupItemList(object obj)
        {
            // A Value that is not a List<LookupItem>, including null, or an empty list yields a
            // new empty list rather than null.
            if (!(obj is List<LookupItem> lookupItems) || lookupItems.Any() == false)
                return new List<LookupListItemDto>();

            return lookupItems.Select(x => FormsMapper.Instance.Map<LookupListItemDto>(x)).ToList();
        }
    }
}
