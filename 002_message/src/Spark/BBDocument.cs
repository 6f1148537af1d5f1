using System.Collections.Generic;
using System;
using System.Text;

namespace Spark
{
    /// <summary>
    /// Root node; Document points to itself so every node can reach the same root.
    /// </summary>
    public class BBDocument : BBNode
    {
        public BBDocument()
            : base(BBNodeTypes.Document)
        {
            Errors = new List<BBFormattingError>();
            Document = this;
        }

        // get all errors at the parsing process
        public List<BBFormattingError> Errors { get; private set; }

        // Loads the specified text document.
        public void Load(string input)
        {
            // Null is rejected, but an empty string is accepted and parsed.
            if (input == null)
                throw new ArgumentNullException("input");

            // we save the complete input string.
            this.InnerText = input;

            // parsing the input
            ParseInner(input);
        }

        // Writes all child nodes back to text.
        public String Save()
        {
            var sb = new StringBuilder();

            foreach (var node in this.ChildNodes)
                sb.Append(node.ToString());

            return sb.ToString();
        }
    }

    public class BBFormattingError
    {
        public string Error
        {
            get;
            internal set;
        }

        // constructor
        public BBFormattingError()
        {
        }
    }

    public class BBNodeAttribute
    {
        // set or get the value from this attribute
        public string Value { get; set; }

        // ctor with parameter
        public BBNodeAttribute(string value)
        {
            Value = value;
        }
    }

    public class BBNodeAttributeList : List<BBNodeAttribute>
    {
        // ctor
        public BBNodeAttributeList()
            : base()
        {
        }
    }

    public class BBNodeList : List<BBNode>
    {
        // ctor
        public BBNodeList()
            : base()
        {
        }
    }

    public class BBTextNode : BBNode
    {
        /// <summary>
        /// Only ParentNode is set; the node is not added to the parent's ChildNodes here.
        /// </summary>
        public BBTextNode(string text, BBNode parent)
            : base(BBNodeTypes.Text)
        {
            InnerText = text;
            ParentNode = parent;
        }
    }
}
