/*
 * String codes for relationship kinds: peer or source-to-target.
 */
namespace Field.DTOs.Relations
{
    public static class RelationshipType
    {
        public const string Peer = "PEER";
        public const string SourceTarget = "SOURCE_TARGET";
    }
}
