/*
 * Error codes grouped by area into blocks of hundreds. Each block starts at an explicit value and
 * counts up by one, and ErrorCodeNone is 0. Blocks are not declared in numeric order, and no two
 * members share a value.
 */
namespace PELRERO.FIZZEnum
{
    public enum FIZZErrorCode
    {
        ErrorCodeNone = 0,

        //Auth
        ErrorCodeInvalidAppid = 100,
        /// <summary>
        /// Follows 100, so AppNotFound is 101 and InvalidAppCredentials is 102.
        /// </summary>
        ErrorCodeAppNotFound,
        ErrorCodeInvalidAppCredentials,

        //Users
        ErrorCodeInternalIdNotProvided = 200,
        ErrorCodeGameUserNotFound,
        ErrorCodeFizzUserNotFound,
        ErrorCodeFizzIdDuplicates,
        ErrorCodeGameUserIdDuplicates,
        ErrorCodeRelationshipNotFound,
        ErrorCodeNotABlocker,
        ErrorCodeRelationshipAlreadyExists,
        ErrorCodeOperationNotAllowed,
        ErrorCodeAlreadyFriends,
        ErrorCodeAlreadyBlocked,
        ErrorCodeMaxRelationshipLimitReached,
        ErrorCodeRoomOwnerCantBeModified,
        ErrorCodeNextOwnerMustBeAMemeber,
        ErrorCodeOwnerCanNotPerformThisOperration,
        ErrorCodeConflictingUserRoles,
        ErrorCodeAlreadyFollowing,
        ErrorCodeAlreadyFavourite,
        ErrorCodeAnonymousUserNotPermitted,
        ErrorCodeBlockedUserLimitExceeded,
        ErrorCodeCanNotAddAnonymousUser,
        ErrorCodeAlreadyRegistered,
        ErrorCodeEmailAlreadyInUse,
        ErrorCodeEmailNotInUse,
        /// <summary>
        /// This is the last of 25 user codes counting from 200, so its value is 224; appending past
        /// 299 would collide with ErrorCodeDecodingToken at 300.
        /// </summary>
        ErrorCodeUserIsBanned,

        //permissions
        ErrorCodePermissionDenied = 600,

        //Auth
        ErrorCodeDecodingToken = 300,
        ErrorCodeInvalidToken,
        ErrorCodeTokenExpired,
        ErrorCodeTokenMissing,
        ErrorCodeUnauthorizedAccessToken,

        //db
        ErrorCodeDbError = 400,

        //socket
        ErrorCodeSocketNoUserBound = 500,
        
        //Rooms
        ErrorCodeRoomSettingsNotAllowed = 700,
        ErrorCodeRoomNotFound,
        ErrorCodeRoomInvalidPassword,
        ErrorCodeCreateGroupRoomLimitExceeded,
        ErrorCodeRoomAvatarInvalid,
        ErrorCodeRoomTypeDisabled,

        /// <summary>
        /// This block is separate from the room codes above, which end at RoomTypeDisabled = 705;
        /// it runs from 800 to 808.
        /// </summary>
        ErrorCodeRoomJoinInvalidPassword = 800,
        ErrorCodeRoomJoinInviteRequired,
        ErrorCodeRoomJoinNotAllowed,
        ErrorCodeRoomJoinNotAllowedOneXOneRoom,
        ErrorCodeRoomMaxUserLimit,
        ErrorCodeRoomUserAlreadyAdded,
        ErrorCodeRoomUserDoesNotExist,
        ErrorCodeUserHasRequestedToJoinRoom,
        ErrorCodeUserRejectedInvitationBefore,
        
        //general
        ErrorCodeMissingParameter = 900,
        ErrorCodeInvalidParameterFormat,
        ErrorCodeInvalidResponse,

        //action
        ErrorCodeSelfChatNotAllowed = 2000,

        //server
        ErrorCodeDiscontinuedApiVersion = 1000,
        ErrorCodeServerMaintenance,

        //sdk internal
        ErrorCodeNoAck = 2400,

        ErrorCodeUnKnown = 2501
    }
}
