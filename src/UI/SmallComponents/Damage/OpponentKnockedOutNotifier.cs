/*
 * Listens to the global knocked-out event only while enabled, and plays the banner only for cars
 * other than the player's.
 */
using UI.Animation.TweenedComponents;
using UnityEngine;
using Utils.CustomEvents;

namespace UI.SmallComponents.Damage
{
	/// <summary>
	/// Plays the knocked-out banner when an opponent is knocked out.
	/// </summary>
	public class OpponentKnockedOutNotifier : MonoBehaviour
	{
		public OpponentKnockedOutAnimator animator;

		void OnEnable()
		{
			GlobalEventSystem.GlobalEventSystem<RacerCarKnockedOutEvent>.EventHappened += OnKnockedOut;
		}

		/// <summary>
		/// Without this, the static event would keep calling the component after it is disabled or
		/// destroyed.
		/// </summary>
		void OnDisable()
		{
			GlobalEventSystem.GlobalEventSystem<RacerCarKnockedOutEvent>.EventHappened -= OnKnockedOut;
		}

		void OnKnockedOut(RacerCarKnockedOutEvent knockedOutEvent)
		{
			if (!knockedOutEvent.isPlayerCar)
				animator.PlaySequence();
		}
	}
}
