using UnityEngine;
using UnityEngine.UI;

namespace UI.Previews
{
    /// <summary>
    /// Shows the car's preview picture from Resources in the image until freed.
    /// </summary>
    public class CarPreviewImageProvider : IPreviewImageProvider
    {
        public CarPreviewImageProvider(int carId, Image image)
        {
            image.sprite = Resources.Load<Sprite>("CarPreviews/car_" + carId);
        }

        public void Free(Image image)
        {
            image.sprite = null;
        }
    }
}
