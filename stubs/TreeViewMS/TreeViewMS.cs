// Stand-in for the outside TreeViewMS multi-select tree view (no package serves it): a TreeView
// whose SelectedNodes holds every node picked with a plain click, Ctrl+click (toggle) or
// Shift+click (range of visible nodes). Only the members the query builder calls are here.
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace TreeViewMS
{
    public class TreeViewMS : TreeView
    {
        #region SelectedNodeCollection

        /// <summary>
        /// The picked nodes; adding paints a node as selected, removing or clearing paints it back.
        /// </summary>
        public class SelectedNodeCollection : Collection<TreeNode>
        {
            protected override void InsertItem(int index, TreeNode item)
            {
                base.InsertItem(index, item);
                item.BackColor = SystemColors.Highlight;
                item.ForeColor = SystemColors.HighlightText;
            }

            protected override void RemoveItem(int index)
            {
                Paint(this[index]);
                base.RemoveItem(index);
            }

            protected override void ClearItems()
            {
                foreach (TreeNode node in this)
                {
                    Paint(node);
                }
                base.ClearItems();
            }

            private static void Paint(TreeNode node)
            {
                node.BackColor = Color.Empty;
                node.ForeColor = Color.Empty;
            }
        }

        #endregion

        private TreeNode _LastNode;

        public SelectedNodeCollection SelectedNodes { get; } = new SelectedNodeCollection();

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            base.OnBeforeSelect(e);

            // Ctrl+click on a picked node takes it out of the selection.
            if (!e.Cancel && (ModifierKeys & Keys.Control) != 0 && SelectedNodes.Contains(e.Node))
            {
                SelectedNodes.Remove(e.Node);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// SelectedNodes is brought up to date before AfterSelect handlers run.
        /// </summary>
        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            // Nodes removed from the tree since they were picked are dropped.
            for (int i = SelectedNodes.Count - 1; i >= 0; i--)
            {
                if (SelectedNodes[i].TreeView != this)
                {
                    SelectedNodes.RemoveAt(i);
                }
            }

            if ((ModifierKeys & Keys.Control) != 0)
            {
                if (!SelectedNodes.Contains(e.Node))
                {
                    SelectedNodes.Add(e.Node);
                }
                _LastNode = e.Node;
            }
            else if ((ModifierKeys & Keys.Shift) != 0 && _LastNode != null && _LastNode.TreeView == this)
            {
                SelectedNodes.Clear();
                TreeNode first = _LastNode.Bounds.Top <= e.Node.Bounds.Top ? _LastNode : e.Node;
                TreeNode last = first == _LastNode ? e.Node : _LastNode;
                for (TreeNode node = first; node != null; node = node.NextVisibleNode)
                {
                    SelectedNodes.Add(node);
                    if (node == last)
                    {
                        break;
                    }
                }
            }
            else
            {
                SelectedNodes.Clear();
                SelectedNodes.Add(e.Node);
                _LastNode = e.Node;
            }

            base.OnAfterSelect(e);
        }
    }
}
