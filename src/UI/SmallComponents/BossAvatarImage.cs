/*
 * Shows a boss's avatar by looking the boss up by id and loading its sprite from Resources under
 * Avatars.
 */
using DB;
using DB.Meta;
using UnityEngine;
using UnityEngine.UI;

namespace UI.SmallComponents
{
	public class BossAvatarImage : MonoBehaviour
	{
		public Image image;

		public void SetAvatar(int bossId)
		{
			var boss = DI.DependencyInjector.Resolve<BaseModel>().GetById<BossMetaGrom>(bossId);
			image.sprite = Resources.Load<Sprite>("Avatars/" + boss.avatar);
		}
	}
}
