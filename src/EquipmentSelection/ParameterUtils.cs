namespace BelneLia.Exchange.EquipmentSelection
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The parameter utils.
    /// </summary>
    public static class ParameterUtils
    {
        /// <summary>
        /// The parameter known keys.
        /// </summary>
        private static Dictionary<ParameterKnownKeys, string> _ParameterKnownKeysToStrDictionary;

        /// <summary>
        /// The strings to parameter known keys.
        /// </summary>
        private static Dictionary<string, ParameterKnownKeys> _StrToParameterKnownKeysDictionary;

        /// <summary>
        /// Initializes static members of the ParameterUtils class.
        /// </summary>
        static ParameterUtils()
        {
            // Both tables are filled once here and never changed afterwards; the reverse table is
            // derived from the forward one, so a new enum member needs only one Add below.
            _ParameterKnownKeysToStrDictionary = new Dictionary<ParameterKnownKeys, string>();
            _StrToParameterKnownKeysDictionary = new Dictionary<string, ParameterKnownKeys>();

            // Every enum member, Undefined included, must have an entry, otherwise
            // GetKnownNameString returns an empty string for it. The order of the Adds does not
            // matter.
            _ParameterKnownKeysToStrDictionary.Add(ParameterKnownKeys.FlowRate, "Flow Rate");
            _ParameterKnownKeysToStrDictionary.Add(ParameterKnownKeys.InletPressure, "Inlet Pressure");
            _ParameterKnownKeysToStrDictionary.Add(ParameterKnownKeys.InletTemperature, "Inlet Temperature");
            _ParameterKnownKeysToStrDictionary.Add(ParameterKnownKeys.InletVaporFraction, "Inlet Vapor Fraction");
            _ParameterKnownKeysToStrDictionary.Add(ParameterKnownKeys.OutletPressure, "Outlet Pressure");
            _ParameterKnownKeysToStrDictionary.Add(ParameterKnownKeys.Undefined, "Undefined");
            _ParameterKnownKeysToStrDictionary.Add(ParameterKnownKeys.StaticHead, "Static Head");
            _ParameterKnownKeysToStrDictionary.Add(ParameterKnownKeys.Density, "Density");
            _ParameterKnownKeysToStrDictionary.Add(ParameterKnownKeys.Viscosity, "Viscosity");
            _ParameterKnownKeysToStrDictionary.Add(ParameterKnownKeys.VaporPressure, "Vapor Pressure");
            _ParameterKnownKeysToStrDictionary.Add(ParameterKnownKeys.Material, "Material");
            _ParameterKnownKeysToStrDictionary.Add(ParameterKnownKeys.InterstageTemperature, "Interstage Temperature");
            _ParameterKnownKeysToStrDictionary.Add(ParameterKnownKeys.SpecificGravity, "Specific Gravity");
            _ParameterKnownKeysToStrDictionary.Add(ParameterKnownKeys.GasType, "Gas Type");
            _ParameterKnownKeysToStrDictionary.Add(ParameterKnownKeys.FlowType, "Flow Type");
            _ParameterKnownKeysToStrDictionary.Add(ParameterKnownKeys.NumberofStages, "Number of Stages");
            _ParameterKnownKeysToStrDictionary.Add(ParameterKnownKeys.InterstageCooling, "Interstage Cooling");
            _ParameterKnownKeysToStrDictionary.Add(ParameterKnownKeys.FluidType, "Fluid Type");
            _ParameterKnownKeysToStrDictionary.Add(ParameterKnownKeys.PressureDifferential, "Pressure Differential");
            _ParameterKnownKeysToStrDictionary.Add(ParameterKnownKeys.CriticalPressure, "Critical Pressure");

            // Dictionary.Add throws on a duplicate key, so each display string must be unique; a
            // repeated string makes the static constructor fail and leaves ParameterUtils unusable
            // for the rest of the process.
            foreach (ParameterKnownKeys key in _ParameterKnownKeysToStrDictionary.Keys)
            {
                _StrToParameterKnownKeysDictionary.Add(_ParameterKnownKeysToStrDictionary[key], key);
            }
        }

        /// <summary>
        /// The parameter known keys.
        /// </summary>
        public enum ParameterKnownKeys
        {
            /// <summary>
            /// Inlet Vapor Fraction
            /// </summary>
            InletVaporFraction = 0,

            /// <summary>
            /// Flowrate
            /// </summary>
            FlowRate,

            /// <summary>
            /// Inlet Pressure
            /// </summary>
            InletPressure,

            /// <summary>
            /// Outlet Pressure
            /// </summary>
            OutletPressure,

            /// <summary>
            /// Inlet Temperature
            /// </summary>
            InletTemperature,

            /// <summary>
            /// Static Head
            /// </summary>
            StaticHead,

            /// <summary>
            /// Density
            /// </summary>
            Density,

            /// <summary>
            /// Viscosity
            /// </summary>
            Viscosity,

            /// <summary>
            /// VaporPressure
            /// </summary>
            VaporPressure,

            /// <summary>
            /// Material
            /// </summary>
            Material,

            /// <summary>
            /// InterstageTemperature
            /// </summary>
            InterstageTemperature,

            /// <summary>
            /// SpecificGravity
            /// </summary>
            SpecificGravity,

            /// <summary>
            /// Gas type
            /// </summary>
            GasType,

            /// <summary>
            /// Flow type
            /// </summary>
            FlowType,

            /// <summary>
            /// Number of stages.
            /// </summary>
            NumberofStages,

            /// <summary>
            /// Inter stage cooling
            /// </summary>
            InterstageCooling,

            /// <summary>
            /// Fluid type
            /// </summary>
            FluidType,

            /// <summary>
            /// Pressure Differential
            /// </summary>
            PressureDifferential,

            /// <summary>
            /// Critical Pressure
            /// </summary>
            CriticalPressure,

            /// <summary>
            /// Undefined
            /// </summary>
            Undefined
        }

        /// <summary>
        /// The get known name string.
        /// </summary>
        /// <param name="key">
        /// The key.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public static string GetKnownNameString(this ParameterKnownKeys key)
        {
            // Extension method on the enum. Values outside the table, such as an integer cast to
            // ParameterKnownKeys, give an empty string rather than throwing.
            if (_ParameterKnownKeysToStrDictionary.ContainsKey(key))
            {
                return _ParameterKnownKeysToStrDictionary[key];
            }

            return string.Empty;
        }

        /// <summary>
        /// The get known name from string.
        /// </summary>
        /// <param name="keyStr">
        /// The key str.
        /// </param>
        /// <returns>
        /// The <see cref="ParameterKnownKeys"/>.
        /// </returns>
        public static ParameterKnownKeys GetKnownNameFromString(this string keyStr)
        {
            // Matching is exact and case-sensitive against the display strings, not the enum
            // names: "Flow Rate" gives FlowRate, while "FlowRate" or "flow rate" gives Undefined.
            // A null string throws ArgumentNullException from ContainsKey.
            if (_StrToParameterKnownKeysDictionary.ContainsKey(keyStr))
            {
                return _StrToParameterKnownKeysDictionary[keyStr];
            }

            // An unknown string and the string "Undefined" both map to Undefined, so callers
            // cannot tell them apart. For every mapped key k,
            // GetKnownNameFromString(GetKnownNameString(k)) returns k.
            return ParameterKnownKeys.Undefined;
        }
    }
}
