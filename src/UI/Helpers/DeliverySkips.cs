/*
 * Skip cost of the selected car's delivery timer, computed by SkipFunction from that timer.
 */
using DynamicModels;

namespace UI.Helpers
{
	public static class DeliverySkips
	{
		public static int CalculateSelectedCarDeliverySkipCost(CarSelection carSelection, CarDelivery carDelivery)
		{
			return UI.Skips.SkipFunction.CalculateSkipCost(carDelivery.GetDeliveryTimer(carSelection.currentCarId.Value));
		}
	}
}
