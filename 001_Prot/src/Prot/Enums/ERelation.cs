namespace Prot.Enums
{
    public enum ERelation
    {
        /// <summary>
        /// eNoRelationship is 0, the default; the rest follow as 1 to 4 in order.
        /// </summary>
        eNoRelationship,
        eFriendshipApproved,    //in Database means that my Networkname and the other Networkname are friends
        eFriendshipNotApprovedYet,  //in  Database one of the members of the relationship is not in the status of friendship
        eFriendshipNeedsMyApproval, //in Database the friend requested friendship and its now on hold until authenticated by me
        eFriendshipNotApprovedAtAll //in Database, this relationship was terminated and there is no possibility of resuming it.
    }
}
