/*
 * Turns the designer's controls into SQL text and parses a SQL script back into those controls.
 * BuildSQLQuery appends the SELECT, FROM, WHERE, GROUP BY, HAVING and ORDER BY parts in order,
 * reading the FROM tree through BuildFROMStatementWithJoin and the recursive GetJoinStatement.
 * GenerateSQLQuery picks the direction: with _Script empty it builds, otherwise DecodeScript cuts
 * the script at clause keywords and hands each piece to a Decode*Clause method that fills the
 * lists, tree and text boxes. _Script is then cleared, so the next call builds from the controls.
 * The toolbar handlers copy, verify or run the editor text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using VellaTro.ControlClass;

namespace VellaTro.QueryBuilder
{
    public partial class QueryBuilder : UserControl
    {
        /// <summary>
        /// Renders one JoinTables node as "left TYPE JOIN right" plus an ON clause. Each side is a
        /// nested join (rendered by recursion and wrapped in parentheses), a subquery (referenced
        /// only by its alias) or a plain table. A plain table reads "name alias", or just the name
        /// when the two match: EMP aliased E gives "EMP E", DEPT aliased DEPT gives "DEPT". The
        /// alias picked for each side is what BuildONClause receives.
        /// </summary>
        string GetJoinStatement(QueryBuilderHelper.JoinTables _JoinTables)
        {
            string TableName1;
            string TableName2;
            string Table_1_AliasName;
            string Table_2_AliasName;

            // These stay empty unless the side is a nested join, and the emptiness test below uses
            // that to choose between plain and parenthesised rendering.
            string strTable1 = string.Empty;
            string strTable2 = string.Empty;


            if (_JoinTables.Table_1.IsJoinTable)
            {
                // For a nested join the side's alias comes from getJoinTableAliasName, and its
                // full text from a recursive call on the inner JoinTables.
                Table_1_AliasName = getJoinTableAliasName(_JoinTables.Table_1._JoinTables, true);
                TableName1 = getJoinTableName(_JoinTables.Table_1._JoinTables, true);
                strTable1 = GetJoinStatement(_JoinTables.Table_1._JoinTables);
            }
            else if (_JoinTables.Table_1.IsSubQueryTable)
            {
                Table_1_AliasName = _JoinTables.Table_1._TableAliasName;
                // A subquery side sets its name equal to its alias, so the comparison below writes
                // only the alias. The subquery body is not inserted here.
                TableName1 = Table_1_AliasName;
            }
            else
            {
                Table_1_AliasName = _JoinTables.Table_1._TableAliasName;
                TableName1 = _JoinTables.Table_1._TableName;
            }

            // GetJoinStatement always returns a formatted, non-empty string, so this branch is
            // taken only when the left side is not a nested join.
            if (clsGeneral.IsEmpty(strTable1.Trim()))
            {
                if (TableName1 != Table_1_AliasName)
                {
                    strTable1 = string.Format("{0} {1}", TableName1, Table_1_AliasName);
                }
                else
                {
                    strTable1 = Table_1_AliasName;
                }
            }
            else
            {
                strTable1 = string.Format("({0})", strTable1);
            }

            // The right side follows the same three cases and rendering as the left side.
            if (_JoinTables.Table_2.IsJoinTable)
            {
                Table_2_AliasName = getJoinTableAliasName(_JoinTables.Table_2._JoinTables, true);
                TableName2 = getJoinTableName(_JoinTables.Table_2._JoinTables, true);
                strTable2 = GetJoinStatement(_JoinTables.Table_2._JoinTables);
            }
            else if (_JoinTables.Table_2.IsSubQueryTable)
            {
                Table_2_AliasName = _JoinTables.Table_2._TableAliasName;
                TableName2 = Table_2_AliasName;
            }
            else
            {
                Table_2_AliasName = _JoinTables.Table_2._TableAliasName;
                TableName2 = _JoinTables.Table_2._TableName;
            }

            if (clsGeneral.IsEmpty(strTable2.Trim()))
            {
                if (TableName2 != Table_2_AliasName)
                {
                    strTable2 = string.Format("{0} {1}", TableName2, Table_2_AliasName);
                }
                else
                {
                    strTable2 = Table_2_AliasName;
                }
            }
            else
            {
                strTable2 = string.Format("({0})", strTable2);
            }


            // The enum member name becomes the SQL keyword (CROSS gives "CROSS JOIN"). A cross
            // join takes no condition, so only the other types get an ON clause built from the two
            // side aliases.
            if (_JoinTables.JoinTableType == QueryBuilderHelper.JoinTables.JoinType.CROSS)
            {
                return string.Format("{0} {1} JOIN {2}", strTable1, _JoinTables.JoinTableType.ToString(), strTable2);
            }
            else
            {
                return string.Format("{0} {1} JOIN {2}\n\t ON {3}", strTable1, _JoinTables.JoinTableType.ToString(), strTable2, BuildONClause(_JoinTables, Table_1_AliasName, Table_2_AliasName));
            }
            
        }

        /// <summary>
        /// Walks the top-level nodes of tvFROMClauseSelected through NextNode and joins them with
        /// commas after a "FROM" header. A node with children is either a JoinTables, rendered
        /// whole by GetJoinStatement, or a group whose children are each rendered. A leaf is a
        /// subquery, written as "(query) text", or a table, written through getObjectName and
        /// getAliasName. An empty tree throws, and the exception passes out through BuildSQLQuery.
        /// </summary>
        string BuildFROMStatementWithJoin()
        {
            if (tvFROMClauseSelected.Nodes.Count == 0) throw new Exception("FROM Clause has not beed defined.");

            string SQLString;

            TreeNode rootNode = tvFROMClauseSelected.Nodes[0];


            if (rootNode == null) return string.Empty;

            SQLString = string.Empty;

            while (rootNode != null)
            {
                if (rootNode.Nodes.Count > 0)
                {
                    if (rootNode.Tag is QueryBuilderHelper.JoinTables)
                    {
                        QueryBuilderHelper.JoinTables jTables = rootNode.Tag as QueryBuilderHelper.JoinTables;

                        // A join is separated by ", " with no line break, unlike the other items,
                        // which use ", \n".
                        if (SQLString != string.Empty)
                        {
                            SQLString += ", ";
                        }

                        SQLString += "\t" + GetJoinStatement(jTables);
                    }
                    else
                    {
                        // A parent whose Tag is not a JoinTables acts only as a group: its own
                        // text is never written, only its children.
                        foreach (TreeNode node in rootNode.Nodes)
                        {
                            if (node.Tag is QueryBuilderHelper.SubQuery)
                            {
                                QueryBuilderHelper.SubQuery subQ = node.Tag as QueryBuilderHelper.SubQuery;

                                if (SQLString != string.Empty)
                                {
                                    SQLString += ", \n";
                                }

                                SQLString += string.Format("\t({0}) {1}", subQ.Query, node.Text);
                            }
                            else
                            {
                                if (SQLString != string.Empty)
                                {
                                    SQLString += ", \n";
                                }

                                // When object name and alias agree, the node text is written
                                // unchanged; otherwise the two are written as "object alias".
                                if (getObjectName(node.Text) == getAliasName(node.Text))
                                {
                                    SQLString += "\t" + node.Text;
                                }
                                else
                                {
                                    SQLString += string.Format("\t{0} {1}", getObjectName(node.Text), getAliasName(node.Text));
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (rootNode.Tag is QueryBuilderHelper.SubQuery)
                    {
                        QueryBuilderHelper.SubQuery subQ = rootNode.Tag as QueryBuilderHelper.SubQuery;

                        if (SQLString != string.Empty)
                        {
                            SQLString += ", \n";
                        }

                        SQLString += string.Format("\t({0}) {1}", subQ.Query, rootNode.Text);
                    }
                    else
                    {
                            if (SQLString != string.Empty)
                            {
                                SQLString += ", \n";
                            }

                            if (getObjectName(rootNode.Text) == getAliasName(rootNode.Text))
                            {
                                SQLString += "\t" + rootNode.Text;
                            }
                            else
                            {
                                SQLString += string.Format("\t{0} {1}", getObjectName(rootNode.Text), getAliasName(rootNode.Text));
                            }

                    }
                }
                // Only siblings at the root are walked here; deeper nodes are reached by the
                // branches above.
                rootNode = rootNode.NextNode;
            }

            // For two plain tables A and B the result is "FROM \n\tA, \n\tB".
            SQLString = string.Format("FROM \n{0}", SQLString);

            return SQLString;
        }


        /// <summary>
        /// Appends each clause in SQL order, each followed by Environment.NewLine. WHERE, GROUP BY
        /// and HAVING are added only when they have content, while the SELECT, FROM and ORDER BY
        /// builders are always called.
        /// </summary>
        private StringBuilder BuildSQLQuery()
        {
            StringBuilder SQLBuilder = new StringBuilder();
            List<string> Values;

            SQLBuilder.Append(BuildSELECTStatement()).Append(Environment.NewLine);
            SQLBuilder.Append(BuildFROMStatementWithJoin()).Append(Environment.NewLine);

            #region build WHERE SQLQuery

            string strFilter = string.Empty;
            // On Oracle the TOP N spinner becomes a ROWNUM condition in WHERE; a value of 10 gives
            // " ROWNUM <= 10". A value of 0 adds nothing.
            if (_ConnectionType == clsGlobal.eDBConnectionType.ORACLE)
            {
                if (nupTOPNValues.Value > 0)
                {
                    strFilter = " ROWNUM <= " + Convert.ToInt32(nupTOPNValues.Value).ToString();
                }
            }

            if (rtbWHERECondition.Text.Trim() != string.Empty)
            {
                string sWhereCondition = rtbWHERECondition.Text;

                // Text that already begins with WHERE (any case, after trimming) is used as typed;
                // otherwise a "WHERE" header is put in front.
                if (!sWhereCondition.ToUpper().Trim().StartsWith("WHERE"))
                {
                    sWhereCondition = string.Format("WHERE \n\t{0}", sWhereCondition);
                }

                // The ROWNUM condition is appended after the user's condition with AND.
                if (strFilter != string.Empty)
                {
                    sWhereCondition += " AND \n\t" + strFilter;
                }

                SQLBuilder.Append(sWhereCondition).Append(Environment.NewLine);
            }
            else if (strFilter != string.Empty)
            {
                // No condition was typed, so the ROWNUM filter forms the whole WHERE clause.
                SQLBuilder.Append(string.Format("WHERE \n\t{0}", strFilter)).Append(Environment.NewLine);
            }
            #endregion

            #region build GROUP BY SQLQuery

            if (lvGroupBySelected.Items.Count > 0)
            {
                Values = new List<string>();

                foreach (ListViewItem item in lvGroupBySelected.Items)
                {
                    Values.Add(item.Text);
                }

                // Items "DEPTNO" and "JOB" give "GROUP BY \n\tDEPTNO, JOB".
                SQLBuilder.Append(string.Format("GROUP BY \n\t{0}", string.Join(", ", Values))).Append(Environment.NewLine);
            }


            #endregion
            #region build HAVING SQLQuery
            if (rtbHavingCondition.Text.Trim() != string.Empty)
            {
                string sHavingCondition = rtbHavingCondition.Text;

                // Unlike the WHERE test, this one needs a space after the keyword: text that
                // starts with "HAVING" followed by a line break still gets a second header.
                if (!sHavingCondition.ToUpper().Trim().StartsWith("HAVING "))
                {
                    sHavingCondition = string.Format("HAVING \n\t{0}", sHavingCondition);
                }

                SQLBuilder.Append(sHavingCondition).Append(Environment.NewLine);
            }

            #endregion

            SQLBuilder.Append(BuildORDERBYStatement()).Append(Environment.NewLine);

            return SQLBuilder;
        }

        /// <summary>
        /// Clears the editor and fills it either from the controls or, when a script is pending,
        /// from DecodeScript, which writes the editor text itself. Clearing _Script means only the
        /// first call after a script is set decodes it.
        /// </summary>
        private void GenerateSQLQuery()
        {
            editorSQLQuery.Clear();
            if (string.IsNullOrEmpty(_Script))
            {
                editorSQLQuery.EditorControl.Text = BuildSQLQuery().ToString();
            }
            else
            {
                DecodeScript(_Script);
                _Script = string.Empty;
            }
        }
        /// <summary>
        /// Splits a script into header, SELECT, FROM, WHERE, GROUP BY, HAVING and ORDER BY and
        /// fills the controls clause by clause. After each step mScript is cut so it starts at the
        /// next keyword, so every later IndexOf works on the remainder. Each len* value is -1 while
        /// its clause is absent, otherwise that clause's start in the remainder of the moment. The
        /// steps after it test these values to learn which clause comes just before the next
        /// keyword. Any exception stops decoding silently and leaves the controls as far as they
        /// were filled.
        /// </summary>
        private void DecodeScript(string mScript)
        {
            int lenHeaderScript = -1;
            int lenSelectClause = -1;
            int lenFromClause = -1;
            int lenWhereClause = -1;
            int lenGroupByClause = -1;
            int lenHavingClause = -1;
            int lenOrderByClause = -1;

            mScript = mScript.Trim();


            try
            {
                _HeaderScript = string.Empty;
                // Anything before the first "SELECT " becomes _HeaderScript. An index of 0 (script
                // starts with SELECT) or -1 (no SELECT) leaves the header empty.
                lenHeaderScript = mScript.ToUpper().IndexOf("SELECT ");
                if (lenHeaderScript > 0)
                {
                    _HeaderScript = mScript.Substring(0, lenHeaderScript);
                }


                if (!clsGeneral.IsEmpty(_HeaderScript))
                {
                    // The header is a prefix of mScript, so IndexOf finds it at 0 and the rest
                    // starts at SELECT.
                    mScript = mScript.Substring(mScript.IndexOf(_HeaderScript) + _HeaderScript.Length);
                }

                // The editor shows the script without its header.
                editorSQLQuery.EditorControl.Text = mScript;


                // Without "FROM " the index is -1, Substring throws, and the catch below ends
                // decoding.
                lenSelectClause = mScript.ToUpper().IndexOf("FROM ");
                // The SELECT clause is everything before the first "FROM ".
                string SELECT_CLAUSE = mScript.Substring(0, lenSelectClause);

                DecodeSelectClause(SELECT_CLAUSE);


                // From here mScript starts at "FROM ".
                mScript = mScript.Substring(lenSelectClause);


                // The text from FROM onward is split on spaces, and parentheses are counted per
                // token up to the first clause keyword outside brackets. This marks where the last
                // bracket of the FROM clause closes, so that clause keywords inside a subquery are
                // not taken as the outer query's clauses.
                string[] strParts = mScript.Split(' ');

                // Bracket tokens are counted, not bracket characters: a token such as "((a" adds
                // one.
                List<string> subQeryPart = new List<string>();
                int OpenBrackets = 0, CloseBrackets = 0;
                foreach (string item in strParts)
                {
                    // A clause keyword ends the scan only when brackets are balanced. The \s
                    // alternative lets a token like "t\nWHERE", split only on spaces, still match.
                    if (OpenBrackets == CloseBrackets && Regex.IsMatch(item, @"(^|\s)(WHERE|GROUP|HAVING|ORDER)$", RegexOptions.IgnoreCase)) break;
                    if (item.Contains("(")) OpenBrackets++;
                    if (item.Contains(")")) CloseBrackets++;
                    subQeryPart.Add(item);

                    // Once at least one bracket pair has closed, the scan stops if any clause
                    // keyword occurs anywhere in the remainder.
                    if (CloseBrackets == OpenBrackets && CloseBrackets > 0)
                    {
                        if (mScript.ToUpper().Contains("WHERE ") || mScript.ToUpper().Contains("GROUP BY ") || mScript.ToUpper().Contains("HAVING ") || mScript.ToUpper().Contains("ORDER BY "))
                            break;
                    }    
                }

                int IndexOfLastBracket = -1;

                if (OpenBrackets > 0)
                {
                    // Splitting on single spaces and rejoining with single spaces rebuilds the
                    // scanned prefix exactly, so this index is also a position in mScript. For
                    // "FROM (SELECT x FROM y) q WHERE ..." the scan stops after "y)" and the index
                    // is 21.
                    IndexOfLastBracket = string.Join(" ", subQeryPart.ToArray()).LastIndexOf(")");
                }

                // If none of these keywords occur, the whole remainder is the FROM clause.
                if (mScript.ToUpper().Contains("WHERE ") || mScript.ToUpper().Contains("GROUP BY ") || mScript.ToUpper().Contains("HAVING ") || mScript.ToUpper().Contains("ORDER BY "))
                {
                    if (mScript.ToUpper().Contains("WHERE "))
                    {
                        // WHERE is searched for only after IndexOfLastBracket, while the other
                        // keywords use IndexOf from the start. This is so a WHERE inside an earlier
                        // subquery does not end the FROM clause too soon.
                        lenWhereClause = mScript.ToUpper().IndexOf("WHERE ", IndexOfLastBracket + 1);

                        if (lenWhereClause > IndexOfLastBracket)
                        {
                            // Only the FROM clause is upper-cased: its table names are looked up
                            // in the Oracle dictionary, which holds unquoted names in upper case.
                            // The other clauses keep their text, so literals stay as written.
                            string FROM_CLAUSE = mScript.ToUpper().Substring(0, lenWhereClause);
                            DecodeFromClause(FROM_CLAUSE);

                            // The FROM clause and its brackets are cut off, so no later keyword
                            // lies inside them.
                            mScript = mScript.Substring(lenWhereClause);
                            IndexOfLastBracket = -1;
                        }
                        else
                            lenWhereClause = -1;

                    }

                    // Text before GROUP BY is the WHERE clause if one was cut off, otherwise the
                    // FROM clause. The FROM case applies only when GROUP BY lies past the last
                    // bracket.
                    if (mScript.ToUpper().Contains("GROUP BY "))
                    {
                        lenGroupByClause = mScript.ToUpper().IndexOf("GROUP BY ");

                        if (lenWhereClause > -1)
                        {
                            string WHERE_CLAUSE_WITH_GROUP_BY = mScript.Substring(0, lenGroupByClause);
                            DecodeWhereClause(WHERE_CLAUSE_WITH_GROUP_BY);

                            mScript = mScript.Substring(lenGroupByClause);
                        }
                        else
                        {
                            if (lenGroupByClause > IndexOfLastBracket)
                            {
                                string FROM_CLAUSE_WITH_GROUP_BY = mScript.ToUpper().Substring(0, lenGroupByClause);
                                DecodeFromClause(FROM_CLAUSE_WITH_GROUP_BY);

                                mScript = mScript.Substring(lenGroupByClause);
                                IndexOfLastBracket = -1;
                            }
                            else
                                lenGroupByClause = -1;
                        }

                    }

                    // Text before HAVING is treated as the GROUP BY clause, and the remainder then
                    // starts at HAVING.
                    if (mScript.ToUpper().Contains("HAVING "))
                    {
                        lenHavingClause = mScript.ToUpper().IndexOf("HAVING ");

                        if (lenHavingClause > IndexOfLastBracket)
                        {
                            string GroupByClause = mScript.Substring(0, lenHavingClause);
                            DecodeGroupByClause(GroupByClause);

                            mScript = mScript.Substring(lenHavingClause);
                        }
                        else
                            lenHavingClause = -1;

                    }

                    // The text before ORDER BY belongs to the last clause found: HAVING, else
                    // GROUP BY, else WHERE, else FROM. The rest goes to DecodeOrderByClause.
                    if (mScript.ToUpper().Contains("ORDER BY "))
                    {
                        lenOrderByClause = mScript.ToUpper().IndexOf("ORDER BY ");

                        if (lenOrderByClause > IndexOfLastBracket)
                        {

                            if (lenHavingClause > -1)
                            {
                                string HavingClause = mScript.Substring(0, lenOrderByClause);
                                DecodeHavingClause(HavingClause);
                            }
                            else if (lenHavingClause == -1 && lenGroupByClause > -1)
                            {
                                string GroupByClause = mScript.Substring(0, lenOrderByClause);
                                DecodeGroupByClause(GroupByClause);
                            }
                            else if (lenGroupByClause == -1 && lenWhereClause > -1)
                            {
                                string WhereClause = mScript.Substring(0, lenOrderByClause);
                                DecodeWhereClause(WhereClause);
                            }
                            else
                            {
                                string FromClause = mScript.ToUpper().Substring(0, lenOrderByClause);
                                DecodeFromClause(FromClause);
                            }

                            string OrderByClause = mScript.Substring(lenOrderByClause);
                            DecodeOrderByClause(OrderByClause);
                        }
                        else
                            lenOrderByClause = -1;
                    }

                    // Without a usable ORDER BY, the whole remainder goes to the last clause
                    // found, by the same priority.
                    if (lenOrderByClause == -1)
                    {
                        if (lenHavingClause > -1)
                        {
                            DecodeHavingClause(mScript);
                        }
                        else if (lenHavingClause == -1 && lenGroupByClause > -1)
                        {
                            DecodeGroupByClause(mScript);
                        }
                        else if (lenGroupByClause == -1 && lenWhereClause > -1)
                        {
                            DecodeWhereClause(mScript);
                        }
                        else
                        {
                            DecodeFromClause(mScript.ToUpper());
                        }
                    }

                }
                else
                {
                    // This path passes the FROM text without upper-casing it.
                    DecodeFromClause(mScript);
                }


            }
            catch
            {
                // Controls already filled keep their items; the rest stay as they were.
                return;
            }
            finally
            {
                // Runs even after a failure, so a script that cannot be parsed is not decoded
                // again.
                _Script = string.Empty;
            }
        }
        /// <summary>
        /// Turns "expr AS alias" into "alias(expr)". For example, "A.B AS C" becomes "C(A.B)". With
        /// several " AS " parts, only the last part is the alias: "a AS b AS c" becomes "c(a AS
        /// b)". " AS " is recognised in any case. Text without it is returned trimmed.
        /// </summary>
        private string DecodeValueAlias(string Value)
        {
            Value = Value.Trim();
            string[] strParts = Regex.Split(Value.Trim(), " AS ", RegexOptions.IgnoreCase);

            if (strParts.Count() <= 1)
            {
                return Value.Trim();
            }
            else
            {
                string alias = strParts[strParts.Length - 1];
                string mValue = string.Empty;

                for(int ii = 0 ; ii < strParts.Length - 1; ii ++)
                {
                    if(mValue != string.Empty) mValue += " AS ";
                    mValue += strParts[ii].Trim();
                }
                return string.Format("{0}({1})", alias.Trim(), mValue);
            }
        }

        /// <summary>
        /// Removes the first "SELECT " (found in any case), splits the rest on commas and inserts
        /// each column from index 0, ahead of any items already in lvSelectColumnsList. Items
        /// holding DISTINCT or TOP as words are split on spaces. DISTINCT ticks chkDistinct, the
        /// word after TOP sets nupTOPNValues, and each remaining word becomes a column. "SELECT
        /// DISTINCT TOP 5 a, b" ticks DISTINCT, sets 5 and adds "a" and "b".
        /// </summary>
        private void DecodeSelectClause(string Clause)
        {
            Clause = Clause.Remove(Clause.ToUpper().IndexOf("SELECT "), "SELECT ".Length);
            Clause = Clause.Trim();

            string[] strValues = Clause.Split(',');

            int itemIndex = 0;
            foreach (string val in strValues)
            {
                if (!clsGeneral.IsEmpty(val.Trim()))
                {
                    // The leading space lets a keyword at the very start of the item match; a
                    // trailing space is still required.
                    if ((" " + val.ToUpper()).Contains(" DISTINCT ") || (" " + val.ToUpper()).Contains(" TOP "))
                    {

                        string[] strParts = val.Split(' ');

                        bool isTharTOPFound = false;

                        foreach (string part in strParts)
                        {
                            if (!clsGeneral.IsEmpty(part.Trim()))
                            {
                                if (isTharTOPFound)
                                {
                                    // The next non-empty word after TOP is read as the row count,
                                    // then normal handling resumes.
                                    nupTOPNValues.Value = clsGeneral.ToInteger(part);
                                    isTharTOPFound = false;
                                }
                                else if (part.ToUpper().Equals("DISTINCT"))
                                {
                                    chkDistinct.Checked = true;
                                }
                                else if (part.ToUpper().Equals("TOP"))
                                {
                                    isTharTOPFound = true;
                                }
                                else
                                {
                                    lvSelectColumnsList.Items.Insert(itemIndex, DecodeValueAlias(part));
                                    itemIndex++;
                                }
                            }
                        }

                    }
                    else
                    {
                        lvSelectColumnsList.Items.Insert(itemIndex, DecodeValueAlias(val));
                        itemIndex++;
                    }
                }
            }
        }
        /// <summary>
        /// Removes the first "FROM " and adds the table list to tvFROMClauseSelected, one node per
        /// comma-separated entry. A text containing " JOIN " adds no nodes.
        /// </summary>
        private void DecodeFromClause(string Clause)
        {
            Clause = Clause.Remove(Clause.ToUpper().IndexOf("FROM "), "FROM ".Length);
            Clause = Clause.Trim();

            if (Clause.ToUpper().Contains(" JOIN "))
            {
                return;
            }
            else
            {
                // Comma pieces are regrouped so that a subquery with commas inside stays one node,
                // with bracket characters counted per piece. A piece without brackets stands alone
                // only when the counts balance; otherwise it joins the open subquery. For "(SELECT
                // a, b FROM t) q, u" the first two pieces become one node and " u" becomes node
                // "u".
                if (Clause.Contains("("))
                {
                    #region Condition for Sub Query Only

                    string[] strValues = Clause.Split(',');

                    int OpenBrackets = 0, CloseBrackets = 0;
                    List<string> subQeryPart = new List<string>();
                    foreach (string item in strValues)
                    {
                        if (item.Contains("(") || item.Contains(")"))
                        {
                            OpenBrackets += item.Count(c => c == '(');
                            CloseBrackets += item.Count(c => c == ')');
                            subQeryPart.Add(item);
                        }
                        else
                        {
                            if (CloseBrackets == OpenBrackets)
                            {
                                if (subQeryPart.Count > 0)
                                {
                                    // Subquery nodes get an empty key, and their text is the
                                    // pieces rejoined with ", " without DecodeValueAlias.
                                    tvFROMClauseSelected.Nodes.Add(string.Empty, string.Join(", ", subQeryPart.ToArray()), 0, 0);
                                    subQeryPart.Clear();
                                    tvFROMClauseSelected.Nodes.Add(item, DecodeValueAlias(item), 0, 0);
                                }
                                else
                                {
                                    tvFROMClauseSelected.Nodes.Add(item, DecodeValueAlias(item), 0, 0);
                                }
                            }
                            else
                            {
                                subQeryPart.Add(item);
                            }

                        }
                    }
                    // A subquery that runs to the end of the clause is added after the loop.
                    if (subQeryPart.Count > 0)
                    {
                        tvFROMClauseSelected.Nodes.Add(string.Empty, string.Join(", ", subQeryPart.ToArray()), 0, 0);
                    }
                    return;
                    #endregion
                }
                else
                {
                    #region Normal Condition
                    // "EMP AS E, DEPT" gives nodes "E(EMP)" and "DEPT", each keyed by its raw
                    // piece.
                    string[] strValues = Clause.Split(',');

                    foreach (string val in strValues)
                    {
                        tvFROMClauseSelected.Nodes.Add(val, DecodeValueAlias(val), 0, 0);
                    }
                    #endregion
                }
            }
        }
        /// <summary>
        /// Stores the condition without its keyword; BuildSQLQuery puts "WHERE" back when it
        /// rebuilds, so the clause round-trips.
        /// </summary>
        private void DecodeWhereClause(string Clause)
        {
            Clause = Clause.Remove(Clause.ToUpper().IndexOf("WHERE "), "WHERE ".Length);
            Clause = Clause.Trim();

            rtbWHERECondition.Text = Clause;
        }
        /// <summary>
        /// Appends each non-blank, trimmed expression to the end of lvGroupBySelected in script
        /// order.
        /// </summary>
        private void DecodeGroupByClause(string Clause)
        {
            Clause = Clause.Remove(Clause.ToUpper().IndexOf("GROUP BY "), "GROUP BY ".Length);
            Clause = Clause.Trim();

            string[] strValues = Clause.Split(',');

            foreach (string val in strValues)
            {
                if (!clsGeneral.IsEmpty(val.Trim()))
                    lvGroupBySelected.Items.Add(val.Trim());
            }
        }
        private void DecodeHavingClause(string Clause)
        {
            Clause = Clause.Remove(Clause.ToUpper().IndexOf("HAVING "), "HAVING ".Length);
            Clause = Clause.Trim();

            rtbHavingCondition.Text = Clause;
        }
        /// <summary>
        /// Each expression is inserted before the last existing item, so that item stays last and
        /// the script order is kept. With ["X"] and "ORDER BY a, b DESC" the list becomes [a, b
        /// DESC, X]. An empty list gives index -1 and Insert throws.
        /// </summary>
        private void DecodeOrderByClause(string Clause)
        {
            Clause = Clause.Remove(Clause.ToUpper().IndexOf("ORDER BY "), "ORDER BY ".Length);
            Clause = Clause.Trim();

            string[] strValues = Clause.Split(',');

            foreach (string val in strValues)
            {
                if (!clsGeneral.IsEmpty(val.Trim()))
                    lvORDERByList.Items.Insert(lvORDERByList.Items.Count - 1, val.Trim());
            }
        }


        private void tsbCopytoClipboard_Click(object sender, EventArgs e)
        {
            // Clipboard.SetText rejects empty text; rtbSQLQuery_TextChanged enables this button
            // only while the editor holds non-blank text.
            Clipboard.SetText(editorSQLQuery.EditorControl.Text);
        }

        private void tsbVerifySyntax_Click(object sender, EventArgs e)
        {
            // The wait cursor is reset in the finally block on every path.
            this.Cursor = Cursors.WaitCursor;

            try
            {
                // Only an exactly empty text is caught here; whitespace-only text goes on to
                // VerifySyntax.
                if (editorSQLQuery.EditorControl.Text == string.Empty)
                    throw new Exception("Query is empty.");

                if (clsExecution.VerifySyntax(_ConnectionType, _ConnectionString, editorSQLQuery.EditorControl.Text))
                {
                    MessageBox.Show("SQL Query verified successfully.", "Validate Query", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    // A false result and a thrown error both end up in the same error message box.
                    throw new Exception("SQL Query cannot be verified.");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Validate Query", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// All three toolbar buttons share one rule: enabled only when the editor text is
        /// non-blank. The rule reads the editor rather than the sender.
        /// </summary>
        private void rtbSQLQuery_TextChanged(object sender, EventArgs e)
        {
            tsbCopytoClipboard.Enabled = (editorSQLQuery.EditorControl.Text.Trim() != string.Empty);
            tsbVerifySyntax.Enabled = (editorSQLQuery.EditorControl.Text.Trim() != string.Empty);
            tsbViewData.Enabled = (editorSQLQuery.EditorControl.Text.Trim() != string.Empty);
        }


        private void tsbViewData_Click(object sender, EventArgs e)
        {
            try
            {
                // The query is verified again before the modal data form gets the connection and
                // the editor text. Errors are shown with the same "Validate Query" caption.
                if (clsExecution.VerifySyntax(_ConnectionType, _ConnectionString, editorSQLQuery.EditorControl.Text))
                {
                    frmViewData frmViewData = new frmViewData();

                    frmViewData._ConnectionString = _ConnectionString;
                    frmViewData._ConnectionType = _ConnectionType;
                    frmViewData._SQLQuery = editorSQLQuery.EditorControl.Text;

                    frmViewData.ShowDialog();
                }
                else
                {
                    throw new Exception("SQL Query cannot be verified.");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Validate Query", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The designer's components container is disposed only on an explicit Dispose, not
            // during finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
