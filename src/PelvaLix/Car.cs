using UnityEngine;

namespace PelvaLix
{
    public class Car : MonoBehaviour
    {
        /// <summary>
        /// Set by the drivetrain; negative is reverse.
        /// </summary>
        public int gear;

        public Transform getTransform
        {
            get { return transform; }
        }
    }
}
