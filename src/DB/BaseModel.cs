using System;

namespace DB
{
    /// <summary>
    /// Holds the single number returned by a count query.
    /// </summary>
    public class  SqlRowCount
    {
        public int Count
        {
            get;
            set;
        }
    }
    /// <summary>
    /// Raised when a database lookup finds nothing.
    /// </summary>
    public class ObjectDoesNotExistException: Exception
    {
        public ObjectDoesNotExistException(){}
    }
}
