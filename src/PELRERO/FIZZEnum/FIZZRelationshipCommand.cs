/*
 * Commands that change a relationship between users.
 */
namespace PELRERO.FIZZEnum
{
    public enum FIZZRelationshipCommand
    {
        RelationBlock,
        RelationSendFriendRequest,
        /// <summary>
        /// Values skip 2 and 5: this is 3, Reject is 4, UnBlock is 6, and later members count up to
        /// RemoveFavouriteFriend = 12.
        /// </summary>
        RelationAcceptFriendRequest=3,
        RelationRejectFriendRequest,
        RelationUnBlock=6,
        RelationCancelFriendRequest,
        RelationUnFriend,
        RelationFollow,
        RelationUnFollow,
        RelationFavouriteFriend,
        RelationRemoveFavouriteFriend,
    }
}
