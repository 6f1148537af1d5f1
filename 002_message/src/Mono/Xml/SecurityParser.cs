/*
 * LoadXml streams the text through an XmlReader and keeps a stack of the elements still open. Each
 * start tag becomes a child of the element on top of the stack, or the root when the stack is
 * empty. A non-empty element stays on the stack until its end tag pops it, and text nodes are
 * appended to the element on top. ToXml hands back the root built by the last LoadXml, and null
 * before any load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Xml;

namespace Mono.Xml
{
    /// <summary>
    /// Reads XML text into a SecurityElement tree: one element per XML element, with its attributes
    /// and its text (whitespace between elements, comments and processing instructions are
    /// dropped). Malformed XML raises SmallXmlParserException with the line and column.
    /// </summary>
    public class SecurityParser
    {
        private SecurityElement root;

        public void LoadXml(string xml)
        {
            // The tree from an earlier call is dropped before reading starts, so it never carries
            // over into a new load.
            root = null;
            Stack<SecurityElement> stack = new Stack<SecurityElement>();
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreWhitespace = true;
            settings.IgnoreComments = true;
            settings.IgnoreProcessingInstructions = true;
            // With Ignore, a DOCTYPE is skipped instead of making XmlReader throw, which is its
            // default behaviour.
            settings.DtdProcessing = DtdProcessing.Ignore;
            try
            {
                using (XmlReader reader = XmlReader.Create(new StringReader(xml), settings))
                {
                    while (reader.Read())
                    {
                        switch (reader.NodeType)
                        {
                            case XmlNodeType.Element:
                                {
                                    SecurityElement element = new SecurityElement(reader.Name);
                                    if (reader.MoveToFirstAttribute())
                                    {
                                        do
                                        {
                                            // The element keeps values escaped; Attribute() unescapes them.
                                            element.AddAttribute(reader.Name, SecurityElement.Escape(reader.Value));
                                        } while (reader.MoveToNextAttribute());
                                        // The reader goes back to the element node, so the
                                        // IsEmptyElement check below reads the element and not its
                                        // last attribute.
                                        reader.MoveToElement();
                                    }
                                    if (stack.Count > 0)
                                    {
                                        stack.Peek().AddChild(element);
                                    }
                                    else
                                    {
                                        root = element;
                                    }
                                    // A self-closing element such as <a/> produces no EndElement
                                    // node, so pushing it would leave the stack with one element
                                    // too many.
                                    if (!reader.IsEmptyElement)
                                    {
                                        stack.Push(element);
                                    }
                                    break;
                                }
                            case XmlNodeType.EndElement:
                                stack.Pop();
                                break;
                            case XmlNodeType.Text:
                            case XmlNodeType.CDATA:
                            case XmlNodeType.SignificantWhitespace:
                                {
                                    SecurityElement current = stack.Peek();
                                    // Text that arrives in several nodes, for example plain text
                                    // followed by a CDATA section, is joined onto the same
                                    // element's Text.
                                    current.Text = SecurityElement.Escape(current.Text + reader.Value);
                                    break;
                                }
                        }
                    }
                }
            }
            catch (XmlException err)
            {
                // The XmlException is rethrown as the parser's own exception type, keeping its
                // line and column.
                throw new SmallXmlParserException(err.Message, err.LineNumber, err.LinePosition);
            }
        }

        public SecurityElement ToXml()
        {
            return root;
        }
    }
}
