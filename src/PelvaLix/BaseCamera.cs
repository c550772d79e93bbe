/*
 * Base for cameras that take a Car as their target.
 */
using UnityEngine;

namespace PelvaLix
{
    public abstract class BaseCamera : MonoBehaviour
    {
        public abstract void SetTarget(Car target);
    }
}
