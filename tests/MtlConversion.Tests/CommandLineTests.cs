/*
 * Runs the built program as a separate process with an input path and an optional output path,
 * then checks what it prints and the .mtl library it writes, read back as XML. Each test gets its
 * own Exe, so its Solid Edge and SolidWorks folders sit in a fresh temporary folder. The helpers
 * below find a material by name, read one of its indexed properties, or read a numeric face-style
 * attribute.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using Xunit;

namespace MtlConversion.Tests
{
    public class CommandLineTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own random temporary
        /// folder and never sees another test's files.
        /// </summary>
        private readonly Exe exe = new Exe();

        private static XmlElement Material(XmlDocument library, string name)
        {
            // Searches every Materials element for the Material whose Name attribute matches; with
            // no match it gives null, and the caller's next member access throws.
            return (XmlElement)library.SelectSingleNode("//Materials/Material[@Name='" + name + "']");
        }

        private static double Property(XmlElement material, int index)
        {
            // Parsed with the invariant culture, so a value such as 1.3e-05 reads the same in any
            // locale; an absent index throws rather than giving zero.
            return double.Parse(material.SelectSingleNode("Property[@Index='" + index + "']/@Value").Value, CultureInfo.InvariantCulture);
        }

        private static double Style(XmlElement style, string name)
        {
            return double.Parse(style.GetAttribute(name), CultureInfo.InvariantCulture);
        }

        [Fact]
        public void InputAndOutputLibraryMakesTheLibraryThere()
        {
            string library = Path.Combine(exe.Folder, "out", "steels.mtl");
            Directory.CreateDirectory(Path.GetDirectoryName(library));

            string output = exe.Run(Exe.Data, library);

            Assert.Contains("Please wait ...", output);
            Assert.Contains("The material Library is successfully created in " + library, output);
            XmlDocument mtl = new XmlDocument();
            mtl.Load(library);
            Assert.Equal(3, mtl.SelectNodes("//Materials/Material").Count);
            XmlElement steel = Material(mtl, "Plain Steel");
            Assert.Equal("Steel", steel.SelectSingleNode("MaterialDirectory/@Name").Value);
            Assert.Equal("Plastics", Material(mtl, "ABS").SelectSingleNode("MaterialDirectory/@Name").Value);
            Assert.Equal("Steel:Plain Steel", steel.SelectSingleNode("Property[@Index='20']/@Value").Value);
            // Expected values for property indexes 23 through 31 in order, so values[index - 23]
            // pairs them: index 23 takes 7800 and index 31 takes 0.
            double[] values = { 7800, 1.3e-05, 30, 440, 210000000000, 0.28, 220594000, 399826000, 0 };
            for (int index = 23; index <= 31; index++)
            {
                Assert.Equal(values[index - 23], Property(steel, index), 12);
            }
            // An unknown physical property and the custom props follow from 32 on; a repeated prop keeps its first value.
            Assert.Equal(new[] { "32 Shear modulus 79000000000", "33 Supplier Acme" },
                steel.SelectNodes("CustomPropsData/CustomProperty").Cast<XmlElement>()
                    .Select(p => p.GetAttribute("Index") + " " + p.GetAttribute("Name") + " " + p.GetAttribute("Value")));

            // Face styles follow the materials' order and are named directory, colon, material
            // name, the same text as property 20.
            Assert.Equal(new[] { "Steel:Plain Steel", "Steel:Cast Steel", "Plastics:ABS" },
                mtl.SelectNodes("//FaceStyles/FaceStyle/@Name").Cast<XmlNode>().Select(n => n.Value));
            XmlElement style = (XmlElement)mtl.SelectSingleNode("//FaceStyle[@Name='Steel:Plain Steel']");
            // Swatch FF8000 with Ambient 0.5, Transparency 0.25, Diffuse 0.8, Specularity 0.6, Shininess 0.3, Emission 0.1.
            Assert.Equal(0.5, Style(style, "AmbientRed"), 6);
            // Each channel is the swatch's byte over 255 times the factor: red FF gives 1, so
            // AmbientRed is the factor 0.5 itself, green 80 gives 128/255, and blue 00 gives 0.
            Assert.Equal(0.5 * 128 / 255, Style(style, "AmbientGreen"), 6);
            Assert.Equal(0, Style(style, "AmbientBlue"), 6);
            // Opacity is one minus the transparency: 1 - 0.25 = 0.75.
            Assert.Equal(0.75, Style(style, "Opacity"), 6);
            Assert.Equal(0.8 * 128 / 255, Style(style, "DiffuseGreen"), 6);
            Assert.Equal(0.6 * 128 / 255, Style(style, "SpecularGreen"), 6);
            Assert.Equal(0.3, Style(style, "Shininess"), 6);
            Assert.Equal(0.1, Style(style, "EmissionRed"), 6);
            Assert.Equal(exe.SolidEdgeHome + @"\\Images\textures\SW_textures\steel.jpg", style.GetAttribute("TextureFileName"));
            // A material with no texture gets no TextureFileName attribute at all, not an empty
            // one.
            Assert.False(((XmlElement)mtl.SelectSingleNode("//FaceStyle[@Name='Steel:Cast Steel']")).HasAttribute("TextureFileName"));
        }

        [Fact]
        public void LastSwatchWithoutOpticalStillMakesTheLibrary()
        {
            string input = Path.Combine(exe.Folder, "in.sldmat");
            string text = File.ReadAllText(Exe.Data);
            // LastIndexOf picks the final swatch's Optical element; cutting from its start through
            // the two characters of the first "/>" after it removes that self-closing element,
            // e.g. a start at 100 and "/>" at 150 removes 52 characters.
            int optical = text.LastIndexOf("<sldcolorswatch:Optical");
            File.WriteAllText(input, text.Remove(optical, text.IndexOf("/>", optical) + 2 - optical));

            // Start rather than Run, so AssertEnds can bound the wait to 30 seconds and check for
            // exit code 0.
            using (Process run = exe.Start(input, Path.Combine(exe.Folder, "out.mtl")))
            {
                Exe.AssertEnds(run);
                Assert.Contains("successfully created", run.StandardOutput.ReadToEnd());
            }
        }

        [Fact]
        public void InputAloneMakesTheLibraryInTheMaterialsFolder()
        {
            string output = exe.Run(Exe.Data);

            // With no output argument the library goes into the materials folder under the Solid
            // Edge home and is named after the input: materials.sldmat gives materials.mtl.
            string library = Path.Combine(exe.MaterialsFolder, "materials.mtl");
            Assert.Contains("The material Library is successfully created in", output);
            XmlDocument mtl = new XmlDocument();
            mtl.Load(library);
            Assert.Equal(3, mtl.SelectNodes("//Materials/Material").Count);
            Assert.Equal(3, mtl.SelectNodes("//FaceStyles/FaceStyle").Count);
        }

        [Fact]
        public void HelpSwitchPrintsTheHelp()
        {
            string output = exe.Run("/?");

            Assert.Contains("Usage: MtlConversion.exe <input> [<output>]", output);
            Assert.DoesNotContain("Please wait", output);
        }

        [Fact]
        public void NoInputOrAMissingInputGivesTheHelp()
        {
            // A lone argument that is not a .sldmat is reported as invalid before the usage, while
            // a .sldmat path that does not exist gets only the usage.
            string noInput = exe.Run(Path.Combine(exe.Folder, "out.mtl"));
            string missing = exe.Run(Path.Combine(exe.Folder, "missing.sldmat"));

            Assert.Contains("The file you have selected is invalid.", noInput);
            Assert.Contains("Usage:", noInput);
            Assert.DoesNotContain("invalid", missing);
            Assert.Contains("Usage:", missing);
            Assert.DoesNotContain("Please wait", noInput + missing);
            // Neither run may leave a library behind, even though the first named out.mtl.
            Assert.False(File.Exists(Path.Combine(exe.Folder, "out.mtl")));
        }

        [Fact]
        public void ExistingLibraryIsLeftAsItWas()
        {
            string library = Path.Combine(exe.Folder, "old.mtl");
            // Matches the text that a newly created empty library holds.
            const string empty = "<MaterialLibraryFile><Version Value=\"1\" /><MaterialData><Materials /></MaterialData><FaceStyles /></MaterialLibraryFile>";
            File.WriteAllText(library, empty);

            string output = exe.Run(Exe.Data, library);

            Assert.Contains("The file '" + library + "' already exists.", output);
            Assert.DoesNotContain("successfully created", output);
            Assert.DoesNotContain("Usage:", output);
            // Compared as exact text, so the file must be untouched.
            Assert.Equal(empty, File.ReadAllText(library));
        }
    }
}
