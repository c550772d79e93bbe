/*
 * Sets an icon image and an optional caption for a car class by indexing parallel sprite and name
 * arrays. Both arrays must follow class value order, since the index is the enum value minus one.
 */
using DB.Meta;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Templates
{
    [RequireComponent(typeof(Image))]
    public class CarClassAcceptanceIcon : MonoBehaviour
    {
        public Sprite[] carClassIcons;
        public string[] carClassNames;
        public TextMeshProUGUI classNameCaption;

        private Image m_image;

        private void Awake()
        {
            m_image = GetComponent<Image>();
        }

        public void SetCarAcceptanceClass(CarClass carClass, bool shouldDisableClassNameCaption = false)
        {
            int index = CarClassToIndex(carClass);
            m_image.sprite = carClassIcons[index];
            if (classNameCaption != null)
            {
                classNameCaption.gameObject.SetActive(!shouldDisableClassNameCaption);
                classNameCaption.text = carClassNames[index];
            }
        }

        int CarClassToIndex(CarClass carClass)
        {
            // Value 1 maps to index 0, value 2 to index 1, and so on; a value below 1 or past the
            // array length falls outside the arrays.
            return (int)carClass - 1;
        }
    }
}
