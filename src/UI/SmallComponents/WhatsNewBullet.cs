/*
 * Holds a reference to the TextMeshPro text of one bullet entry.
 */
using TMPro;
using UnityEngine;

namespace UI.SmallComponents
{
    public class WhatsNewBullet : MonoBehaviour
    {
        public TextMeshProUGUI info;
    }
}
