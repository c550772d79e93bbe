using DB;
using DB.Meta;
using TMPro;
using UnityEngine;

namespace UI.SmallComponents
{
	/// <summary>
	/// Shows a given car; hidden when there is no such car.
	/// </summary>
	public class CarHardcodedImage : MonoBehaviour
	{
		public TextMeshProUGUI carName;

		public void Set(int carId)
		{
			PlayerCarMetaGrom car = DI.DependencyInjector.Resolve<BaseModel>().GetById<PlayerCarMetaGrom>(carId);
			gameObject.SetActive(car != null);
			if (car != null) UIUtils.SetText(carName, LocDB.Get(car.name));
		}
	}
}
