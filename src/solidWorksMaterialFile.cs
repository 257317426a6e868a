using System;
using System.Collections.Generic;
using System.Linq;

namespace MtlConversion
{
    /// <summary>
    /// This stores the solidworks material file format in a consistent format
    /// that the swmat2semat supports.
    /// </summary>
    public class solidWorksMaterialFile
    {
        /// <summary>
        /// Stays null until set, as do the other string fields.
        /// </summary>
        public String m_materialName; // The name of the material.

        public String m_xhatchFill; // String characterizing the xhatchfill in solidworks e.g. "ACI35_067"
        public String m_swatchColorFaceStyle; // String characterizing the rendering in solidworks e.g. "ACE60_AA01"

        public String m_exElasticModulus; // X elastic modulus in neutral length unit pressure  e.g. "28500000"
        public String m_nuxyPoissonsRatio; // XY Poisons ratio as ratio e.g. "0.234"
        public String m_gxyShearModulus; // XY shear modulus neutral length unit pressure e.g. "11534336"
        public String m_alpxThermalExp; // X, Y thermal expansion rate typically unit length per temperature unit  e.g. 0.00000666 "m/K"
        public String m_densMassDensity; // Mass density rate typically MASS/LENGTH unit^3 e.g "7850"
        public String m_kxThermalConductivity; // Thermal conductivity e.g. "46" "W/(m.k)"
        public String m_SpecificHeat; // Specific heat e.g. "460" "J/(kg.K)"
        public String m_sigxtTensileStrength; // Tensile strength in neutral length units pressure e.g. 379212292 // N/m^2
        public String m_sigyldYeildStrength; // Yield strength in nuetral units pressure e.g. 282685120

        /// <summary>
        /// Twelve slots for nine named string fields, so the order follows the field declarations
        /// but three slots have no matching field; keep index meaning in step with every reader and
        /// writer of this array.
        /// </summary>
        public double[] materialArrayNameValue = new double[12]; // Array of material property values in the order as declared as variables above e.g "m_exElasticModulus". This is read as the double values from the file.

        /// <summary>
        /// Keyed by property name, so a repeated name cannot be added twice with Add and overwrites
        /// the earlier value through the indexer.
        /// </summary>
        public IDictionary<string, string> mapCustomMaterialProperties = new Dictionary<string, string>(); // mapping of custom property names and value

        /// <summary>
        /// This is the constructor of a solidWorks material file, the material property values are initialized to zero.
        /// </summary>
        public solidWorksMaterialFile()
        {
            // Initialize the material file values to zero
            for (int i = 0; i < materialArrayNameValue.Length; i++) // Set the element of an area of memory to zero
            {
                // A new double[] already holds zeros, so this loop only restates the default;
                // values not read from the file stay 0.
                materialArrayNameValue[i] = 0;
            }

        }
    }
}
