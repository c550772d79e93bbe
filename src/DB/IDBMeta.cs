/*
 * Empty marker interface in the DB namespace.
 */
namespace DB
{
	public interface IDBMeta
	{
	}
}
