using System;

namespace Field.DTOs
{
    /// <summary>
    /// This inherits the BaseDto and includes IsTrash Boolean property.
    /// </summary>
    public class DocControlBase : BaseDto
    {
        /// <summary>
        /// Inherits BaseDto and includes IsTrash Boolean property.
        /// </summary>
        public bool IsTrash { get; set; }
    }
}
