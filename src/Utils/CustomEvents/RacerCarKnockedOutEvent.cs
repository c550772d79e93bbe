/*
 * Event data for a knocked-out racer car: the car, whether it is the player's, and its position.
 */
using UI.SmallComponents.Damage;
using UnityEngine;

namespace Utils.CustomEvents
{
    public struct RacerCarKnockedOutEvent
    {
        public RacerCar racerCar;
        public bool isPlayerCar;
        public int position;
    }
}
