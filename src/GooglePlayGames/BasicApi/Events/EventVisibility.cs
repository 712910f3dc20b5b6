/*
 * Visibility state of an event: hidden (1) or revealed (2).
 */
namespace GooglePlayGames.BasicApi.Events
{
    public enum EventVisibility
    {
        Hidden = 1,

        Revealed = 2,
    }
}
