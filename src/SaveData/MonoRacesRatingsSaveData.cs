/*
 * Stores integer ratings keyed by a hash string and raises DataInvalidatedEvent after each change.
 */
using System;
using System.Collections.Generic;
using SaveData;

namespace SaveData
{
    [Serializable]
    public class MonoRacesRatingsSaveData : ISaveData
    {
        public Dictionary<string, int> ratings = new Dictionary<string, int>(10);

        public MonoRacesRatingsSaveData()
        {
            ratings = new Dictionary<string, int>(10);
        }

        public event Action<ISaveData> DataInvalidatedEvent;

        /// <summary>
        /// Returns null rather than 0 for an unknown hash, so a missing rating differs from a zero
        /// rating.
        /// </summary>
        public int? GetRating(string hash)
        {
            if (ratings.ContainsKey(hash))
                return ratings[hash];

            return null;
        }

        public void SetRating(string hash, int rating)
        {
            ratings[hash] = rating;
            DataInvalidatedEvent.Call(this);
        }

        public void ResetRating(string hash)
        {
            // Only removing a key that was present raises the event.
            if (ratings.Remove(hash))
                DataInvalidatedEvent.Call(this);
        }
    }
}
