using System;
using DB.Meta;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.UI.SmallComponents
{
	/// <summary>
	/// Start button of a race: starts it when the tank holds the race's fuel, which the race spends
	/// once it really starts.
	/// </summary>
	public class StageFuelButton : MonoBehaviour
	{
		public const int FUEL_PER_RACE = 1;

		public Button button;

		/// <summary>
		/// Handles the tap instead of SpendFuelAndTryStart when set.
		/// </summary>
		public Action overrideOnClick;

		Action m_onStart;
		ContextOwner m_owner;

		void Awake()
		{
			button.onClick.AddListener(OnClick);
		}

		public void Set(RaceType raceType, Action onStart, ContextOwner owner)
		{
			m_onStart = onStart;
			m_owner = owner;
		}

		void OnClick()
		{
			if (overrideOnClick != null) overrideOnClick();
			else SpendFuelAndTryStart();
		}

		public void SpendFuelAndTryStart()
		{
			if (DI.DependencyInjector.Resolve<FuelService>().HasFuel(FUEL_PER_RACE)) m_onStart();
			else UIModalWindowContext.Show(m_owner, "#no_fuel_title", "#no_fuel_message", "#ui_ok");
		}
	}
}
