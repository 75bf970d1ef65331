using System;

namespace Field.Models.Interfaces
{
    /// <summary>
    /// A general interface that declares an entity is derived from 
    /// BaseAssignmentWithEntityModel
    /// </summary>
    public interface IAssignmentWithEntity
    {
        /// <summary>
        /// EntityId is the server id and EntityClientId the client id of the same entity.
        /// </summary>
        long EntityId { get; set; }

        Guid EntityClientId { get; set; }
    }
}
