/*
 * Records one database schema version with its apply time and description, keyed by an
 * auto-incremented Id.
 */
using System;
using SQLite;

namespace Field.Models
{
    public class SchemaVersion
    {
        [PrimaryKey]
        [AutoIncrement]
        public int Id { get; set; }
        public long Version { get; set; }
        public DateTime AppliedOn { get; set; }
        public string Description { get; set; }
    }
}
