/*
 * Lets a user profile stand in as a boss: AsBoss builds boss metadata with the reserved id -1,
 * which IsUserBoss checks for.
 */
using DB.Meta;
using SaveData;

namespace User
{
	public static class UserBoss
	{
		public const int BOSS_ID = -1;
		public static BossMetaGrom AsBoss(this UserProfileSaveData user)
		{
			return new BossMetaGrom()
			{
				id = BOSS_ID,
				name = user.name,
				avatar = user.avatarName
			};
		}
		
		public static bool IsUserBoss(BossMetaGrom boss)
		{
			return boss.id == BOSS_ID;
		}
	}
}
