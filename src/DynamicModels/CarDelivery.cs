using DI;
using SaveData;

namespace DynamicModels
{
	/// <summary>
	/// Delivery of cars the player gets.
	/// </summary>
	public class CarDelivery : DynamicModel
	{
		/// <summary>
		/// The car is the player's at once, with no delivery time.
		/// </summary>
		public void FastDeliveryCar(int carId)
		{
			DependencyInjector.Resolve<SaveDataProxy>().Get<PlayerCarsSaveData>().SetCarPurchased(carId, true);
		}
	}
}
