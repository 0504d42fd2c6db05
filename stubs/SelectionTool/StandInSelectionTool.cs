// Stand-in for a vendor's equipment selection tool: it opens no window, and
// the cookie of its start context plays the user's answer (empty for Cancel).
namespace SelectionTool
{
    using System;
    using System.Xml;
    using BelneLia.Exchange.EquipmentSelection;

    /// <summary>
    /// A selection tool that answers from the context it was given.
    /// </summary>
    public class StandInSelectionTool : IEquipmentSelection
    {
        /// <summary>
        /// The start context.
        /// </summary>
        private StartContext _Context;

        /// <summary>
        /// Keeps the start context.
        /// </summary>
        /// <param name="startContext">Start Context.</param>
        public void SetContext(StartContext startContext)
        {
            _Context = startContext;
        }

        /// <summary>
        /// Opens no window and returns the context's cookie.
        /// </summary>
        /// <param name="parentWindow">Handle of the parent window, unused.</param>
        /// <returns>The context's cookie; empty plays Cancel.</returns>
        public string ShowDialog(IntPtr parentWindow)
        {
            return _Context.Cookie;
        }

        /// <summary>
        /// Returns the user name and the parameters of the context as XML.
        /// </summary>
        /// <returns>Result XML of the tool.</returns>
        public string GetResult()
        {
            XmlDocument document = new XmlDocument();
            XmlElement root = document.CreateElement("SelectionResult");
            root.SetAttribute("UserName", _Context.Username);
            document.AppendChild(root);
            foreach (BusinessParameter parameter in _Context.AdditionalBusinessParameters.Values)
            {
                XmlElement element = document.CreateElement("BusinessParameter");
                element.SetAttribute("CodeName", parameter.CodeName);
                element.SetAttribute("DisplayName", parameter.DisplayName);
                element.SetAttribute("Value", parameter.Value);
                root.AppendChild(element);
            }

            return document.OuterXml;
        }
    }
}
