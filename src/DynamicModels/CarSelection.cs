namespace DynamicModels
{
	/// <summary>
	/// The car shown in the garage.
	/// </summary>
	public class CarSelection : DynamicModel
	{
		public int? currentCarId { get; private set; }

		/// <summary>
		/// The garage opens with this car.
		/// </summary>
		public static void PreferStartWithCar(int carId)
		{
			DynamicModelManager.Get<CarSelection>().currentCarId = carId;
		}
	}
}
