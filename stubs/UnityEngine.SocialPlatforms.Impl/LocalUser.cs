// Stand-in for Unity's UnityEngine.SocialPlatforms.Impl namespace, which a file imports: its local user.
namespace UnityEngine.SocialPlatforms.Impl
{
    public class LocalUser
    {
    }
}
