using System;
using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// An interface for a client to interact with events API. This type
    /// represents a Google Play Games Events API, allowing incrementing
    /// of event values, and also enumerating event definitions for your game.
    /// See <a ref="https://developers.google.com/games/services/common/concepts/events">Events
    /// Overview</a> for more examples of event operations.
    /// </summary>
    public interface IEventsClient
    {
        /// <summary>
        /// Fetches all event definitions. This method is used to fetch
        /// all event definition configured for your game.  The  event
        /// definitions are configured in the Google Play Developer
        /// Console.
        /// See <a ref="https://developers.google.com/games/services/common/concepts/events">Events
        /// Overview</a> for more operations that can be performed with events.
        /// </summary>
        /// <param name="source">Determines if this operation hits
        /// the network, or uses Google Play Services caching capabilities.
        /// </param>
        /// <param name="callback">This is called with the result
        /// of fetching event definitions.</param>
        void FetchAllEvents(DataSource source, Action<ResponseStatus, List<IEvent>> callback);

        /// <summary>
        /// Fetches a specific event definition. This method is used to fetch
        /// all event definition configured for your game.  The  event
        /// definitions are configured in the Google Play Developer
        /// Console.
        /// See <a ref="https://developers.google.com/games/services/common/concepts/events">Events
        /// Overview</a> for more operations that can be performed with events.
        /// </summary>
        /// <param name="source">Determines if this operation hits
        /// the network, or uses Google Play Services caching capabilities.
        /// </param>
        /// <param name="eventId">Event id to load.</param>
        /// <param name="callback">This is called with the result
        /// of fetching event definitions.</param>
        void FetchEvent(DataSource source, string eventId, Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// Increments an event.
        /// This method is used to increment the player's progress on unlocking
        /// an event. When the player has accumulated a value equal to or
        /// greater than the total number of steps necessary, the event will
        /// unlock.
        /// </summary>
        /// <param name="eventId">Event identifier.</param>
        /// <param name="stepsToIncrement">The value to increment the event by.
        /// If you call this with 0, no progress is made on the event and the
        /// call is equivalent to calling <see cref="FetchEvent"/> and retrieving
        /// the current values. </param>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
