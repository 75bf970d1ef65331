/*
 * Plain base holding creation and last-update timestamps with offsets.
 */
using System;

namespace Field.Models
{
    public class CreateUpdateDateModelBase
    {
        public DateTimeOffset CreatedDateTime { get; set; }
        public DateTimeOffset UpdatedDateTime { get; set; }
    }
}
