/*
 * Supplies a preview to an Image; Free is called with that Image.
 */
using UnityEngine.UI;

namespace UI.Previews
{
    public interface IPreviewImageProvider
    {
        void Free(Image image);
    }
}
