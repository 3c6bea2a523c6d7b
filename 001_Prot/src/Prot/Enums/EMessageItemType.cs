/*
 * Message item kinds numbered 0 to 7; eFriendshipLater is 7, placed after eMappingRequest.
 */
namespace Prot.Enums
{
    public enum EMessageItemType
    {
        eFriendshipNotSpecified,
        eFriendshipRequest,	
        eFriendshipConfirm,
        eFriendshipMutualConfirm,
        eFriendshipDeny,
        eRemoveFriend,
        eMappingRequest,
        eFriendshipLater
    }
}
