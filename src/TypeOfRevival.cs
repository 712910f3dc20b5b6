/// <summary>
/// Revival options, numbered 0 to 7 in declaration order.
/// </summary>
public enum TypeOfRevival
{
    WatchingVideo = 0,
    LikeOnFacebook = 1,
    FollowOnTwitter = 2,
    TweetOnTwitter = 3,
    InviteGoogle = 4,
    Subscribe = 5,
    Share = 6,
    ProVersion = 7,
}
