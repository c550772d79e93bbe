/*
 * Shows a texture through the Image on the same object by creating a sprite covering the whole
 * texture, pivoted at its bottom-left. A null texture is ignored.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class UIEveryplayThumbnailNode : MonoBehaviour {
    Image m_image;

    public void Set(Texture2D texture, float sizeScale = 0.2f) {
        if(texture == null) {
            return;
        }

        m_image = m_image ?? GetComponent<Image>();

        Sprite sprite = Sprite.Create(texture, new Rect(0.0f, 0.0f, texture.width, texture.height), Vector2.zero);
        m_image.sprite = sprite;
    }
}
