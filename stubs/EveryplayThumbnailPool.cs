// Stand-in for the Everyplay SDK's EveryplayThumbnailPool: the thumbnails taken while recording,
// set by the host, and how many of them are ready.
using UnityEngine;

public class EveryplayThumbnailPool : MonoBehaviour
{
    public Texture2D[] thumbnailTextures = new Texture2D[0];
    public int availableThumbnailCount;
}
