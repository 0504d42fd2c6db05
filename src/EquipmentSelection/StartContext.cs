/*
 * StartContext holds the input a selection tool receives through IEquipmentSelection.SetContext: a
 * raw XML string of additional parameters plus a user name and an application cookie. It is marked
 * serializable so it can be passed by value. The stored XML is kept unparsed, and
 * AdditionalBusinessParameters parses it again on every read into a fresh AdditionalParameters
 * dictionary keyed by each parameter's CodeName.
 */
namespace BelneLia.Exchange.EquipmentSelection
{
    using System;

    /// <summary>
    /// Start Context
    /// </summary>
    [Serializable]
    public class StartContext
    {
        /// <summary>
        /// The Additional Parameters.
        /// </summary>
        private string _AdditionalParametersXML = string.Empty;

        /// <summary>
        /// The user name.
        /// </summary>
        private string _UserName = string.Empty;

        /// <summary>
        /// The cookie of application.
        /// </summary>
        private string _Cookie = string.Empty;

        /// <summary>
        /// Gets the AdditionalParameters.
        /// </summary>
        public AdditionalParameters AdditionalBusinessParameters
        {
            get
            {
                // Each read returns a new dictionary, so changes made to it are not kept in this
                // context. Null or empty XML yields an empty dictionary.
                AdditionalParameters paramDictionary = new AdditionalParameters();
                if (!string.IsNullOrEmpty(_AdditionalParametersXML))
                {
                    System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
                    // With no resolver, loading does not fetch external resources such as DTDs or
                    // entities. Malformed XML makes LoadXml throw out of this getter.
                    xmlDocument.XmlResolver = null;
                    xmlDocument.LoadXml(_AdditionalParametersXML);
                    // GetElementsByTagName searches at any depth, so the AdditionalParameters
                    // element need not be the root. Only the first match in document order is
                    // read.
                    System.Xml.XmlNodeList nodes = xmlDocument.GetElementsByTagName("AdditionalParameters");
                    if (nodes != null
                        && nodes.Count > 0)
                    {
                        System.Xml.XmlElement additionalParametersNode = nodes[0] as System.Xml.XmlElement;
                        // BusinessParameter elements at any depth below that element are
                        // collected, including nested ones.
                        System.Xml.XmlNodeList businessParameterNodes = additionalParametersNode.GetElementsByTagName("BusinessParameter");
                        foreach (System.Xml.XmlNode businessParameterNode in businessParameterNodes)
                        {
                            // A missing attribute leaves its value empty. An empty displayName
                            // makes BusinessParameter.DisplayName fall back to the CodeName.
                            string codeName = string.Empty;
                            string displayName = string.Empty;
                            string val = string.Empty;
                            System.Xml.XmlElement businessParameterEle = businessParameterNode as System.Xml.XmlElement;
                            if (businessParameterEle.HasAttribute("CodeName"))
                            {
                                codeName = businessParameterEle.Attributes["CodeName"].Value;
                            }

                            if (businessParameterEle.HasAttribute("DisplayName"))
                            {
                                displayName = businessParameterEle.Attributes["DisplayName"].Value;
                            }

                            if (businessParameterEle.HasAttribute("Value"))
                            {
                                val = businessParameterEle.Attributes["Value"].Value;
                            }

                            BusinessParameter businessParam = new BusinessParameter(codeName, displayName);
                            businessParam.Value = val;
                            // The first element with a given CodeName wins. For example, with two
                            // elements whose CodeName is "Density", only the first one's Value is
                            // kept. Elements with no CodeName all map to the empty key, so only
                            // one of them survives.
                            if (!paramDictionary.ContainsKey(codeName))
                            {
                                paramDictionary.Add(codeName, businessParam);
                            }
                        }
                    }
                }

                return paramDictionary;
            }
        }

        /// <summary>
        /// Gets or sets username.
        /// </summary>
        public string Username
        {
            get
            {
                return _UserName;
            }

            set
            {
                _UserName = value;
            }
        }

        /// <summary>
        /// Gets the cookie of application.
        /// </summary>
        public string Cookie
        {
            get
            {
                return _Cookie;
            }

            set
            {
                _Cookie = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the StartContext class.
        /// </summary>
        /// <param name="parameterXML">Parameters Input in XML</param>
        public StartContext(string parameterXML)
        {
            // This constructor leaves Username and Cookie as empty strings.
            _AdditionalParametersXML = parameterXML;
        }

        /// <summary>
        /// Initializes a new instance of the StartContext class.
        /// </summary>
        /// <param name="parameterXML">Parameters Input in XML.</param>
        /// <param name="userName">User Name.</param>
        /// <param name="cookie">Cookie of application.</param>
        public StartContext(string parameterXML, string userName, string cookie)
        {
            _AdditionalParametersXML = parameterXML;
            _UserName = userName;
            _Cookie = cookie;
        }
    }
}
