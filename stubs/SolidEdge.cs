// Stand-in for the Solid Edge API (a CAD system, not rebuilt here), with the members that the
// migration calls. A material library is an XML file in the MaterialLibraryFile form that the
// migration's temporary XML has, with a FaceStyles element beside MaterialData. Solid Edge's
// folders come from the environment variable SOLIDEDGE_HOME (unset: a "Solid Edge" folder in the
// user's local application data).
using System;
using System.IO;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml;

namespace SolidEdge.Framework.Interop
{
    internal static class SolidEdgeHome
    {
        internal static string Folder
        {
            get
            {
                string home = Environment.GetEnvironmentVariable("SOLIDEDGE_HOME");
                return string.IsNullOrEmpty(home) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Solid Edge") : home;
            }
        }

        // The materials folder, made when missing.
        internal static string MaterialsFolder()
        {
            string folder = Path.Combine(Folder, "Preferences", "Materials");
            Directory.CreateDirectory(folder);
            return folder;
        }
    }

    public enum DocumentTypeConstants
    {
        igPartDocument,
        igSheetMetalDocument,
        igAssemblyDocument
    }

    [ProgId("SolidEdge.Application")]
    public class Application
    {
        private readonly MatTable materialTable = new MatTable();
        private readonly Documents documents = new Documents();

        public bool Visible { get; set; }

        public bool DisplayAlerts { get; set; }

        public string RegistryPath
        {
            get { return @"Software\Solid Edge"; }
        }

        public Documents Documents
        {
            get { return documents; }
        }

        // The stand-in opens every library as a part document.
        public DocumentTypeConstants ActiveDocumentType
        {
            get { return DocumentTypeConstants.igPartDocument; }
        }

        public MatTable GetMaterialTable()
        {
            return materialTable;
        }

        public void Quit()
        {
            documents.Close();
        }
    }

    public class MatTable
    {
        private string materialsFolder = SolidEdgeHome.MaterialsFolder();

        public void GetMaterialsFolderPath(out string folderPath)
        {
            folderPath = materialsFolder;
        }

        public void SetMaterialsFolderPath(string folderPath)
        {
            materialsFolder = folderPath;
        }

        // Writes an empty library named libraryName into the current materials folder.
        public void CreateNewMaterialLibrary(string libraryName)
        {
            XmlDocument library = new XmlDocument();
            library.LoadXml("<MaterialLibraryFile><Version Value=\"1\" /><MaterialData><Materials /></MaterialData><FaceStyles /></MaterialLibraryFile>");
            library.Save(Path.Combine(materialsFolder, libraryName + ".mtl"));
        }

        // Copies the Material elements of the XML file into the library.
        public void ImportMaterialDataFromFile(string xmlFilePath, string libraryFilePath)
        {
            XmlDocument source = new XmlDocument();
            source.Load(xmlFilePath);
            XmlDocument library = new XmlDocument();
            library.Load(libraryFilePath);
            XmlNode materials = library.SelectSingleNode("/MaterialLibraryFile/MaterialData/Materials");
            foreach (XmlNode material in source.SelectNodes("/MaterialLibraryFile/MaterialData/Materials/Material"))
            {
                materials.AppendChild(library.ImportNode(material, true));
            }
            library.Save(libraryFilePath);
        }

        // Face styles are added through the document itself here, so there is no active
        // document to keep.
        public void SetActiveDocument(object document)
        {
        }
    }

    public class Documents
    {
        // The library file is read whole when opened, so no file stays open.
        public object Open(string fileName)
        {
            return new SolidEdge.Part.Interop.PartDocument(fileName);
        }

        // A document holds no file open, and what was not saved is dropped with it.
        public void Close()
        {
        }
    }

    // A library opened as a document: its face styles start with those in the file, and Save
    // writes them back.
    public class LibraryDocument
    {
        private readonly string fileName;
        private readonly XmlDocument library = new XmlDocument();
        private readonly FaceStyles faceStyles;

        public LibraryDocument(string fileName)
        {
            this.fileName = fileName;
            library.Load(fileName);
            XmlElement styles = library.DocumentElement["FaceStyles"] ?? (XmlElement)library.DocumentElement.AppendChild(library.CreateElement("FaceStyles"));
            faceStyles = new FaceStyles(styles);
        }

        public FaceStyles FaceStyles
        {
            get { return faceStyles; }
        }

        public void Save()
        {
            library.Save(fileName);
        }
    }

    public class FaceStyles
    {
        private readonly XmlElement styles;

        internal FaceStyles(XmlElement styles)
        {
            this.styles = styles;
        }

        public int Count
        {
            get { return styles.SelectNodes("FaceStyle").Count; }
        }

        // One-based, as in Solid Edge.
        public FaceStyle Item(int index)
        {
            return new FaceStyle((XmlElement)styles.SelectNodes("FaceStyle")[index - 1]);
        }

        public FaceStyle Add(string name, string parentName)
        {
            XmlElement style = styles.OwnerDocument.CreateElement("FaceStyle");
            style.SetAttribute("Name", name);
            styles.AppendChild(style);
            return new FaceStyle(style);
        }
    }

    // Each value set is kept as an attribute of the face style's element.
    public class FaceStyle
    {
        private readonly XmlElement style;

        internal FaceStyle(XmlElement style)
        {
            this.style = style;
        }

        public double AmbientRed { set { Set(value); } }
        public double AmbientGreen { set { Set(value); } }
        public double AmbientBlue { set { Set(value); } }
        public double DiffuseRed { set { Set(value); } }
        public double DiffuseGreen { set { Set(value); } }
        public double DiffuseBlue { set { Set(value); } }
        public double SpecularRed { set { Set(value); } }
        public double SpecularGreen { set { Set(value); } }
        public double SpecularBlue { set { Set(value); } }
        public double EmissionRed { set { Set(value); } }
        public double EmissionGreen { set { Set(value); } }
        public double EmissionBlue { set { Set(value); } }
        public double Opacity { set { Set(value); } }
        public double Shininess { set { Set(value); } }
        public string TextureFileName { set { style.SetAttribute("TextureFileName", value); } }

        private void Set(double value, [CallerMemberName] string name = null)
        {
            style.SetAttribute(name, value.ToString("R", CultureInfo.InvariantCulture));
        }
    }
}

namespace SolidEdge.Part.Interop
{
    public class PartDocument : SolidEdge.Framework.Interop.LibraryDocument
    {
        public PartDocument(string fileName) : base(fileName) { }
    }

    public class SheetMetalDocument : SolidEdge.Framework.Interop.LibraryDocument
    {
        public SheetMetalDocument(string fileName) : base(fileName) { }
    }
}

namespace SolidEdge.Assembly.Interop
{
    public class AssemblyDocument : SolidEdge.Framework.Interop.LibraryDocument
    {
        public AssemblyDocument(string fileName) : base(fileName) { }
    }
}

namespace SolidEdge.InstallData.Interop
{
    [ProgId("SolidEdge.InstallData")]
    public class SEInstallData
    {
        // Solid Edge gives its install path as the home folder's "\Program".
        public string GetInstalledPath()
        {
            return SolidEdge.Framework.Interop.SolidEdgeHome.Folder + @"\Program";
        }
    }
}
