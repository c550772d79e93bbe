// Stand-in for DOTween's DG.Tweening.Plugins.Options namespace, which a file imports.
namespace DG.Tweening.Plugins.Options
{
    public struct FloatOptions
    {
    }
}
