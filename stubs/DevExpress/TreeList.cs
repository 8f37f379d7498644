// Stand-in for DevExpress XtraTreeList (not available here): a TreeList over a TreeView, bound to a
// list of records by their "ID" and "ParentID" fields, the "Name" field as node text (editable in
// place), focus tracking with FocusedNodeChanged, and deleting nodes with their records.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class FocusedNodeChangedEventArgs : EventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node)
        {
            OldNode = oldNode;
            Node = node;
        }

        public TreeListNode OldNode { get; }

        public TreeListNode Node { get; }
    }

    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    /// <summary>
    /// Roots are the records whose ParentID matches no record's ID; the children of a node are the
    /// records whose ParentID is its ID. The header above the tree shows the Name column's caption.
    /// </summary>
    public class TreeList : UserControl, ISupportInitialize
    {
        /// <summary>
        /// These field names are fixed in this stub. DevExpress exposes them as KeyFieldName and
        /// ParentFieldName properties, which default to "ID" and "ParentID", and lets any columns
        /// be shown.
        /// </summary>
        private const string KeyFieldName = "ID";
        private const string ParentFieldName = "ParentID";
        private const string TextFieldName = "Name";
        private readonly TreeView tree = new TreeView();
        private readonly Label header = new Label();
        private object dataSource;
        private TreeListNode focused;
        private int suppress;

        public TreeList()
        {
            Nodes = new TreeListNodes();
            Columns = new TreeListColumnCollection(this);
            tree.Dock = DockStyle.Fill;
            tree.BorderStyle = System.Windows.Forms.BorderStyle.None;
            tree.HideSelection = false;
            tree.LabelEdit = true;
            tree.DrawMode = TreeViewDrawMode.OwnerDrawText;
            tree.DrawNode += (s, e) =>
            {
                // The focused node keeps the highlight colours while the tree has no focus.
                if ((e.State & TreeNodeStates.Selected) == 0)
                {
                    e.DrawDefault = true;
                    return;
                }
                e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
                TextRenderer.DrawText(e.Graphics, e.Node.Text, tree.Font, e.Bounds, SystemColors.HighlightText, TextFormatFlags.VerticalCenter);
            };
            tree.AfterSelect += (s, e) =>
            {
                if (suppress == 0) SetFocus(e.Node == null ? null : (TreeListNode)e.Node.Tag);
            };
            tree.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.F2 && tree.SelectedNode != null) tree.SelectedNode.BeginEdit();
            };
            tree.AfterLabelEdit += (s, e) =>
            {
                if (e.Label != null) BoundData.SetValue(((TreeListNode)e.Node.Tag).Record, TextFieldName, e.Label);
            };
            header.Dock = DockStyle.Top;
            header.Height = 20;
            header.TextAlign = ContentAlignment.MiddleLeft;
            header.BackColor = SystemColors.Control;
            header.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            header.Visible = false;
            Controls.Add(tree);
            Controls.Add(header);
        }

        public event FocusedNodeChangedEventHandler FocusedNodeChanged;

        /// <summary>
        /// The bound list. Every assignment, the same list again included, rebuilds the nodes; the
        /// record focused before keeps the focus (without an event) if it is still in the list.
        /// </summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                foreach (PropertyDescriptor p in BoundData.ItemProperties(value))
                {
                    if (Columns[p.Name] == null) Columns.Add(new TreeListColumn(this, p.Name));
                }
                Rebuild();
            }
        }

        public TreeListColumnCollection Columns { get; }

        public TreeListNodes Nodes { get; }

        public TreeListNode FocusedNode
        {
            get { return focused; }
            set { SetFocus(value); }
        }

        public object GetDataRecordByNode(TreeListNode node)
        {
            return node == null ? null : node.Record;
        }

        /// <summary>
        /// Removes the node with its child nodes, and their records from the list. A focused node
        /// hands the focus to its next sibling, else its previous sibling, else its parent.
        /// </summary>
        public void DeleteNode(TreeListNode node)
        {
            TreeListNodes siblings = node.ParentNode == null ? Nodes : node.ParentNode.Nodes;
            TreeListNode next = focused;
            for (TreeListNode n = focused; n != null; n = n.ParentNode)
            {
                if (n != node) continue;
                int i = siblings.IndexOf(node);
                next = i + 1 < siblings.Count ? siblings[i + 1] : i > 0 ? siblings[i - 1] : node.ParentNode;
            }
            RemoveRecords(node, (IList)dataSource);
            siblings.Remove(node);
            suppress++;
            node.TreeNode.Remove();
            suppress--;
            SetFocus(next);
        }

        public void ExpandAll()
        {
            tree.ExpandAll();
        }

        /// <summary>
        /// Ends editing a node's text, writing it into the record.
        /// </summary>
        public void PostEditor()
        {
            // This stub ends the edit, so the label editor closes after its text is written into
            // the record. DevExpress PostEditor saves the value and leaves the editor open.
            if (tree.SelectedNode != null && tree.SelectedNode.IsEditing) tree.SelectedNode.EndEdit(false);
        }

        public void BeginInit() { }

        public void EndInit() { }

        internal void ColumnsChanged()
        {
            // Only the Name column is shown, as a one-line header over a TreeView. Every other
            // column exists only as a name and is never drawn, unlike DevExpress, which lays out
            // each visible column side by side.
            TreeListColumn column = Columns[TextFieldName];
            header.Visible = column != null && column.Visible;
            header.Text = column == null ? null : column.Caption;
        }

        private void SetFocus(TreeListNode node)
        {
            if (node == focused) return;
            TreeListNode old = focused;
            focused = node;
            suppress++;
            tree.SelectedNode = node == null ? null : node.TreeNode;
            suppress--;
            if (FocusedNodeChanged != null) FocusedNodeChanged(this, new FocusedNodeChangedEventArgs(old, node));
        }

        private void Rebuild()
        {
            object focusedRecord = focused == null ? null : focused.Record;
            HashSet<object> expanded = new HashSet<object>();
            CollectExpanded(Nodes, expanded);
            suppress++;
            tree.BeginUpdate();
            tree.Nodes.Clear();
            Nodes.Clear();
            focused = null;
            IList list = dataSource as IList;
            if (list != null)
            {
                HashSet<object> ids = new HashSet<object>();
                foreach (object record in list)
                {
                    object id = BoundData.GetValue(record, KeyFieldName);
                    if (id != null) ids.Add(id);
                }
                HashSet<object> placed = new HashSet<object>();
                foreach (object record in list)
                {
                    object parent = BoundData.GetValue(record, ParentFieldName);
                    if (parent == null || !ids.Contains(parent)) AddNode(null, record, list, placed, expanded);
                }
            }
            tree.EndUpdate();
            foreach (TreeNode treeNode in AllTreeNodes(tree.Nodes))
            {
                if (((TreeListNode)treeNode.Tag).Record == focusedRecord)
                {
                    focused = (TreeListNode)treeNode.Tag;
                    tree.SelectedNode = treeNode;
                }
            }
            suppress--;
        }

        /// <summary>
        /// Adds the node of a record and, below it, the nodes of the records naming it as parent;
        /// each record is placed once.
        /// </summary>
        private void AddNode(TreeListNode parent, object record, IList list, HashSet<object> placed, HashSet<object> expanded)
        {
            if (!placed.Add(record)) return;
            TreeListNode node = new TreeListNode(parent, record, Convert.ToString(BoundData.GetValue(record, TextFieldName)));
            (parent == null ? Nodes : parent.Nodes).Add(node);
            (parent == null ? tree.Nodes : parent.TreeNode.Nodes).Add(node.TreeNode);
            object id = BoundData.GetValue(record, KeyFieldName);
            if (id == null) return;
            foreach (object child in list)
            {
                if (id.Equals(BoundData.GetValue(child, ParentFieldName))) AddNode(node, child, list, placed, expanded);
            }
            if (expanded.Contains(record)) node.TreeNode.Expand();
        }

        private static void CollectExpanded(TreeListNodes nodes, HashSet<object> expanded)
        {
            foreach (TreeListNode node in nodes)
            {
                if (node.TreeNode.IsExpanded) expanded.Add(node.Record);
                CollectExpanded(node.Nodes, expanded);
            }
        }

        private static IEnumerable<TreeNode> AllTreeNodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (TreeNode child in AllTreeNodes(node.Nodes)) yield return child;
            }
        }

        private static void RemoveRecords(TreeListNode node, IList list)
        {
            foreach (TreeListNode child in node.Nodes) RemoveRecords(child, list);
            list.Remove(node.Record);
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode
    {
        internal readonly TreeNode TreeNode;
        internal readonly object Record;

        internal TreeListNode(TreeListNode parent, object record, string text)
        {
            ParentNode = parent;
            Record = record;
            TreeNode = new TreeNode(text);
            TreeNode.Tag = this;
        }

        public TreeListNode ParentNode { get; }

        public TreeListNodes Nodes { get; } = new TreeListNodes();

        public bool HasChildren
        {
            get { return Nodes.Count > 0; }
        }

        public void ExpandAll()
        {
            TreeNode.ExpandAll();
        }
    }

    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        private readonly List<TreeListNode> list = new List<TreeListNode>();

        public int Count
        {
            get { return list.Count; }
        }

        public TreeListNode this[int index]
        {
            get { return list[index]; }
        }

        public TreeListNode FirstNode
        {
            get { return list.Count > 0 ? list[0] : null; }
        }

        internal void Add(TreeListNode node) { list.Add(node); }

        internal void Remove(TreeListNode node) { list.Remove(node); }

        internal void Clear() { list.Clear(); }

        internal int IndexOf(TreeListNode node) { return list.IndexOf(node); }

        public IEnumerator<TreeListNode> GetEnumerator() { return list.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn
    {
        private readonly TreeList owner;
        private string caption;
        private bool visible = true;

        internal TreeListColumn(TreeList owner, string fieldName)
        {
            this.owner = owner;
            FieldName = fieldName;
            caption = fieldName;
        }

        public string FieldName { get; }

        public string Caption
        {
            get { return caption; }
            set { caption = value; owner.ColumnsChanged(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; owner.ColumnsChanged(); }
        }
    }

    public class TreeListColumnCollection : IEnumerable<TreeListColumn>
    {
        private readonly List<TreeListColumn> list = new List<TreeListColumn>();
        private readonly TreeList owner;

        internal TreeListColumnCollection(TreeList owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// This indexer and Add are internal here, so code outside this assembly can neither look
        /// up a column by field name nor add one. DevExpress makes both public.
        /// </summary>
        internal TreeListColumn this[string fieldName]
        {
            get { return list.Find(c => c.FieldName == fieldName); }
        }

        internal void Add(TreeListColumn column)
        {
            list.Add(column);
            owner.ColumnsChanged();
        }

        public IEnumerator<TreeListColumn> GetEnumerator() { return list.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }
}
