using Netron.Lithium;

namespace FrontEnd
{
    /// <summary>
    /// Finds the node whose text is textToFind and keeps the text of its parent in parentName
    /// (null for the root or when no node has that text). Node texts are compared the way the
    /// tree-lock code writes variable names: trimmed, upper case, without spaces.
    /// </summary>
    public class InfoVisitor : IVisitor
    {
        public string textToFind;
        public string parentName;

        public void Visit(ShapeBase shape)
        {
            if (Normalise(shape.Text) == Normalise(textToFind))
                parentName = shape.Parent == null ? null : shape.Parent.Text;
        }

        private static string Normalise(string text)
        {
            return (text ?? "").Trim().ToUpper().Replace(" ", "");
        }
    }
}
