// Stand-in for the third-party Netron.Lithium tree diagram control, which no registry serves.
// It holds only the members the program calls: a tree of text nodes drawn left to right, node
// selection by mouse, adding and deleting nodes, depth-first traversal and GXL load/save.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace Netron.Lithium
{
    public delegate void ShowProps(object ent);
    public delegate void ShapeData(ShapeBase shape);

    public enum TreeDirection { Horizontal, Vertical }
    public enum ConnectionType { Default, Traditional }

    /// <summary>Visits the nodes of a diagram, see LithiumControl.DepthFirstTraversal.</summary>
    public interface IVisitor
    {
        void Visit(ShapeBase shape);
    }

    /// <summary>A node of the tree: its text, its parent and its children.</summary>
    public class ShapeBase
    {
        private string text;
        internal LithiumControl site;
        internal readonly List<ShapeBase> children = new List<ShapeBase>();
        internal Rectangle bounds;

        public ShapeBase(string text) { this.text = text; }

        public string Text
        {
            get { return text; }
            set { text = value; if (site != null) site.Relayout(); }
        }

        [Browsable(false)]
        public ShapeBase Parent { get; internal set; }

        public override string ToString() { return text; }
    }

    public class LithiumControl : ScrollableControl
    {
        private ShapeBase root;
        private ShapeBase selected;
        private readonly Random random = new Random();

        public event ShowProps OnShowProps;
        public event ShapeData OnNewNode;
        public event ShapeData OnDeleteNode;

        public int BranchHeight { get; set; } = 70;
        public int WordSpacing { get; set; } = 20;
        public ConnectionType ConnectionType { get; set; }
        public TreeDirection LayoutDirection { get; set; }
        public bool LayoutEnabled { get; set; } = true;

        public LithiumControl()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
        }

        /// <summary>Starts a fresh diagram with one root node.</summary>
        public void NewDiagram()
        {
            root = null;
            selected = null;
            Attach(null, new ShapeBase("Root"));
        }

        /// <summary>Adds a child under the selected node.</summary>
        public void AddChild()
        {
            if (selected != null)
                Attach(selected, new ShapeBase("New node"));
        }

        /// <summary>Adds a child with the given text under a randomly chosen node.</summary>
        public void AddRandomNode(string text)
        {
            List<ShapeBase> all = new List<ShapeBase>();
            Collect(root, all);
            if (all.Count > 0)
                Attach(all[random.Next(all.Count)], new ShapeBase(text));
        }

        /// <summary>Removes the selected node with its subtree; the root stays.</summary>
        public void Delete()
        {
            if (selected == null || selected == root)
                return;
            ShapeBase gone = selected;
            gone.Parent.children.Remove(gone);
            selected = gone.Parent;
            Relayout();
            if (OnDeleteNode != null) OnDeleteNode(gone);
        }

        public void DepthFirstTraversal(IVisitor visitor)
        {
            List<ShapeBase> all = new List<ShapeBase>();
            Collect(root, all);
            foreach (ShapeBase shape in all)
                visitor.Visit(shape);
        }

        /// <summary>Writes the tree as GXL: a node per shape with its text, an edge parent to child.</summary>
        public void SaveGraphAs(string fileName)
        {
            List<ShapeBase> all = new List<ShapeBase>();
            Collect(root, all);
            XmlDocument doc = new XmlDocument();
            XmlElement graph = (XmlElement)doc.AppendChild(doc.CreateElement("gxl")).AppendChild(doc.CreateElement("graph"));
            graph.SetAttribute("id", "diagram");
            graph.SetAttribute("edgemode", "directed");
            foreach (ShapeBase shape in all)
            {
                XmlElement node = (XmlElement)graph.AppendChild(doc.CreateElement("node"));
                node.SetAttribute("id", "n" + all.IndexOf(shape));
                XmlElement attr = (XmlElement)node.AppendChild(doc.CreateElement("attr"));
                attr.SetAttribute("name", "Text");
                attr.AppendChild(doc.CreateElement("string")).InnerText = shape.Text;
            }
            foreach (ShapeBase shape in all)
            {
                if (shape.Parent == null) continue;
                XmlElement edge = (XmlElement)graph.AppendChild(doc.CreateElement("edge"));
                edge.SetAttribute("from", "n" + all.IndexOf(shape.Parent));
                edge.SetAttribute("to", "n" + all.IndexOf(shape));
            }
            doc.Save(fileName);
        }

        /// <summary>Reads a tree written by SaveGraphAs; the node no edge points to is the root.</summary>
        public void OpenGraph(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);
            Dictionary<string, ShapeBase> nodes = new Dictionary<string, ShapeBase>();
            List<string> order = new List<string>();
            foreach (XmlElement node in doc.SelectNodes("/gxl/graph/node"))
            {
                XmlNode text = node.SelectSingleNode("attr[@name='Text']/string");
                nodes[node.GetAttribute("id")] = new ShapeBase(text == null ? "" : text.InnerText);
                order.Add(node.GetAttribute("id"));
            }
            foreach (XmlElement edge in doc.SelectNodes("/gxl/graph/edge"))
            {
                ShapeBase parent = nodes[edge.GetAttribute("from")], child = nodes[edge.GetAttribute("to")];
                child.Parent = parent;
                parent.children.Add(child);
            }
            root = null;
            foreach (string id in order)
                if (nodes[id].Parent == null) { root = nodes[id]; break; }
            foreach (ShapeBase shape in nodes.Values)
                shape.site = this;
            selected = root;
            Relayout();
        }

        private void Attach(ShapeBase parent, ShapeBase shape)
        {
            shape.site = this;
            shape.Parent = parent;
            if (parent == null) root = shape; else parent.children.Add(shape);
            selected = shape;
            Relayout();
            if (OnNewNode != null) OnNewNode(shape);
        }

        private static void Collect(ShapeBase shape, List<ShapeBase> all)
        {
            if (shape == null) return;
            all.Add(shape);
            foreach (ShapeBase child in shape.children)
                Collect(child, all);
        }

        /// <summary>Lays the tree out left to right, a column per level and a row per leaf.</summary>
        internal void Relayout()
        {
            int row = 0;
            Size extent = Size.Empty;
            if (root != null)
                Place(root, 0, ref row, ref extent);
            AutoScrollMinSize = extent;
            Invalidate();
        }

        private void Place(ShapeBase shape, int depth, ref int row, ref Size extent)
        {
            Size size = TextRenderer.MeasureText(shape.Text ?? "", Font);
            int x = 10 + depth * (100 + BranchHeight), y;
            if (shape.children.Count == 0)
                y = 10 + row++ * (30 + WordSpacing);
            else
            {
                foreach (ShapeBase child in shape.children)
                    Place(child, depth + 1, ref row, ref extent);
                y = (shape.children[0].bounds.Y + shape.children[shape.children.Count - 1].bounds.Y) / 2;
            }
            shape.bounds = new Rectangle(x, y, Math.Max(100, size.Width + 10), 30);
            extent = new Size(Math.Max(extent.Width, shape.bounds.Right + 10), Math.Max(extent.Height, shape.bounds.Bottom + 10));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            List<ShapeBase> all = new List<ShapeBase>();
            Collect(root, all);
            e.Graphics.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
            foreach (ShapeBase shape in all)
            {
                if (shape.Parent != null)
                    e.Graphics.DrawLine(Pens.DimGray, shape.Parent.bounds.Right, shape.Parent.bounds.Y + 15, shape.bounds.X, shape.bounds.Y + 15);
            }
            foreach (ShapeBase shape in all)
            {
                e.Graphics.FillRectangle(shape == selected ? Brushes.LightSkyBlue : Brushes.WhiteSmoke, shape.bounds);
                e.Graphics.DrawRectangle(Pens.Black, shape.bounds);
                TextRenderer.DrawText(e.Graphics, shape.Text ?? "", Font, shape.bounds, Color.Black, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }

        /// <summary>Either mouse button selects the node under it and shows its properties.</summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            List<ShapeBase> all = new List<ShapeBase>();
            Collect(root, all);
            Point p = new Point(e.X - AutoScrollPosition.X, e.Y - AutoScrollPosition.Y);
            foreach (ShapeBase shape in all)
            {
                if (!shape.bounds.Contains(p)) continue;
                selected = shape;
                Invalidate();
                if (OnShowProps != null) OnShowProps(shape);
                return;
            }
        }
    }
}
