/*
 * Delivers bought cars after real-time delays: DeliverCar marks the car owned and records its end
 * time, and a coroutine that runs while any delivery is pending calls CheckTimer each frame, which
 * removes and announces cars whose time is up.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DB.Globals;
using DI;
using SaveData;
using UnityEngine;

namespace DynamicModels
{
	/// <summary>
	/// Delivery timers of bought cars, in real seconds.
	/// </summary>
	public class CarDelivery : DynamicModel
	{
		public Action<float> OnCarDeliveringTimerEvent;
		public Action<int?> OnCarDeliveredEvent;

		private readonly Dictionary<int, float> m_deliveryEndTimes = new Dictionary<int, float>();

		/// <summary>
		/// The car is the player's at once and arrives after the given seconds.
		/// </summary>
		public void DeliverCar(int carId, float seconds)
		{
			DependencyInjector.Resolve<SaveDataProxy>().Get<PlayerCarsSaveData>().SetCarPurchased(carId, true);
			m_deliveryEndTimes[carId] = Time.realtimeSinceStartup + seconds;
			// Only the first pending delivery starts the coroutine; it stops by itself once the
			// dictionary is empty.
			if (m_deliveryEndTimes.Count == 1)
			{
				TimeController.RunCoroutine(UpdateTimers());
			}
		}

		public void FastDeliveryCar(int carId)
		{
			DeliverCar(carId, 0f);
			CheckTimer();
		}

		public float GetDeliveryTimer(int carId)
		{
			float endTime;
			return m_deliveryEndTimes.TryGetValue(carId, out endTime) ? Mathf.Max(0f, endTime - Time.realtimeSinceStartup) : 0f;
		}

		/// <summary>
		/// Delivers every car whose timer has run out.
		/// </summary>
		public void CheckTimer()
		{
			// The keys are copied because removing from the dictionary while enumerating it
			// throws.
			foreach (int carId in new List<int>(m_deliveryEndTimes.Keys))
			{
				if (GetDeliveryTimer(carId) <= 0f)
				{
					m_deliveryEndTimes.Remove(carId);
					OnCarDeliveredEvent.Call(carId);
				}
			}
		}

		public void SkipDeliveryTimerWithAD(int carId)
		{
			// For example, an end time of 100 with a skip of 30 becomes 70.
			m_deliveryEndTimes[carId] -= GlobalParams.instance.ads.deliverySkipTimeSec;
			CheckTimer();
		}

		public void SkipAllDeliveryTimer(int carId)
		{
			// Zero is never ahead of realtimeSinceStartup, so the check that follows delivers the
			// car.
			m_deliveryEndTimes[carId] = 0f;
			CheckTimer();
		}

		private IEnumerator UpdateTimers()
		{
			while (m_deliveryEndTimes.Count > 0)
			{
				yield return null;
				OnCarDeliveringTimerEvent.Call(Time.unscaledDeltaTime);
				CheckTimer();
			}
		}
	}
}
