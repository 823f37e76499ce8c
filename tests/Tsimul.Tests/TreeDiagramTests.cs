/*
 * Edits the tree diagram in the Netron Lithium control as a user would, then reads it back as
 * nested text. Nodes collects the shapes by depth-first traversal with the Collector visitor.
 * Shape writes them out from the first shape visited. ClickNode sends a mouse-down inside a node's
 * bounds, and Rename sets Text on whatever the property grid has selected. BuildTree chains
 * clicks, menu items and renames in that order, and the tree lock tests reuse it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Netron.Lithium;
using Xunit;

namespace Tsimul.Tests
{
    public class TreeDiagramTests
    {
        class Collector : IVisitor
        {
            public readonly List<ShapeBase> Shapes = new List<ShapeBase>();
            public void Visit(ShapeBase shape) { Shapes.Add(shape); }
        }

        internal static List<ShapeBase> Nodes(Form1 form)
        {
            Collector c = new Collector();
            Gui.Run(() => Gui.Get<LithiumControl>(form, "lithiumControl").DepthFirstTraversal(c));
            return c.Shapes;
        }

        /// <summary>"A(B,C)" style text of the tree, from the root.</summary>
        internal static string Shape(Form1 form)
        {
            List<ShapeBase> all = Nodes(form);
            // The first shape the traversal visits is taken as the root. An empty diagram gives
            // "".
            return all.Count == 0 ? "" : Write(all[0], all);
        }

        static string Write(ShapeBase node, List<ShapeBase> all)
        {
            List<string> children = new List<string>();
            foreach (ShapeBase s in all)
                if (s.Parent == node) children.Add(Write(s, all));
            return node.Text + (children.Count > 0 ? "(" + string.Join(",", children) + ")" : "");
        }

        /// <summary>Clicks the node with this text as a user does, with the given mouse button.</summary>
        internal static void ClickNode(Form1 form, string text, MouseButtons button = MouseButtons.Left)
        {
            // FindLast takes the last shape in traversal order with this text. In BuildTree, each
            // "New node" is renamed before the next one is added.
            ShapeBase node = Nodes(form).FindLast(s => s.Text == text);
            LithiumControl control = Gui.Get<LithiumControl>(form, "lithiumControl");
            // bounds is a non-public field of ShapeBase and is read by reflection.
            System.Drawing.Rectangle r = (System.Drawing.Rectangle)typeof(ShapeBase).GetField("bounds", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(node);
            // OnMouseDown is protected, so it is invoked by reflection to run the control's own
            // mouse handling.
            MethodInfo down = typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance);
            // The point is 5 pixels inside the node's corner. Adding AutoScrollPosition, which is
            // zero or negative, turns diagram coordinates into client coordinates when the view is
            // scrolled.
            Gui.Run(() => down.Invoke(control, new object[] { new MouseEventArgs(button, 1, r.X + 5 + control.AutoScrollPosition.X, r.Y + 5 + control.AutoScrollPosition.Y, 0) }));
        }

        /// <summary>Renames the node shown in the property grid, through the grid's descriptor of Text.</summary>
        internal static void Rename(Form1 form, string text)
        {
            Gui.Run(() =>
            {
                object node = Gui.Get<PropertyGrid>(form, "propertyGrid").SelectedObject;
                // Text is set through the component model's descriptor for the selected object,
                // not through a typed property.
                TypeDescriptor.GetProperties(node)["Text"].SetValue(node, text);
            });
        }

        /// <summary>Builds A(B(D),C(E)) with Edit Tree Diagram's menu items and the property grid.</summary>
        internal static void BuildTree(Form1 form)
        {
            // A new diagram holds a single node named "Root", which the first rename turns into A.
            Gui.Click(form, "menuTreeNewDiagram");
            ClickNode(form, "Root");
            Rename(form, "A");
            // The pairs are ordered so each parent exists before a child is added under it.
            foreach (string[] step in new[] { new[] { "A", "B" }, new[] { "B", "D" }, new[] { "A", "C" }, new[] { "C", "E" } })
            {
                ClickNode(form, step[0]);
                Gui.Click(form, "menuTreeAddChild");
                ClickNode(form, "New node");
                Rename(form, step[1]);
            }
        }

        [Fact]
        public void NewAddChildRenameAndDeleteEditTheTree()
        {
            Form1 form = Gui.Start();
            Gui.Click(form, "toolButtonTestTP");
            BuildTree(form);
            Assert.Equal("A(B(D),C(E))", Shape(form));
            // A right-click selects C in the property grid, and the context menu's delete removes
            // C together with its child E.
            ClickNode(form, "C", MouseButtons.Right);
            Assert.Equal("C", Gui.Get<PropertyGrid>(form, "propertyGrid").SelectedObject.ToString());
            Gui.Click(form, "cmnuDelete");
            Assert.Equal("A(B(D))", Shape(form));
            ClickNode(form, "A");
            // Deleting the root leaves the tree as it was.
            Gui.Click(form, "menuTreeDeleteNode");
            Assert.Equal("A(B(D))", Shape(form));
            Assert.Empty(Gui.Errors);
        }

        [Fact]
        public void ExportThenImportGivesTheSameTree()
        {
            // A GUID in the name keeps concurrent runs from sharing the file.
            string file = Path.Combine(Path.GetTempPath(), "tsimul-tree-" + System.Guid.NewGuid() + ".gxl");
            Form1 form = Gui.Start();
            Gui.Click(form, "toolButtonTestTP");
            BuildTree(form);
            Gui.AnswerFile(file);
            Gui.Click(form, "menuTreeExport");
            Assert.True(File.Exists(file));
            Gui.Click(form, "menuTreeNewDiagram");
            // A new diagram must drop the built tree before the import restores it.
            Assert.Equal("Root", Shape(form));
            Gui.AnswerFile(file);
            Gui.Click(form, "menuTreeImport");
            Assert.Equal("A(B(D),C(E))", Shape(form));
            File.Delete(file);
        }

        [Fact]
        public void RandomDiagramAddsTwentyNodes()
        {
            Form1 form = Gui.Start();
            Gui.Click(form, "toolButtonTestTP");
            Gui.Click(form, "menuTreeNewDiagram");
            Gui.Click(form, "menuTreeRandom");
            List<ShapeBase> nodes = Nodes(form);
            // 21 shapes: Root plus the twenty random nodes.
            Assert.Equal(21, nodes.Count);
            Assert.Contains(nodes, s => s.Text == "Node 19");
        }
    }
}
