/*
 * Holds a named query text and a DataColumnCollection for it, and serves as one side of a join
 * through Table._SubQueries.
 */
using System.Data;

namespace VellaTro.QueryBuilder
{
    public partial class QueryBuilderHelper
    {
        public class SubQuery
        {
            public string QueryName
            {
                get;
                set;
            }

            public string Query
            {
                get;
                set;
            }

            public DataColumnCollection QueryColumns
            {
                get;
                set;
            }
        }
    }
}
