namespace BelneLia.Exchange.EquipmentSelection
{
    /// <summary>
    /// The business parameter.
    /// </summary>
    public class BusinessParameter
    {
        /// <summary>
        /// The display name.
        /// </summary>
        private string _DisplayName;

        /// <summary>
        /// The code name.
        /// </summary>
        private string _CodeName;

        /// <summary>
        /// Initializes a new instance of the <see cref="BusinessParameter"/> class.
        /// </summary>
        /// <param name="codeName">
        /// Code Name, fixed and is not locale related.
        /// </param>
        /// <param name="displayName">
        /// Display Name. If not specified, CodeName is used for display purposes. May be translated.
        /// </param>
        public BusinessParameter(string codeName, string displayName)
        {
            // Both values are stored as given; a null or empty display name is not replaced here
            // but at read time by DisplayName.
            _CodeName = codeName;
            _DisplayName = displayName;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BusinessParameter"/> class.
        /// </summary>
        /// <param name="codeKnownName">
        /// Code Known Name.
        /// </param>
        /// <param name="displayName">
        /// The display name.
        /// </param>
        public BusinessParameter(ParameterUtils.ParameterKnownKeys codeKnownName, string displayName)
        {
            _DisplayName = displayName;
            // For a key with no entry in the ParameterUtils table, such as an integer cast to the
            // enum, CodeName becomes an empty string.
            _CodeName = ParameterUtils.GetKnownNameString(codeKnownName);
        }

        /// <summary>
        /// Gets the Code Name, fixed and is not locale related.
        /// </summary>
        public string CodeName
        {
            get
            {
                return _CodeName;
            }
        }

        /// <summary>
        /// Gets the Display Name. If not specified, CodeName is used for display purposes. May be translated.
        /// </summary>
        public string DisplayName
        {
            get
            {
                // Null and empty are treated alike, so an empty translation still shows the code
                // name: ("Flow Rate", "") displays "Flow Rate".
                if (string.IsNullOrEmpty(_DisplayName))
                {
                    return CodeName;
                }

                return _DisplayName;
            }
        }

        /// <summary>
        /// Gets or sets the optional value.
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public override string ToString()
        {
            // A null Value concatenates as nothing, giving "Value:<>".
            return "Code Name:<" + CodeName + ">; Display Name:<" + DisplayName + ">; Value:<" + Value + ">";
        }
    }
}
