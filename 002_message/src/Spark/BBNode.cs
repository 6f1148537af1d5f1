using System.Collections.Generic;
using System.Text;

namespace Spark
{
    /// <summary>
    /// A node of a BB code tree: text, a tag such as [b]...[/b] or [color=red]...[/color] (the
    /// part after '=' is its one attribute), or the document root. ToString writes the node back
    /// as BB code.
    /// </summary>
    public class BBNode
    {
        public BBNode(BBNodeTypes nodeType)
        {
            NodeType = nodeType;
            ChildNodes = new BBNodeList();
            Attributes = new BBNodeAttributeList();
        }

        public BBNodeTypes NodeType { get; private set; }

        /// <summary>
        /// The tag name; null for text and document nodes.
        /// </summary>
        public string Name { get; private set; }

        public string InnerText { get; set; }

        public BBNode ParentNode { get; set; }

        public BBDocument Document { get; set; }

        public BBNodeList ChildNodes { get; private set; }

        public BBNodeAttributeList Attributes { get; private set; }

        // False for a tag whose closing tag never came; it is then written back without one.
        private bool mClosed;

        /// <summary>
        /// Parses input into this node's children. A closing tag closes the nearest open tag of
        /// that name and any open inside it; a closing tag with no open match, and a tag left
        /// open at the end, are recorded in the document's Errors. Brackets that form no tag are
        /// kept as text.
        /// </summary>
        public void ParseInner(string input)
        {
            List<BBNode> open = new List<BBNode>();
            List<int> starts = new List<int>();
            BBNode current = this;
            StringBuilder text = new StringBuilder();
            int pos = 0;
            while (pos < input.Length)
            {
                char c = input[pos];
                int end = c == '[' ? input.IndexOf(']', pos + 1) : -1;
                string tag = end > pos ? input.Substring(pos + 1, end - pos - 1) : null;
                if (tag != null && tag.StartsWith("/") && IsName(tag.Substring(1)))
                {
                    string name = tag.Substring(1);
                    int index = open.FindLastIndex(n => n.Name == name);
                    if (index >= 0)
                    {
                        AddText(current, text);
                        for (int i = open.Count - 1; i >= index; --i)
                        {
                            if (i > index)
                            {
                                AddError("[" + open[i].Name + "] is not closed");
                            }
                            else
                            {
                                open[i].mClosed = true;
                            }
                            open[i].InnerText = input.Substring(starts[i], pos - starts[i]);
                        }
                        current = open[index].ParentNode;
                        open.RemoveRange(index, open.Count - index);
                        starts.RemoveRange(index, starts.Count - index);
                        pos = end + 1;
                        continue;
                    }
                    AddError("[/" + name + "] closes no open tag");
                }
                else if (tag != null && IsName(tag.Split('=')[0]))
                {
                    AddText(current, text);
                    int eq = tag.IndexOf('=');
                    BBNode node = new BBNode(BBNodeTypes.Tag);
                    node.Name = eq < 0 ? tag : tag.Substring(0, eq);
                    if (eq >= 0)
                    {
                        node.Attributes.Add(new BBNodeAttribute(tag.Substring(eq + 1)));
                    }
                    Append(current, node);
                    open.Add(node);
                    starts.Add(end + 1);
                    current = node;
                    pos = end + 1;
                    continue;
                }
                text.Append(c);
                ++pos;
            }
            AddText(current, text);
            for (int i = 0; i < open.Count; ++i)
            {
                AddError("[" + open[i].Name + "] is not closed");
                open[i].InnerText = input.Substring(starts[i]);
            }
        }

        public override string ToString()
        {
            if (NodeType == BBNodeTypes.Text)
            {
                return InnerText;
            }
            StringBuilder sb = new StringBuilder();
            if (NodeType == BBNodeTypes.Tag)
            {
                sb.Append('[').Append(Name);
                if (Attributes.Count > 0)
                {
                    sb.Append('=').Append(Attributes[0].Value);
                }
                sb.Append(']');
            }
            foreach (BBNode node in ChildNodes)
            {
                sb.Append(node.ToString());
            }
            if (NodeType == BBNodeTypes.Tag && mClosed)
            {
                sb.Append("[/").Append(Name).Append(']');
            }
            return sb.ToString();
        }

        private void Append(BBNode parent, BBNode node)
        {
            node.ParentNode = parent;
            node.Document = parent.Document;
            parent.ChildNodes.Add(node);
        }

        private void AddText(BBNode parent, StringBuilder text)
        {
            if (text.Length == 0)
            {
                return;
            }
            BBTextNode node = new BBTextNode(text.ToString(), parent);
            node.Document = parent.Document;
            parent.ChildNodes.Add(node);
            text.Length = 0;
        }

        private void AddError(string error)
        {
            if (Document != null)
            {
                Document.Errors.Add(new BBFormattingError() { Error = error });
            }
        }

        private static bool IsName(string name)
        {
            if (name.Length == 0)
            {
                return false;
            }
            foreach (char c in name)
            {
                if (!char.IsLetterOrDigit(c) && c != '*' && c != '_')
                {
                    return false;
                }
            }
            return true;
        }
    }
}
