/*
 * Fills thumbnail slots from an EveryplayThumbnails object found in the scene on Awake. Each
 * enable starts a coroutine that waits frame by frame until at least one thumbnail is available,
 * then activates each non-null node and gives it a texture. Disabling stops the coroutine.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

public class UIEveryplayThumbnails : MonoBehaviour {
    public UIEveryplayThumbnailNode[] thumbnailNodes;

    private EveryplayThumbnails m_thumbnails;


    void Awake() {
        m_thumbnails = (EveryplayThumbnails) FindObjectOfType(typeof(EveryplayThumbnails));
    }

    void OnEnable() {
        StartCoroutine(UpdateThumbnails());
    }

    void OnDisable() {
        StopAllCoroutines();
    }

    IEnumerator UpdateThumbnails() {
        if(m_thumbnails == null) {
            yield break;
        }
            
        int readyThumbnailsCount;
        do
        {
            readyThumbnailsCount = m_thumbnails.availableThumbnailCount;
            yield return null;
        }
        while(readyThumbnailsCount <= 0);

        int maxIndex = Mathf.Min(thumbnailNodes.Length, readyThumbnailsCount) - 1;

        UIEveryplayThumbnailNode node;
        for(int i = 0; i < thumbnailNodes.Length; ++i) {
            node = thumbnailNodes[i];
            if(node != null) {
                node.gameObject.SetActive(true);
                // Clamping reuses the last available texture for extra nodes. With 5 nodes and 2
                // ready, nodes 1 through 4 all get texture 1.
                int index = Mathf.Clamp(i, 0, maxIndex);
                Texture2D texture = m_thumbnails.thumbnailTextures[index];
                node.Set(texture, 0.2f);
            }
        }
    }
}
