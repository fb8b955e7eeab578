/*
 * Tests that host the query-builder control with no server, feed it a script, and read back
 * GetSQLQuery output with its whitespace flattened. The tests reach private fields and the private
 * LoadPageObjects method by reflection, so they depend on those exact member names. The join test
 * puts join objects directly into the node tags of the FROM tree. It then drives the join dialog
 * through helpers borrowed from DataViewListTests. Each test builds its own controls through Open.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using VellaTro.ControlClass;
using VellaTro.QueryBuilder;
using Xunit;

namespace BackEnd.Tests
{
    using QueryBuilder = VellaTro.QueryBuilder.QueryBuilder;

    public class QueryBuilderTests
    {
        /// <summary>
        /// Hosts the control as a caller does: shown in a form, connection set (no server here),
        /// then InitialiseScriptGenerator, which decodes a given script into the pages.
        /// </summary>
        private static QueryBuilder Open(clsGlobal.eDBConnectionType type, string script)
        {
            // The control is parented to a form and shown before InitialiseScriptGenerator runs,
            // so its child controls have handles and a parent, as they do when a caller hosts it.
            Form form = new Form();
            QueryBuilder qb = new QueryBuilder { Dock = DockStyle.Fill, _ConnectionType = type, _ConnectionString = string.Empty, _Script = script };
            form.Controls.Add(qb);
            form.Show();
            qb.InitialiseScriptGenerator();
            return qb;
        }

        /// <summary>
        /// Collapses every run of spaces, tabs or line breaks to one space and trims the ends, so
        /// assertions check words and clause order but not the generator's line layout; "SELECT\r\n
        /// o.ID" becomes "SELECT o.ID".
        /// </summary>
        private static string Flat(string sql)
        {
            return Regex.Replace(sql, @"\s+", " ").Trim();
        }

        /// <summary>
        /// Reads a non-public instance field by its exact name; a renamed field makes GetField
        /// return null and this throws NullReferenceException, and a wrong T throws
        /// InvalidCastException.
        /// </summary>
        private static T Field<T>(QueryBuilder qb, string name)
        {
            return (T)typeof(QueryBuilder).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(qb);
        }

        private static void LoadPage(QueryBuilder qb, int index)
        {
            try
            {
                // Reflection wraps whatever LoadPageObjects throws in a TargetInvocationException.
                typeof(QueryBuilder).GetMethod("LoadPageObjects", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(qb, new object[] { index });
            }
            catch (TargetInvocationException ex)
            {
                // Rethrowing the inner exception lets Assert.Throws<Exception> match the exact
                // type the page loader threw, rather than the reflection wrapper.
                throw ex.InnerException;
            }
        }

        [Fact]
        public void GivenScriptIsDecodedIntoThePagesAndRebuilt()
        {
            // One script that uses every clause, so decoding has to split it into all of the pages
            // and rebuilding has to put them back in order.
            QueryBuilder qb = Open(clsGlobal.eDBConnectionType.SQL,
                "SELECT o.ID, SUM(o.QTY) as Total FROM ORDERS o WHERE o.NAME = 'abc' GROUP BY o.ID HAVING SUM(o.QTY) > 2 ORDER BY o.ID DESC");

            // Only the FROM clause is upper-cased; the literal keeps its case.
            Assert.Equal("SELECT o.ID, SUM(o.QTY) AS Total FROM ORDERS O WHERE o.NAME = 'abc' GROUP BY o.ID HAVING SUM(o.QTY) > 2 ORDER BY o.ID DESC",
                Flat(qb.GetSQLQuery()));
            ListView orderBy = Field<ListView>(qb, "lvORDERByList");
            // After decoding, the last row of the ORDER BY list has the text "<Empty>" rather than
            // a decoded column.
            Assert.Equal("<Empty>", orderBy.Items[orderBy.Items.Count - 1].Text);

            // The outer WHERE, not the one inside its subquery, ends the FROM clause; TOP leads the first column.
            qb = Open(clsGlobal.eDBConnectionType.SQL, "SELECT TOP 3 o.ID FROM ORDERS o WHERE o.ID IN (SELECT l.ORDER_ID FROM LINES l WHERE l.QTY > 1)");
            Assert.Equal("SELECT TOP 3 o.ID FROM ORDERS O WHERE o.ID IN (SELECT l.ORDER_ID FROM LINES l WHERE l.QTY > 1)", Flat(qb.GetSQLQuery()));
        }

        [Fact]
        public void JoinOfForeignKeyColumnsWritesItsOnClause()
        {
            QueryBuilder qb = Open(clsGlobal.eDBConnectionType.SQL, "SELECT o.ID FROM ORDERS o");
            TreeView from = Field<TreeView>(qb, "tvFROMClauseSelected");
            // Clearing the tree leaves only the nodes added below to make up the FROM clause.
            from.Nodes.Clear();

            // What a foreign-key join carries: the default Using type and the key column pairs.
            QueryBuilderHelper.JoinTables join = qb.getJoinTables("o", "l", "ORDERS", "LINES");
            join.ONClauseColumns.Add(new QueryBuilderHelper.JoinTables.TableColumn { Column_Table_1 = "ID", Column_Table_2 = "ORDER_ID" });
            // The expected text has no X = Y, so ON pairs with IsSelected false are left out.
            join.ONClauseColumns.Add(new QueryBuilderHelper.JoinTables.TableColumn { Column_Table_1 = "X", Column_Table_2 = "Y", IsSelected = false });
            // The FROM text is built from the node's Tag, which is why later changes to the join
            // object alone change the output.
            from.Nodes.Add("INNER JOIN").Tag = join;
            from.Nodes[0].Nodes.Add("o(ORDERS)");
            from.Nodes[0].Nodes.Add("l(LINES)");

            Assert.EndsWith("FROM ORDERS o INNER JOIN LINES l ON o.ID = l.ORDER_ID", Flat(qb.GetSQLQuery()));

            // A CROSS join writes no ON clause, even though its pairs are still stored.
            join.JoinTableType = QueryBuilderHelper.JoinTables.JoinType.CROSS;
            Assert.EndsWith("FROM ORDERS o CROSS JOIN LINES l", Flat(qb.GetSQLQuery()));

            join.JoinTableType = QueryBuilderHelper.JoinTables.JoinType.INNER;
            // Swap exchanges the two tables and the two sides of every ON pair, as the expected
            // text shows.
            join.Swap();
            Assert.EndsWith("FROM LINES l INNER JOIN ORDERS o ON l.ORDER_ID = o.ID", Flat(qb.GetSQLQuery()));

            // A join two levels down is named in the outer ON clause by the alias of its first table.
            QueryBuilderHelper.JoinTables middle = new QueryBuilderHelper.JoinTables { JoinTableType = QueryBuilderHelper.JoinTables.JoinType.CROSS };
            // Table_1 holds a join instead of a table name, which is how nesting is expressed.
            middle.Table_1._JoinTables = join;
            middle.Table_2._TableName = "PRODUCTS";
            middle.Table_2._TableAliasName = "p";
            QueryBuilderHelper.JoinTables outer = new QueryBuilderHelper.JoinTables();
            outer.Table_1._JoinTables = middle;
            outer.Table_2._TableName = "CUSTOMERS";
            outer.Table_2._TableAliasName = "c";
            outer.ONClauseColumns.Add(new QueryBuilderHelper.JoinTables.TableColumn { Column_Table_1 = "CUST_ID", Column_Table_2 = "ID" });
            from.Nodes[0].Tag = outer;
            // The inner join was swapped above, so its first table is now LINES l, and the outer
            // ON clause names l.CUST_ID.
            Assert.EndsWith("CROSS JOIN PRODUCTS p) INNER JOIN CUSTOMERS c ON l.CUST_ID = c.ID", Flat(qb.GetSQLQuery()));

            // A join of two nested joins proposes their shared columns; unticking one there leaves the nested join's own ON clause whole.
            QueryBuilderHelper.JoinTables left = qb.getJoinTables("o", "l", "ORDERS", "LINES"), right = qb.getJoinTables("s", "r", "SHIPMENTS", "RETURNS");
            left.ONClauseColumns.Add(new QueryBuilderHelper.JoinTables.TableColumn { Column_Table_1 = "ID", Column_Table_2 = "ORDER_ID" });
            left.ONClauseColumns.Add(new QueryBuilderHelper.JoinTables.TableColumn { Column_Table_1 = "REGION", Column_Table_2 = "REGION" });
            // The left join pairs ID and REGION and the right join pairs ID, which yields the
            // proposed list ID, REGION checked below.
            right.ONClauseColumns.Add(new QueryBuilderHelper.JoinTables.TableColumn { Column_Table_1 = "ID", Column_Table_2 = "REGION" });
            QueryBuilderHelper.JoinTables both = new QueryBuilderHelper.JoinTables();
            both.Table_1._JoinTables = left;
            both.Table_2._JoinTables = right;
            // The dialog edits the existing join object in place, so the assertions after OK read
            // the same instances.
            frmTableJoin dialog = new frmTableJoin { _JoinTables = both, _JoinOperationType = frmTableJoin.JoinOperationType.edit, _ConnectionType = clsGlobal.eDBConnectionType.SQL, _ConnectionString = string.Empty };
            dialog.Show();
            ListView proposed = DataViewListTests.Field<ListView>(dialog, "lvUsingColumns");
            Assert.Equal(new[] { "ID", "REGION" }, proposed.Items.Cast<ListViewItem>().Select(i => i.Text));
            // Unticks the proposed ID pair before OK commits the choices.
            proposed.Items[0].Checked = false;
            DataViewListTests.Click(dialog, "btnOK");
            Assert.False(both.ONClauseColumns[0].IsSelected);
            // The pair with the same name inside the left join stays selected, so the choice
            // applies only to the outer join.
            Assert.True(left.ONClauseColumns[0].IsSelected);
            dialog.Close();
        }

        [Fact]
        public void GroupByPageOpensOnlyWithAnAggregateInTheSelectList()
        {
            QueryBuilder plain = Open(clsGlobal.eDBConnectionType.SQL, "SELECT o.ID FROM ORDERS o");
            // Assert.Throws needs the exact type Exception, and the message names the missing
            // aggregate.
            Exception refused = Assert.Throws<Exception>(() => LoadPage(plain, 3));
            Assert.Contains("no aggregate", refused.Message);
            // The page at index 4 is refused too while the select list has no aggregate.
            Assert.Throws<Exception>(() => LoadPage(plain, 4));

            QueryBuilder grouped = Open(clsGlobal.eDBConnectionType.SQL, "SELECT COUNT(o.ID) AS N FROM ORDERS o");
            LoadPage(grouped, 3);
            // With COUNT in the select list, page 3 loads and its selected list is enabled.
            Assert.True(Field<ListView>(grouped, "lvGroupBySelected").Enabled);
        }

        [Fact]
        public void TopRowsAreTopForSqlServerAndRownumForOracle()
        {
            QueryBuilder qb = Open(clsGlobal.eDBConnectionType.SQL, "SELECT DISTINCT TOP 5 o.ID FROM ORDERS o WHERE o.ID > 1");

            Assert.Equal("SELECT DISTINCT TOP 5 o.ID FROM ORDERS O WHERE o.ID > 1", Flat(qb.GetSQLQuery()));

            // Only the connection type changes on the already decoded control, so the difference
            // in output comes from rebuilding for Oracle.
            qb._ConnectionType = clsGlobal.eDBConnectionType.ORACLE;
            // For Oracle, TOP is removed from the select list and the row limit becomes ROWNUM <=
            // 5, joined to the existing WHERE condition with AND.
            Assert.Equal("SELECT DISTINCT o.ID FROM ORDERS O WHERE o.ID > 1 AND ROWNUM <= 5", Flat(qb.GetSQLQuery()));
        }
    }
}
