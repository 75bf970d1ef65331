/*
 * Holds keys for allowed and already related entities. Each value equals its name.
 */
namespace Field.Mobile.Common.Services.Navigation
{
    public struct RelatedEntityNavParams
    {
        public const string AllowedEntities = nameof(AllowedEntities);

        public const string AlreadyRelatedEntities = nameof(AlreadyRelatedEntities);
    }
}
