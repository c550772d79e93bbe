using UI.SmallComponents;

namespace UI.Popups
{
	/// <summary>
	/// Tells which car a stage needs.
	/// </summary>
	public class UIRequiredCarModalPanelContext : BaseContext
	{
		public CarHardcodedImage carImage;

		public void Link(int carId)
		{
			carImage.Set(carId);
		}
	}
}
