/*
 * Declares a marker attribute, an extension that looks up a map's display name by its nameLocKey
 * through LocDB, and three row types. Each row type implements IDbItem, which is the constraint on
 * BaseModel's id-based lookups. Each row links a tier level to a required rank, or a locked flag
 * to a car id or a track id.
 */
using DB;
using DB.Meta;
using DynamicModels;
using SaveData;

namespace DB.Meta
{
    /// <summary>
    /// Has no members and only tags what it is applied to.
    /// </summary>
    public class Localized : System.Attribute {}

    public static class MapMetaExt
    {
        public static string GetLocalizedName(this MapMetaGrom map)
        {
            return LocDB.Get(map.nameLocKey);
        }
    }

    public class Tier : IDBMeta, GromDatabase.IDbItem
    {
        public int id
        {
            get;
            set;
        }
        public int tierLevel
        {
            get;
            set;
        }
        public int requiredRank
        {
            get;
            set;
        }
    }

    public class PlayerCarLock : IDBMeta, GromDatabase.IDbItem
    {
        public int id
        {
            get;
            set;
        }
        public int carId
        {
            get;
            set;
        }
        
        public bool locked
        {
            get;
            set;
        }
    }

    public class TrackLock : IDBMeta, GromDatabase.IDbItem
    {
        public int id
        {
            get;
            set;
        }
        public int trackId
        {
            get;
            set;
        }
        public bool locked
        {
            get;
            set;
        }
    }
}
