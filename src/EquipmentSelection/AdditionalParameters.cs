namespace BelneLia.Exchange.EquipmentSelection
{
    using System.Collections.Generic;

    /// <summary>
    /// The additional parameters.
    /// </summary>
    public class AdditionalParameters : Dictionary<string, BusinessParameter>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AdditionalParameters"/> class.
        /// </summary>
        public AdditionalParameters()
            : base()
        {
        }
    }
}
