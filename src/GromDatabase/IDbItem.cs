/*
 * Database items are identified by an integer id.
 */
namespace GromDatabase
{
	public interface IDbItem
	{
		int id { get; }
	}
}
