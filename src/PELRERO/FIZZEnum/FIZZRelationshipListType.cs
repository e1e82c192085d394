/*
 * Relationship list categories with explicit values; 6 and 9 are not assigned, so casting those
 * integers yields a value with no name.
 */
namespace PELRERO.FIZZEnum
{
    public enum FIZZRelationshipListType
    {
        RelationshipListTypeFriends = 1,
        RelationshipListTypeBlocked = 2,
        RelationshipListTypeFollowers = 3,
        RelationshipListTypeFavFriends = 4,
        RelationshipListTypeRecievedFriendRequests = 5,
        RelationshipListTypeBlockedByOthers = 7,
        RelationshipListTypeSentFriendRequests = 8,
        RelationshipListTypeFollowing = 10,
        RelationshipListTypeRejectedByOthers = 11,
    }
}
