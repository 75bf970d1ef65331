/*
 * Carries one banner message: its type, title, message and heading text, an optional display date,
 * a hyperlink, an active flag and created and modified stamps. Each MaxLength attribute caps its
 * text field at 255 characters for validators that read data annotations.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.BannerMessages
{
    public class BannerMessageDto
    {
        public int Id { get; set; }
        /// <summary>
        /// An unset value here is BannerMessageType.None, the zero member.
        /// </summary>
        public BannerMessageType BannerMessageTypeId { get; set; }

        [MaxLength(255)]
        public string Title { get; set; }

        [MaxLength(255)]
        public string Message { get; set; }

        [MaxLength(255)]
        public string Heading { get; set; }
        public DateTimeOffset? DisplayDate { get; set; }

        [MaxLength(255)]
        public string Hyperlink { get; set; }
        public bool Active { get; set; }
        public DateTimeOffset? CreatedDate { get; set; }
        public Guid CreatedBy { get; set; }
        public DateTimeOffset? ModifiedDate { get; set; }
        public Guid ModifiedBy { get; set; }
    }
}
