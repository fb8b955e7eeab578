/*
 * Describes one join between two sides, each a named table, a nested join or a subquery, with the
 * join type, the way the ON condition is given and the column pairs that form it.
 * QueryBuilderHelper.IsTablesJoinSuccessful fills ONClauseColumns so that Column_Table_1 of each
 * pair belongs to Table_1 and Column_Table_2 to Table_2. Swap keeps that pairing when the sides
 * trade places.
 */
using System.Collections.Generic;

namespace VellaTro.QueryBuilder
{
    public partial class QueryBuilderHelper
    {
        public class JoinTables
        {
            #region Models
            public enum JoinType
            {
                INNER, CROSS, LEFT, RIGHT, FULL
            }
            public enum ONType
            {
                Using, ON, Map
            }
            /// <summary>
            /// One side of a join; whichever of the two references is non-null decides whether it
            /// is a nested join, a subquery or a plain named table.
            /// </summary>
            public class Table
            {
                public QueryBuilderHelper.SubQuery _SubQueries { get; set; }

                public JoinTables _JoinTables { get; set; }

                public string _TableName { get; set; }
                public string _TableAliasName { get; set; }
                public List<string> _TableColumns { get; set; }

                public bool IsJoinTable
                {
                    get { return _JoinTables != null; }
                }

                public bool IsSubQueryTable
                {
                    get { return _SubQueries != null; }
                }

                public Table()
                {
                    _TableColumns = new List<string>();
                }
            }
            #endregion

            public Table Table_1 { get; set; }
            public Table Table_2 { get; set; }

            public List<TableColumn> MapONClauseColumns { get; set; }
            public List<TableColumn> ONClauseColumns { get; set; }

            public string ONClauseText { get; set; }
            public ONType JoinONType { get; set; }
            public JoinType JoinTableType { get; set; }

            /// <summary>
            /// Both sides start as empty Table objects, so callers and the key lookup can set and
            /// read _TableName without null checks.
            /// </summary>
            public JoinTables()
            {
                MapONClauseColumns = new List<TableColumn>();
                ONClauseColumns = new List<TableColumn>();

                Table_1 = new Table();
                Table_2 = new Table();

            }

            /// <summary>
            /// Swaps whole Table objects and the column sides of each ON pair, so the pairs
            /// still match the tables.
            /// </summary>
            public void Swap()
            {
                // Unlike getJoinTables, which trades only names, this moves aliases, column lists
                // and nested sources along with their side.
                var temp = Table_1;
                Table_1 = Table_2;
                Table_2 = temp;
                if (ONClauseColumns != null)
                {
                    foreach (var col in ONClauseColumns)
                    {
                        var tempCol = col.Column_Table_1;
                        col.Column_Table_1 = col.Column_Table_2;
                        col.Column_Table_2 = tempCol;
                    }
                }
            }

            public class TableColumn
            {
                public string Column_Table_1 { get; set; }
                public string Column_Table_2 { get; set; }
                public bool IsSelected { get; set; }

                public TableColumn()
                {
                    // A new pair starts selected, and the key lookup in QueryBuilderHelper never
                    // changes this flag.
                    IsSelected = true;
                }
            }
        }
    }
}
