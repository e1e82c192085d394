/*
 * Defines the numeric error codes carried in FIZZ messages and registers them with protobuf
 * reflection. The reflection class decodes an embedded serialized file descriptor once, in its
 * static constructor, and exposes it through Descriptor. The action-history reflection class lists
 * this descriptor as a dependency, so reading its descriptor builds this one first. The enum holds
 * the codes that responses store in an ErrorCode field and send as plain integers. The codes are
 * grouped by hundreds, and zero means no error.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
/// <summary>
/// Holds the descriptor for the error-code schema; the debugger attribute makes debuggers treat its
/// members as non-user code and step over them by default.
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
public static class FIZZPErrorCodesReflection {

  #region Descriptor
  /// <summary>
  /// The runtime runs the static constructor before this getter first returns, so callers get the
  /// built descriptor rather than the unassigned field.
  /// </summary>
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  /// <summary>
  /// Assigned once in the static constructor and not changed anywhere else in this file.
  /// </summary>
  private static pbr::FileDescriptor descriptor;

  /// <summary>
  /// Runs once, before the first use of Descriptor. If the Base64 text or the descriptor bytes
  /// cannot be decoded, the constructor throws, and every later access to the class fails with a
  /// TypeInitializationException.
  /// </summary>
  static FIZZPErrorCodesReflection() {
    // The pieces are joined before decoding because Base64 is decoded as one string; a
    // four-character group may be split across two pieces and is whole again once they are joined.
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "ChVGSVpaUEVycm9yQ29kZXMucHJvdG8q9A4KD0ZJWlpFcnJvckNvZGVzUBIO",
          "CgpFUlJPUl9OT05FEAASFwoTRVJST1JfSU5WQUxJRF9BUFBJRBBkEhcKE0VS",
          "Uk9SX0FQUF9OT1RfRk9VTkQQZRIhCh1FUlJPUl9JTlZBTElEX0FQUF9DUkVE",
          "RU5USUFMUxBmEiMKHkVSUk9SX0lOVEVSTkFMX0lEX05PVF9QUk9WSURFRBDI",
          "ARIeChlFUlJPUl9HQU1FX1VTRVJfTk9UX0ZPVU5EEMkBEh4KGUVSUk9SX0ZJ",
          "WlpfVVNFUl9OT1RfRk9VTkQQygESHQoYRVJST1JfRklaWl9JRF9EVVBMSUNB",
          "VEVTEMsBEiIKHUVSUk9SX0dBTUVfVVNFUl9JRF9EVVBMSUNBVEVTEMwBEiEK",
          "HEVSUk9SX1JFTEFUSU9OU0hJUF9OT1RfRk9VTkQQzQESGAoTRVJST1JfTk9U",
          "X0FfQkxPQ0tFUhDOARImCiFFUlJPUl9SRUxBVElPTlNISVBfQUxSRUFEWV9F",
          "WElTVFMQzwESIAobRVJST1JfT1BFUkFUSU9OX05PVF9BTExPV0VEENABEhoK",
          "FUVSUk9SX0FMUkVBRFlfRlJJRU5EUxDRARIaChVFUlJPUl9BTFJFQURZX0JM",
          "T0NLRUQQ0gESKQokRVJST1JfTUFYX1JFTEFUSU9OU0hJUF9MSU1JVF9SRUFD",
          "SEVEENMBEiYKIUVSUk9SX1JPT01fT1dORVJfQ0FOVF9CRV9NT0RJRklFRBDU",
          "ARInCiJFUlJPUl9ORVhUX09XTkVSX01VU1RfQkVfQV9NRU1FQkVSENUBEjAK",
          "K0VSUk9SX09XTkVSX0NBTl9OT1RfUEVSRk9STV9USElTX09QRVJSQVRJT04Q",
          "1gESIQocRVJST1JfQ09ORkxJQ1RJTkdfVVNFUl9ST0xFUxDXARIcChdFUlJP",
          "Ul9BTFJFQURZX0ZPTExPV0lORxDYARIcChdFUlJPUl9BTFJFQURZX0ZBVk9V",
          "UklURRDZARInCiJFUlJPUl9BTk9OWU1PVVNfVVNFUl9OT1RfUEVSTUlUVEVE",
          "ENoBEiYKIUVSUk9SX0JMT0NLRURfVVNFUl9MSU1JVF9FWENFRURFRBDbARIl",
          "CiBFUlJPUl9DQU5fTk9UX0FERF9BTk9OWU1PVVNfVVNFUhDcARIdChhFUlJP",
          "Ul9BTFJFQURZX1JFR0lTVEVSRUQQ3QESHwoaRVJST1JfRU1BSUxfQUxSRUFE",
          "WV9JTl9VU0UQ3gESGwoWRVJST1JfRU1BSUxfTk9UX0lOX1VTRRDfARIZChRF",
          "UlJPUl9VU0VSX0lTX0JBTk5FRBDgARIcChdFUlJPUl9QRVJNSVNTSU9OX0RF",
          "TklFRBDYBBIZChRFUlJPUl9ERUNPRElOR19UT0tFThCsAhIYChNFUlJPUl9J",
          "TlZBTElEX1RPS0VOEK0CEhgKE0VSUk9SX1RPS0VOX0VYUElSRUQQrgISGAoT",
          "RVJST1JfVE9LRU5fTUlTU0lORxCvAhIkCh9FUlJPUl9VTkFVVEhPUklaRURf",
          "QUNDRVNTX1RPS0VOELACEhMKDkVSUk9SX0RCX0VSUk9SEJADEh8KGkVSUk9S",
          "X1NPQ0tFVF9OT19VU0VSX0JPVU5EEPQDEiQKH0VSUk9SX1JPT01fU0VUVElO",
          "R1NfTk9UX0FMTE9XRUQQvAUSGQoURVJST1JfUk9PTV9OT1RfRk9VTkQQvQUS",
          "IAobRVJST1JfUk9PTV9JTlZBTElEX1BBU1NXT1JEEL4FEisKJkVSUk9SX0NS",
          "RUFURV9HUk9VUF9ST09NX0xJTUlUX0VYQ0VFREVEEL8FEh4KGUVSUk9SX1JP",
          "T01fQVZBVEFSX0lOVkFMSUQQwAUSHQoYRVJST1JfUk9PTV9UWVBFX0RJU0FC",
          "TEVEEMEFEiUKIEVSUk9SX1JPT01fSk9JTl9JTlZBTElEX1BBU1NXT1JEEKAG",
          "EiQKH0VSUk9SX1JPT01fSk9JTl9JTlZJVEVfUkVRVUlSRUQQoQYSIAobRVJS",
          "T1JfUk9PTV9KT0lOX05PVF9BTExPV0VEEKIGEi8KKkVSUk9SX1JPT01fSk9J",
          "Tl9OT1RfQUxMT1dFRF9PTkVfWF9PTkVfUk9PTRCjBhIeChlFUlJPUl9ST09N",
          "X01BWF9VU0VSX0xJTUlUEKQGEiIKHUVSUk9SX1JPT01fVVNFUl9BTFJFQURZ",
          "X0FEREVEEKUGEiMKHkVSUk9SX1JPT01fVVNFUl9ET0VTX05PVF9FWElTVBCm",
          "BhIqCiVFUlJPUl9VU0VSX0hBU19SRVFVRVNURURfVE9fSk9JTl9ST09NEKcG",
          "EioKJUVSUk9SX1VTRVJfUkVKRUNURURfSU5WSVRBVElPTl9CRUZPUkUQqAYS",
          "HAoXRVJST1JfTUlTU0lOR19QQVJBTUVURVIQhAcSIwoeRVJST1JfSU5WQUxJ",
          "RF9QQVJBTUVURVJfRk9STUFUEIUHEiMKHkVSUk9SX0RJU0NPTlRJTlVFRF9B",
          "UElfVkVSU0lPThDoBxIdChhFUlJPUl9TRVJWRVJfTUFJTlRFTkFOQ0UQ6Qdi",
          "BnByb3RvMw=="));
    // An empty dependency array means this descriptor builds without loading any other descriptor
    // class. The type info registers FIZZErrorCodesP as the one enum and passes null for messages,
    // matching the empty Messages region below.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(new[] {typeof(global::FIZZErrorCodesP), }, null));
  }
  #endregion

}
#region Enums
/// <summary>
/// Values travel on the wire as varint integers, not names, so renumbering a member breaks
/// agreement with peers that still use the old number, while renaming the C# member does not.
/// Reading a number that has no member here still succeeds, because a C# enum can hold any int, so
/// code that switches on this type needs a default branch. The OriginalName attributes give the
/// schema names that reflection and JSON formatting use.
/// </summary>
public enum FIZZErrorCodesP {
  /// <summary>
  /// Zero is the default for an unset enum field. The response messages skip writing it, so "no
  /// error" costs no bytes on the wire.
  /// </summary>
  [pbr::OriginalName("ERROR_NONE")] ErrorNone = 0,
  /// <summary>
  /// Each group starts at a multiple of 100 (100s, 200s, up to the 1000s). The numbers alone decide
  /// the grouping, not the order of the members.
  /// </summary>
  [pbr::OriginalName("ERROR_INVALID_APPID")] ErrorInvalidAppid = 100,
  [pbr::OriginalName("ERROR_APP_NOT_FOUND")] ErrorAppNotFound = 101,
  [pbr::OriginalName("ERROR_INVALID_APP_CREDENTIALS")] ErrorInvalidAppCredentials = 102,
  [pbr::OriginalName("ERROR_INTERNAL_ID_NOT_PROVIDED")] ErrorInternalIdNotProvided = 200,
  [pbr::OriginalName("ERROR_GAME_USER_NOT_FOUND")] ErrorGameUserNotFound = 201,
  [pbr::OriginalName("ERROR_FIZZ_USER_NOT_FOUND")] ErrorFizzUserNotFound = 202,
  [pbr::OriginalName("ERROR_FIZZ_ID_DUPLICATES")] ErrorFizzIdDuplicates = 203,
  [pbr::OriginalName("ERROR_GAME_USER_ID_DUPLICATES")] ErrorGameUserIdDuplicates = 204,
  [pbr::OriginalName("ERROR_RELATIONSHIP_NOT_FOUND")] ErrorRelationshipNotFound = 205,
  [pbr::OriginalName("ERROR_NOT_A_BLOCKER")] ErrorNotABlocker = 206,
  [pbr::OriginalName("ERROR_RELATIONSHIP_ALREADY_EXISTS")] ErrorRelationshipAlreadyExists = 207,
  [pbr::OriginalName("ERROR_OPERATION_NOT_ALLOWED")] ErrorOperationNotAllowed = 208,
  [pbr::OriginalName("ERROR_ALREADY_FRIENDS")] ErrorAlreadyFriends = 209,
  [pbr::OriginalName("ERROR_ALREADY_BLOCKED")] ErrorAlreadyBlocked = 210,
  [pbr::OriginalName("ERROR_MAX_RELATIONSHIP_LIMIT_REACHED")] ErrorMaxRelationshipLimitReached = 211,
  [pbr::OriginalName("ERROR_ROOM_OWNER_CANT_BE_MODIFIED")] ErrorRoomOwnerCantBeModified = 212,
  [pbr::OriginalName("ERROR_NEXT_OWNER_MUST_BE_A_MEMEBER")] ErrorNextOwnerMustBeAMemeber = 213,
  [pbr::OriginalName("ERROR_OWNER_CAN_NOT_PERFORM_THIS_OPERRATION")] ErrorOwnerCanNotPerformThisOperration = 214,
  [pbr::OriginalName("ERROR_CONFLICTING_USER_ROLES")] ErrorConflictingUserRoles = 215,
  [pbr::OriginalName("ERROR_ALREADY_FOLLOWING")] ErrorAlreadyFollowing = 216,
  [pbr::OriginalName("ERROR_ALREADY_FAVOURITE")] ErrorAlreadyFavourite = 217,
  [pbr::OriginalName("ERROR_ANONYMOUS_USER_NOT_PERMITTED")] ErrorAnonymousUserNotPermitted = 218,
  [pbr::OriginalName("ERROR_BLOCKED_USER_LIMIT_EXCEEDED")] ErrorBlockedUserLimitExceeded = 219,
  [pbr::OriginalName("ERROR_CAN_NOT_ADD_ANONYMOUS_USER")] ErrorCanNotAddAnonymousUser = 220,
  [pbr::OriginalName("ERROR_ALREADY_REGISTERED")] ErrorAlreadyRegistered = 221,
  [pbr::OriginalName("ERROR_EMAIL_ALREADY_IN_USE")] ErrorEmailAlreadyInUse = 222,
  [pbr::OriginalName("ERROR_EMAIL_NOT_IN_USE")] ErrorEmailNotInUse = 223,
  [pbr::OriginalName("ERROR_USER_IS_BANNED")] ErrorUserIsBanned = 224,
  /// <summary>
  /// 600 is declared between 224 and 300. Declaration order has no effect: only the assigned value
  /// is sent and compared.
  /// </summary>
  [pbr::OriginalName("ERROR_PERMISSION_DENIED")] ErrorPermissionDenied = 600,
  [pbr::OriginalName("ERROR_DECODING_TOKEN")] ErrorDecodingToken = 300,
  [pbr::OriginalName("ERROR_INVALID_TOKEN")] ErrorInvalidToken = 301,
  [pbr::OriginalName("ERROR_TOKEN_EXPIRED")] ErrorTokenExpired = 302,
  [pbr::OriginalName("ERROR_TOKEN_MISSING")] ErrorTokenMissing = 303,
  [pbr::OriginalName("ERROR_UNAUTHORIZED_ACCESS_TOKEN")] ErrorUnauthorizedAccessToken = 304,
  [pbr::OriginalName("ERROR_DB_ERROR")] ErrorDbError = 400,
  [pbr::OriginalName("ERROR_SOCKET_NO_USER_BOUND")] ErrorSocketNoUserBound = 500,
  [pbr::OriginalName("ERROR_ROOM_SETTINGS_NOT_ALLOWED")] ErrorRoomSettingsNotAllowed = 700,
  [pbr::OriginalName("ERROR_ROOM_NOT_FOUND")] ErrorRoomNotFound = 701,
  [pbr::OriginalName("ERROR_ROOM_INVALID_PASSWORD")] ErrorRoomInvalidPassword = 702,
  [pbr::OriginalName("ERROR_CREATE_GROUP_ROOM_LIMIT_EXCEEDED")] ErrorCreateGroupRoomLimitExceeded = 703,
  [pbr::OriginalName("ERROR_ROOM_AVATAR_INVALID")] ErrorRoomAvatarInvalid = 704,
  [pbr::OriginalName("ERROR_ROOM_TYPE_DISABLED")] ErrorRoomTypeDisabled = 705,
  [pbr::OriginalName("ERROR_ROOM_JOIN_INVALID_PASSWORD")] ErrorRoomJoinInvalidPassword = 800,
  [pbr::OriginalName("ERROR_ROOM_JOIN_INVITE_REQUIRED")] ErrorRoomJoinInviteRequired = 801,
  [pbr::OriginalName("ERROR_ROOM_JOIN_NOT_ALLOWED")] ErrorRoomJoinNotAllowed = 802,
  [pbr::OriginalName("ERROR_ROOM_JOIN_NOT_ALLOWED_ONE_X_ONE_ROOM")] ErrorRoomJoinNotAllowedOneXOneRoom = 803,
  [pbr::OriginalName("ERROR_ROOM_MAX_USER_LIMIT")] ErrorRoomMaxUserLimit = 804,
  [pbr::OriginalName("ERROR_ROOM_USER_ALREADY_ADDED")] ErrorRoomUserAlreadyAdded = 805,
  [pbr::OriginalName("ERROR_ROOM_USER_DOES_NOT_EXIST")] ErrorRoomUserDoesNotExist = 806,
  [pbr::OriginalName("ERROR_USER_HAS_REQUESTED_TO_JOIN_ROOM")] ErrorUserHasRequestedToJoinRoom = 807,
  [pbr::OriginalName("ERROR_USER_REJECTED_INVITATION_BEFORE")] ErrorUserRejectedInvitationBefore = 808,
  [pbr::OriginalName("ERROR_MISSING_PARAMETER")] ErrorMissingParameter = 900,
  [pbr::OriginalName("ERROR_INVALID_PARAMETER_FORMAT")] ErrorInvalidParameterFormat = 901,
  /// <summary>
  /// Every code of 128 or more takes two varint bytes. For example, 1001 encodes as 0xE9 0x07, so
  /// an ErrorCode field holding it costs one tag byte plus two, or 3 bytes.
  /// </summary>
  [pbr::OriginalName("ERROR_DISCONTINUED_API_VERSION")] ErrorDiscontinuedApiVersion = 1000,
  [pbr::OriginalName("ERROR_SERVER_MAINTENANCE")] ErrorServerMaintenance = 1001,
}
#endregion

#region Messages
#endregion

#endregion Designer generated code
