namespace BelneLia.Exchange.EquipmentSelection.Tests
{
    using Xunit;

    /// <summary>
    /// Tests of the known parameter names and of the start context's parameters.
    /// </summary>
    public class ParameterTests
    {
        /// <summary>
        /// A known key and its name map to each other; an unknown name gives Undefined.
        /// </summary>
        [Fact]
        public void KnownNamesMapBothWays()
        {
            Assert.Equal("Flow Rate", ParameterUtils.ParameterKnownKeys.FlowRate.GetKnownNameString());
            Assert.Equal(ParameterUtils.ParameterKnownKeys.FlowRate, "Flow Rate".GetKnownNameFromString());
            // Names must match exactly. Without the space, the name is unknown.
            Assert.Equal(ParameterUtils.ParameterKnownKeys.Undefined, "Flowrate".GetKnownNameFromString());

            // The test shows that a null display name falls back to the key's name.
            BusinessParameter parameter = new BusinessParameter(ParameterUtils.ParameterKnownKeys.CriticalPressure, null);
            Assert.Equal("Critical Pressure", parameter.CodeName);
            Assert.Equal("Critical Pressure", parameter.DisplayName);
        }

        /// <summary>
        /// Each code name gives one parameter with its display name and value; a repeated one is left out.
        /// </summary>
        [Fact]
        public void AdditionalBusinessParametersReadsTheXml()
        {
            // The second Density is a duplicate and is dropped, and Material has no DisplayName.
            StartContext context = new StartContext(
                "<Design><AdditionalParameters>"
                + "<BusinessParameter CodeName=\"Density\" DisplayName=\"Density (kg/m3)\" Value=\"998\"/>"
                + "<BusinessParameter CodeName=\"Material\" Value=\"Steel\"/>"
                + "<BusinessParameter CodeName=\"Density\" DisplayName=\"Again\" Value=\"1\"/>"
                + "</AdditionalParameters></Design>");

            AdditionalParameters parameters = context.AdditionalBusinessParameters;

            Assert.Equal(2, parameters.Count);
            Assert.Equal("Density (kg/m3)", parameters["Density"].DisplayName);
            Assert.Equal("998", parameters["Density"].Value);
            // A missing DisplayName comes back as the code name.
            Assert.Equal("Material", parameters["Material"].DisplayName);
            Assert.Equal("Steel", parameters["Material"].Value);
            // Empty XML is not parsed and gives no parameters.
            Assert.Empty(new StartContext(string.Empty).AdditionalBusinessParameters);
        }
    }
}
