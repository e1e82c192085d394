// The models of the FIZZEvents hooks that nothing in the game raises (server state, join requests,
// moderation, invites, room settings, search, relationships): FIZZEvents names them, and nothing
// in the library fills them.
namespace PELRERO
{
	public class FIZZServerStatus { }
	public class FIZZPendingJoinRoomRequestInfo { }
	public class FIZZAvatarInfo { }
	public class FIZZUserSearchResult { }
	public class FIZZRoomSearchResult { }
	public class FIZZRelationshipListChange { }
}

namespace PELRERO.Requests
{
	public class FIZZSearchRequest { }
}

namespace PELRERO.Actions
{
	public class FIZZKickUserAction { }
	public class FIZZAppKickedUserAction { }
	public class FIZZJoinRoomAction { }
	public class FIZZJoinRequestAction { }
	public class FIZZLeaveRoomAction { }
	public class FIZZAppRemovedUserAction { }
	public class FIZZRoomSettingsAction { }
	public class FIZZUpdateProfileAction { }
	public class FIZZRoomInviteAction { }
	public class FIZZCancelRoomInviteAction { }
	public class FIZZAdminRejectedRequestAction { }
	public class FIZZUserCanceledRequestAction { }
	public class FIZZUserRejectedInviteAction { }
}
