using UnityEngine;

/// <summary>
/// Collects thumbnails from the Everyplay thumbnail pool.
/// </summary>
public class EveryplayThumbnails : MonoBehaviour
{
    /// <summary>
    /// Pool that generates the thumbnails.
    /// </summary>
    public EveryplayThumbnailPool thumbnailPool;

    /// <summary>
    /// Gets the thumbnail textures.
    /// </summary>
    /// <value>Collection of all thumbnails in the pool.</value>
    public Texture2D[] thumbnailTextures
    {
        get
        {
            return thumbnailPool.thumbnailTextures;
        }
    }

    /// <summary>
    /// Gets the <see cref="EveryplayThumbnails"/> available thumbnail count.
    /// </summary>
    /// <value>The thumbnail count that are ready to be shown.</value>
    public int availableThumbnailCount
    {
        get
        {
            return thumbnailPool.availableThumbnailCount;
        }
    }

    #region INSTANCE METHODS
    /// <summary>
    /// Raises the awake event.
    /// </summary>
    void Awake()
    {
        // A pool set in the inspector wins; otherwise the first one found in the scene is used.
        if (thumbnailPool == null)
        {
            thumbnailPool = FindObjectOfType<EveryplayThumbnailPool>();
        }

        if (thumbnailPool == null)
        {
            // Fails at Awake rather than on the first read of thumbnails, since both properties
            // use the pool.
            throw new UnityException("EveryplayThumbnailPool not found.");
        }
    }
    #endregion
}
