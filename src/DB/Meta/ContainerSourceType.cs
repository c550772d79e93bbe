/*
 * Enumerates None as zero plus XRace, MonoRace and RandomRace.
 */
namespace DB.Meta
{
    public enum ContainerSourceType
    {
        None = 0,
        XRace,
        MonoRace,
        RandomRace
    }
}
