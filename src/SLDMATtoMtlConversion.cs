using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Globalization;
using System.Resources;
using System.Linq;
using SolidEdge.InstallData.Interop;
using SolidEdge.Framework.Interop;
using System.Reflection;
using Microsoft.Win32;
using interop.sldWorks;
using System.Threading;
using System.Security.AccessControl;
using System.Security.Principal;

namespace MtlConversion
{
    /// <summary>
    /// Converts a SolidWorks material database into a SolidEdge material library.
    /// </summary>
    class SLDMATtoMtlConversion : Form
    {
        #region Private Constants
        private const int SW_HIDE = 0;
        #endregion

        #region Private Variables

        // Pointers that point to the arguments received by the migration utility

        private static string inFilePath = "";
        private static int argumentCount = 0;
        private static int errorFlag = 0;
        private static int helpFlag = 0;

        // Pointers that point to the paths that should be supplied to the migration utility

        private static string xmlOriginalFilePath = Path.GetTempPath() + "MaterialTable.xml";
        private static string mtlFilePath = "";

        // Pointers that point to the SE application attributes and specifications

        private static SolidEdge.Framework.Interop.Application application = null;
        private static bool bIsUIApplication = false;
        private static int nTotalNumberOfMaterialsMigrated = 0;

        private static string _strTxtFrmUI_SE = "";
        private static string _strTxtFrmUI_SW = "";
        private static string _strSERegistryPath = "";
        private static bool bNoOverwrite = false;
        #endregion

        #region Controls

        private System.Windows.Forms.Label lbSWDatabaseFileName;
        private System.Windows.Forms.TextBox txtboxSWFilePath;
        private System.Windows.Forms.OpenFileDialog SWOpenFileDialogBox;
        private System.Windows.Forms.Button btSWFilePathBrowse;
        private System.Windows.Forms.Button btSEFilePathBrowse;
        private System.Windows.Forms.TextBox txtboxSEFilePath;
        private System.Windows.Forms.Label lbSEMigratedFileName;
        private System.Windows.Forms.Button btRunExecute;
        private System.Windows.Forms.ToolTip tooltipSWFilePath;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip tooltipSEFilePath;
        private System.Windows.Forms.FolderBrowserDialog SEFolderBrowserDialog;
        private System.Windows.Forms.Button btResetToDefault;
        #endregion

        #region DLL Imports

        // API import declarations

        [DllImport("kernel32.dll", SetLastError = true, ExactSpelling = true)]
        static extern IntPtr GetConsoleWindow();

        [DllImport("User32.dll", SetLastError = true)]
        static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("Kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern ushort SetThreadUILanguage(
           [In] ushort LangId);
        #endregion

        #region Windows Utility Functions

        // To initialize the migration utility pop up window by choosing the desired file to be migrated.
        public SLDMATtoMtlConversion()
        {
            InitializeComponent();
            this.SWOpenFileDialogBox.FilterIndex = 1;
            this.SWOpenFileDialogBox.Filter = Resource1.SWFileDialogFilter;
        }

        /// <summary>
        /// Loads the localized resource assembly from the resdlls folder beside the executable,
        /// falling back to the parent culture when the specific culture is not found.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        private static Assembly ResolveAssembly(object sender, ResolveEventArgs args)
        {
            string exeName = Path.GetFileNameWithoutExtension(System.Windows.Forms.Application.ExecutablePath);
            AssemblyName requestedAssembly = new AssemblyName(args.Name);
            // Only requests for this executable's own satellite resource assembly are handled;
            // returning null lets the runtime continue its normal search for anything else.
            if (!requestedAssembly.Name.Equals(exeName + ".resources", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            string exeFolder = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
            string resourceFileName = Path.GetFileName(Path.ChangeExtension(System.Windows.Forms.Application.ExecutablePath, ".resources.dll"));
            // Resource folders are named by the culture's LCID in four lowercase hex digits, for
            // example en-US (LCID 1033) maps to "resdlls\0409".
            string cultureFolder = requestedAssembly.CultureInfo.LCID.ToString("x4");
            string resourcePath = Path.Combine(exeFolder, "resdlls", cultureFolder, resourceFileName);
            try
            {
                return Assembly.LoadFrom(resourcePath);
            }
            catch (Exception)
            {
            }

            // If the specific culture is missing, the parent culture is tried next, for example
            // de-AT falls back to the folder for "de".
            cultureFolder = requestedAssembly.CultureInfo.Parent.LCID.ToString("x4");
            resourcePath = Path.Combine(exeFolder, "resdlls", cultureFolder, resourceFileName);
            try
            {
                return Assembly.LoadFrom(resourcePath);
            }
            catch (Exception)
            {
            }
            return null;
        }


        /// <summary>
        /// To categorize the types of user experiences in the canonical application:
        /// In the first user experience, if sufficient arguments are passed in the console with inputfile path and outputfile path,
        /// the SolidWorks MaterialDatabase(*.sldmat) is directly migrated without launching any UI
        /// In the second user experience, if no arguments are passed in the console, the SolidWorks MaterialDatabase migration utility popup window
        /// is launched for the user to enter the path of the input file in SolidWorks format and output file to be saved in SolidEdge format. 
        /// After the input and output file paths are chosen in the UI, the utility is executed to migrate the SolidWorks specific MaterialDatabase(*.sldmat)
        /// to SolidEdge specific Material Library(*.mtl) to the chosen path. 
        /// </summary>
        /// <param name="args"></param>
        [STAThread]
        static void Main(string[] args)
        {
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(ResolveAssembly);

            IntPtr hWndConsole = GetConsoleWindow();

            // Based on the number of arguments received by the console, the control statement moves through the checks based 
            // on .sldmat or .mtl files and either sets the InputFilePath or OutputFilePath and supplies the control to the
            // MaterialDatabase Migration utility to execute the migration to SolidEdge specific Material Library Files(*.mtl)
            // in the specified path

            while (argumentCount != args.Length)
            {
                if (args[argumentCount] != "/?")
                {
                    // An argument counts as input if it contains ".sldmat" or ".xml" anywhere in
                    // it, and as output if it contains ".mtl"; any other argument is ignored, and
                    // a later match overwrites an earlier one.
                    if (((args[argumentCount].Contains(".sldmat")) | (args[argumentCount].Contains(".xml"))))
                    {
                        inFilePath = args[argumentCount];
                    }
                    else if ((args[argumentCount].Contains(".mtl")))
                    {
                        mtlFilePath = args[argumentCount];
                    }
                }
                else
                {
                    // "/?" stops argument parsing at once so only help text is printed; arguments
                    // after it are not read.
                    helpFlag = 1;
                    break;
                }
                argumentCount++;
            }

            // With no arguments the form runs modally on this thread; Run returns only when the
            // form closes, and closing it ends the process through Environment.Exit, so the call
            // below serves command-line runs.
            if (args.Length == 0)
            {
                string currentCultureName = CultureInfo.CurrentCulture.Name;
                Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo(currentCultureName);
                // Both the managed UI culture and the native thread UI language are set from the
                // current culture so resource lookups and native dialogs use the same language.
                SetThreadUILanguage((ushort)new CultureInfo(currentCultureName, false).LCID);
                // The console window is hidden only in UI mode; the handle may be zero when there
                // is no console.
                ShowWindow(hWndConsole, SW_HIDE);
                bIsUIApplication = true;
                System.Windows.Forms.Application.Run(new SLDMATtoMtlConversion());
            }
            SWMaterialDatabaseMigrationToSE();
        }


        /// <summary>
        /// A standalone application for migrating SolidWorks MaterialDatabase to SolidEdge Material Library.
        /// SolidWorks MaterialDatabase with extension (*.sldmat) are converted into Material Library with extension (*.mtl). 
        /// Input and output file paths should be provided as program arguments for migration.
        /// </summary>
        public static void SWMaterialDatabaseMigrationToSE()
        {
            try
            {
                // check if the input file provided as argument is valid and handle the user experience accordingly
                if (!File.Exists(inFilePath) || inFilePath == "")
                {
                    errorFlag = 1;
                    helpFlag = 1;
                }

                // Checks if the inFilePath and outPutFilePath are valid and helpFlag is 0
                // by this point helpFlag will be 1 only when /? is provided as argument
                // when helpFlag is set to 1, only the help text will be displayed
                // when helpFlag is set to 0, the migration to .mtl file will be executed.
                if (errorFlag == 0 && helpFlag == 0)
                {
                    Console.WriteLine("Please wait ...");
                    // createMaterialLib turns mtlFilePath from a folder into the full .mtl file
                    // path and may set bNoOverwrite, so it must run before the read, write and
                    // face-style steps that use that path.
                    createMaterialLib(ref mtlFilePath, ref helpFlag, inFilePath);
                    if (!bNoOverwrite)
                    {
                        // Order matters: the temporary XML must be written before it is imported
                        // into the library, and the library must exist before face styles are
                        // added to it.
                        readSLDMATtoXml(ref inFilePath, ref xmlOriginalFilePath);
                        writeMTLFile(ref xmlOriginalFilePath, ref mtlFilePath);
                        attachFaceStyles(ref inFilePath, ref mtlFilePath);
                        quitUtility();
                        // The temporary XML in the temp folder is deleted only after Solid Edge
                        // has quit, since the import reads from it.
                        File.Delete(xmlOriginalFilePath);
                        Console.WriteLine("The material Library is successfully created in {0}", mtlFilePath);
                        if (bIsUIApplication)
                        {
                            SetPathForCurrentRun();
                            Cursor.Current = Cursors.Default;
                            // The count shown is a static total that is never reset, so a second
                            // migration in the same session reports the sum of both runs.
                            MessageBox.Show(Resource1.strMsg_MigrationComplete + nTotalNumberOfMaterialsMigrated.ToString(), Resource1.strMsg_MaterialDBMigrationTitle, MessageBoxButtons.OK);
                            // Closing the form ends the process; Mono deadlocks when its
                            // Environment.Exit runs inside Application.Exit.
                            System.Windows.Forms.Application.OpenForms[0].Close();
                        }
                    }
                    else
                    {
                        // When the user declined to overwrite, Solid Edge is closed and the
                        // reference cleared so the next attempt starts a fresh instance.
                        quitUtility();
                        application = null;
                    }
                }
                else
                {
                    // Only an empty input path gets the invalid-file message; a non-empty path to
                    // a missing file falls through to the help text alone.
                    if (inFilePath == "")
                    {
                        Console.WriteLine("The file you have selected is invalid. Please select valid SolidWorks material database file.");
                        if (bIsUIApplication)
                        {
                            MessageBox.Show(Resource1.strInvalidSWXMaterialFile, Resource1.strMsg_MaterialDBMigrationTitle, MessageBoxButtons.OK);
                        }
                    }
                    helpFlag = 1;
                }
            }
            catch (Exception)
            {
                helpFlag = 1;
                // Solid Edge is quit so no hidden instance is left running after a failure.
                if (application != null)
                {
                    quitUtility();
                    application = null;
                }
            }

            // Help is printed whenever any earlier step set helpFlag, including an exception
            // anywhere in the migration.
            if (helpFlag == 1)
            {
                Console.WriteLine(Resource1.HelpString);
            }
        }

        /// <summary>
        /// Quits the SE Application.
        /// </summary>
        public static void quitUtility()
        {
            application.Quit();
        }
        #endregion

        #region SE material Utility Functions
        /// <summary>
        /// To create (*.mtl) file to migrate from (*.sldmat) file
        /// </summary>
        /// <param name="mtlFilePath"></param>
        /// <param name="helpFlag"></param>
        public static void createMaterialLib(ref string mtlFilePath, ref int helpFlag, string inFilePath)
        {
            MatTable materialTableMigration = null;
            string libname = null;
            // outputFolder keeps the folder the caller passed, before mtlFilePath is turned into a
            // full file name below; it is used to point Solid Edge's materials folder at the
            // chosen location.
            string outputFolder = mtlFilePath;  // local var
            DialogResult result = DialogResult.None;

            try
            {
                if (application == null)
                {
                    // Solid Edge is started lazily and stays in the static field so later steps
                    // reuse the same instance.
                    startSE();
                }

                if (application == null)
                {
                    if (bIsUIApplication)
                    {
                        MessageBox.Show(Resource1.strMsg_SolidEdgeCouldNotStart, Resource1.strMsg_MaterialDBMigrationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        Console.WriteLine("Solid Edge could not be started.");
                    }
                    helpFlag = 1;
                    return;
                }
                // Get Material Table object to access Material Data and its actions.
                materialTableMigration = application.GetMaterialTable();

                // Extract Output Folder Path
                if (mtlFilePath == string.Empty)
                {
                    libname = Path.GetFileNameWithoutExtension(inFilePath);
                    string outputFolderPath = "";
                    // Retrieves String result of the Path to Material Library
                    materialTableMigration.GetMaterialsFolderPath(out outputFolderPath);
                    outputFolder = outputFolderPath;
                    // A separator is added only when the materials folder path lacks a trailing
                    // backslash; Last() throws on an empty path, which ends the migration with no
                    // library created.
                    if (outputFolderPath.Last() != '\\')
                    {
                        mtlFilePath = outputFolderPath + @"\" + libname + ".mtl";
                    }
                    else
                    {
                        mtlFilePath = outputFolderPath + libname + ".mtl";
                    }
                }
                else if (mtlFilePath.EndsWith(".mtl"))
                {
                    // An output ending in ".mtl" is the library file itself: its name is the
                    // library name and its folder the output folder.
                    libname = Path.GetFileNameWithoutExtension(mtlFilePath);
                    outputFolder = Path.GetDirectoryName(mtlFilePath);
                }
                else
                {
                    libname = Path.GetFileNameWithoutExtension(inFilePath);
                    // Any other output (the window's) is a folder and gets "\name.mtl" appended.
                    mtlFilePath = mtlFilePath + @"\" + libname + ".mtl";
                }

                // On the command line an existing file is never overwritten: result stays None, so
                // bNoOverwrite is set below.
                if (File.Exists(mtlFilePath))
                {
                    Console.WriteLine("The file '{0}' already exists. Please select different database for migration.", mtlFilePath);
                    if (bIsUIApplication)
                    {
                        result = MessageBox.Show(libname + ".mtl " + Resource1.strMsg_OverwriteMessage, Resource1.strMsg_MaterialDBMigrationTitle, MessageBoxButtons.YesNo);
                    }
                }

                if (!File.Exists(mtlFilePath) || result == DialogResult.Yes)
                {
                    if (result == DialogResult.Yes)
                    {
                        File.Delete(mtlFilePath);
                    }
                    string tempFolderPath = "";
                    materialTableMigration.GetMaterialsFolderPath(out tempFolderPath);
                    // Solid Edge creates libraries in its current materials folder, so it is
                    // pointed at the chosen folder only for this call and restored right after,
                    // leaving the user's setting as it was.
                    if (!string.Equals(outputFolder, tempFolderPath))
                    {
                        materialTableMigration.SetMaterialsFolderPath(outputFolder);
                    }
                    materialTableMigration.CreateNewMaterialLibrary(libname);
                    // We reset the path to temp folder path so that user will not notice the change in Material Browser
                    if (!string.Equals(outputFolder, tempFolderPath))
                    {
                        materialTableMigration.SetMaterialsFolderPath(tempFolderPath);
                    }
                }
                else
                {
                    // Only Yes overwrites. bNoOverwrite makes the caller skip all writing steps and
                    // lets the Run button be enabled again.
                    bNoOverwrite = true;
                }
            }
            catch (Exception)
            {
                // The caller's catch ends the migration, so nothing is written to a library that
                // was not made.
                throw;
            }
        }


        /// <summary>
        /// Launches SE Applciation for running the material utility.
        /// Starts SE in invisible mode with no alerts during its run.
        /// </summary>
        public static void startSE()
        {
            try
            {
                // Solid Edge is created through its ProgID and kept hidden with alerts off so no
                // dialogs block an unattended run; application stays null if creation fails.
                application = (SolidEdge.Framework.Interop.Application)Activator.CreateInstance(Type.GetTypeFromProgID("SolidEdge.Application"));
                application.Visible = false;
                application.DisplayAlerts = false;
                // A fixed one-second pause gives the new instance time to finish starting before
                // it is used.
                System.Threading.Thread.Sleep(1000);
            }
            catch (Exception)
            {
                Console.WriteLine("Solid Edge could not be started.");
                if (bIsUIApplication)
                {
                    MessageBox.Show(Resource1.strMsg_SolidEdgeCouldNotStart, Resource1.strMsg_MaterialDBMigrationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }


        /// <summary>
        /// Gets the Default Install path for SE where the Face Styles are stored in SE
        /// </summary>
        /// <param name="defaultPath"></param>
        public static void getDefaultPath(ref string defaultPath)
        {
            try
            {
                SEInstallData seInstallData = (SEInstallData)Activator.CreateInstance(Type.GetTypeFromProgID("SolidEdge.InstallData"));
                defaultPath = seInstallData.GetInstalledPath();

            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Program to add Material and Texture from (*.sldmat) to (*.mtl).
        /// Input file and Face Styles object must be supplied.
        /// </summary>
        /// <param name="inFilePath"></param>
        /// <param name="faceStyles"></param>
        public static void addFaceStyle(ref string inFilePath, FaceStyles faceStyles)
        {
            // External entity resolution is switched off on the next line so reading the input
            // file never fetches outside resources.
            XmlTextReader xmlreader = new XmlTextReader(inFilePath);
            xmlreader.XmlResolver = null;
            FaceStyle faceStyle = null;

            int istexture = 0;
            int versionY18 = 0;

            float opticalValue;
            string programFolder = @"\Program";
            string installPath = " ";
            string path = " ";
            string texture = "";
            string materialN = " ";
            string classificationN = " ";
            string[] token;
            xmlreader.MoveToContent();

            // installPath starts as a single space so that, if the install path cannot be read, the
            // EndsWith test is false and texture paths are built from that space.
            getDefaultPath(ref installPath);

            // When the install path ends in "\Program", that trailing segment is replaced by a
            // single backslash so the texture folder is resolved under the install root;
            // versionY18 records that this happened and selects the matching separator below.
            if (installPath.EndsWith(programFolder))
            {
                versionY18 = 1;
                int index = installPath.LastIndexOf(programFolder);
                installPath = installPath.Remove(index, programFolder.Length).Insert(index, "\\");
            }

            try
            {
                while (xmlreader.Read() && !xmlreader.EOF)
                {
                    if (xmlreader.Name == "classification" && xmlreader.NodeType != XmlNodeType.EndElement)
                    {
                        xmlreader.MoveToAttribute(0);
                        classificationN = xmlreader.Value;
                    }
                    if (xmlreader.Name == "material" && xmlreader.NodeType != XmlNodeType.EndElement)
                    {
                        xmlreader.MoveToAttribute(0);
                        materialN = xmlreader.Value;
                    }
                    if (xmlreader.Name == "swtexture" && xmlreader.NodeType != XmlNodeType.EndElement)
                    {
                        // The texture path is split on backslashes and the first segment
                        // containing ".jpg" is kept as the file name; textures in other formats
                        // leave istexture at 0 and no texture is set.
                        xmlreader.MoveToAttribute(0); token = xmlreader.Value.Split('\\');
                        foreach (string value in token)
                        {
                            if (value.Contains(".jpg"))
                            {
                                texture = value;
                                istexture = 1;
                                break;
                            }
                        }
                        if (versionY18 != 1)
                        {
                            // Without the trimmed suffix, the install path is assumed to already
                            // end in a separator, so no extra backslash is added before "Images".
                            path = installPath + @"Images\textures\SW_textures\" + texture;
                        }
                        else
                        {
                            path = installPath + @"\Images\textures\SW_textures\" + texture;
                        }
                    }
                    if (xmlreader.Name == "swatchcolor" && xmlreader.NodeType != XmlNodeType.EndElement)
                    {
                        xmlreader.MoveToAttribute(0);
                        string swatchColor = xmlreader.Value;

                        // The swatch colour is read as a six-digit hex string, two digits per
                        // channel, scaled to 0..1; for example "FF8000" gives R = 1.0, G = 128/255
                        // ≈ 0.502, B = 0. A value shorter than six characters makes Substring
                        // throw, which ends the whole face-style pass through the outer catch.
                        float R = Convert.ToSingle(int.Parse(swatchColor.Substring(0, 2).Trim(), System.Globalization.NumberStyles.HexNumber), System.Globalization.CultureInfo.InvariantCulture) / 255;
                        float G = Convert.ToSingle(int.Parse(swatchColor.Substring(2, 2).Trim(), System.Globalization.NumberStyles.HexNumber), System.Globalization.CultureInfo.InvariantCulture) / 255;
                        float B = Convert.ToSingle(int.Parse(swatchColor.Substring(4, 2).Trim(), System.Globalization.NumberStyles.HexNumber), System.Globalization.CultureInfo.InvariantCulture) / 255;
                        // A new face style named "classification:material" is added for each
                        // swatch; the next lines take it back as the last item of the collection,
                        // so this Add must stay immediately before that lookup.
                        faceStyles.Add(classificationN + @":" + materialN, "");

                        // Skips forward until the Optical element, or to the end of the file when
                        // no such element follows the swatch.
                        while (xmlreader.Name != "sldcolorswatch:Optical" && !xmlreader.EOF)
                        {
                            xmlreader.Read();
                        }

                        if (xmlreader.Name == "sldcolorswatch:Optical")
                        {
                            xmlreader.MoveToAttribute(0);
                            // The face style just added is taken as the item whose index equals
                            // Count, so the collection is treated as one-based here.
                            faceStyle = faceStyles.Item(faceStyles.Count);
                            // The Optical attributes are consumed strictly by position: the first
                            // scales the ambient colour, the second is transparency (opacity = 1 -
                            // value, so 0.25 gives 0.75), the third scales diffuse, the fourth
                            // scales specular, the fifth is shininess, the sixth
                            // scales emission. Reordering attributes in the source file shifts
                            // every property.
                            opticalValue = Convert.ToSingle(xmlreader.Value, System.Globalization.CultureInfo.InvariantCulture);
                            faceStyle.AmbientRed = opticalValue * R;
                            faceStyle.AmbientGreen = opticalValue * G;
                            faceStyle.AmbientBlue = opticalValue * B;

                            xmlreader.MoveToNextAttribute();
                            opticalValue = Convert.ToSingle(xmlreader.Value, System.Globalization.CultureInfo.InvariantCulture);
                            faceStyle.Opacity = 1 - opticalValue;

                            xmlreader.MoveToNextAttribute();
                            opticalValue = Convert.ToSingle(xmlreader.Value, System.Globalization.CultureInfo.InvariantCulture);
                            faceStyle.DiffuseRed = R * opticalValue;
                            faceStyle.DiffuseGreen = G * opticalValue;
                            faceStyle.DiffuseBlue = B * opticalValue;

                            xmlreader.MoveToNextAttribute();
                            opticalValue = Convert.ToSingle(xmlreader.Value, System.Globalization.CultureInfo.InvariantCulture);
                            faceStyle.SpecularRed = R * opticalValue;
                            faceStyle.SpecularGreen = G * opticalValue;
                            faceStyle.SpecularBlue = B * opticalValue;

                            xmlreader.MoveToNextAttribute();
                            opticalValue = Convert.ToSingle(xmlreader.Value, System.Globalization.CultureInfo.InvariantCulture);
                            faceStyle.Shininess = opticalValue;

                            xmlreader.MoveToNextAttribute();
                            opticalValue = Convert.ToSingle(xmlreader.Value, System.Globalization.CultureInfo.InvariantCulture);
                            faceStyle.EmissionRed = R * opticalValue;
                            faceStyle.EmissionGreen = G * opticalValue;
                            faceStyle.EmissionBlue = B * opticalValue;
                        }

                        // The texture flag is cleared here so a texture found for one material is
                        // not reused by the next swatch; path and texture are reset for the same
                        // reason.
                        if (istexture == 1)
                        {
                            istexture = 0;
                            // faceStyle is only assigned inside the Optical branch above, so this
                            // line relies on an Optical element having been found for the current
                            // swatch.
                            faceStyle.TextureFileName = path;
                            path = " ";
                            texture = "";
                        }
                    }
                }
            }

            catch (Exception)
            {

            }
            finally
            {
                xmlreader.Close();
            }
        }

        /// <summary>
        /// To integrate the xml file data and one which has default faceStyles(present in any material library file) in to one file. 
        /// So that user duplicating or writing the common XML data can be avoided.
        /// </summary>
        /// <param name="inFilePath"></param>
        /// <param name="mtlFilePath"></param>
        public static void attachFaceStyles(ref string inFilePath, ref string mtlFilePath)
        {
            object document = null;
            MatTable materialTableFaceStyle = null;
            FaceStyles faceStyles = null;
            if (application == null)
            {
                startSE();
            }

            // Get Material Table object to access Material Data and actions should be performed on it.
            materialTableFaceStyle = application.GetMaterialTable();
            // Opens the file from Material Library which generates using Default Face Styles and Renderings
            document = application.Documents.Open(mtlFilePath);

            // A fixed three-second pause lets the library document finish opening before its type
            // and face styles are queried.
            System.Threading.Thread.Sleep(3000);

            // The opened library may be an assembly, sheet-metal or part document; anything else
            // is cast as a part document, and each branch makes it the active material document
            // before adding styles and saving.
            if (application.ActiveDocumentType == DocumentTypeConstants.igAssemblyDocument)
            {
                var assemblyDocument = (SolidEdge.Assembly.Interop.AssemblyDocument)document;
                materialTableFaceStyle.SetActiveDocument(assemblyDocument);
                faceStyles = assemblyDocument.FaceStyles;
                addFaceStyle(ref inFilePath, faceStyles);
                assemblyDocument.Save();

            }
            else if (application.ActiveDocumentType == DocumentTypeConstants.igSheetMetalDocument)
            {
                var sheetMetalDocument = (SolidEdge.Part.Interop.SheetMetalDocument)document;
                materialTableFaceStyle.SetActiveDocument(sheetMetalDocument);
                faceStyles = sheetMetalDocument.FaceStyles;
                addFaceStyle(ref inFilePath, faceStyles);
                sheetMetalDocument.Save();
            }
            else
            {
                var partDocument = (SolidEdge.Part.Interop.PartDocument)document;
                materialTableFaceStyle.SetActiveDocument(partDocument);
                faceStyles = partDocument.FaceStyles;
                addFaceStyle(ref inFilePath, faceStyles);
                partDocument.Save();
            }


            // Closes every open document in this Solid Edge instance, not only the library just
            // saved.
            application.Documents.Close();

        }

        /// <summary>
        /// To import the material data from xml file to new material library.
        /// </summary>
        /// <param name="xmlFilePath"></param>
        /// <param name="mtlFilePath"></param>
        public static void writeMTLFile(ref string xmlFilePath, ref string mtlFilePath)
        {
            try
            {
                MatTable materialTableImport = null;
                if (application == null)
                {
                    startSE();
                }

                // Get Material Table object to access Material Data and actions should be performed on it.
                materialTableImport = application.GetMaterialTable();
                materialTableImport.ImportMaterialDataFromFile(xmlFilePath, mtlFilePath);
            }

            catch (Exception)
            {
                // A failed import ends the migration in the caller's catch, with no success
                // message.
                throw;
            }
        }

        /// <summary>
        /// Basic fundamental format of material library supports blue color for all materials created with out face style by default by SE.
        /// Takes Xml document element and the structure object which holds the metadata collected from Xml.
        /// </summary>
        /// <param name="xmlMatElement"></param>
        /// <param name="swmtl"></param>
        /// <param name="xmlDoc"></param>
        public static void writeMaterialDataToFile(ref XmlElement xmlMatElement, ref solidWorksMaterialFile swmtl, ref XmlDocument xmlDoc)
        {
            XmlElement xmlPropertyElement;
            XmlElement xmlCustomPropertyElement;
            short Index = 0;

            // The positions in this array match materialArrayNameValue: 3 density, 4 thermal
            // expansion, 5 conductivity, 6 specific heat, 7 elasticity, 8 Poisson's ratio, 9
            // yield, 10 ultimate stress, 11 elongation. Output Index attributes are the array
            // position plus 20.
            string[] Property = { "Face Style", "Fill Style", "VSPlus Style", "Density", "Coef. of Thermal Exp", "Thermal Conductivity", "Specific Heat", "Modulus of Elasticity", "Poisson's Ratio", "Yield Stress", "Ultimate Stress", "Elongation" };

            while (Index < 3)
            {
                xmlPropertyElement = xmlDoc.CreateElement("Property");
                xmlMatElement.AppendChild(xmlPropertyElement);
                // The three style properties take indices 20 to 22; only the face style gets a
                // value, which the reader sets to "classification:material", the name of the face
                // style added later for the material.
                xmlPropertyElement.SetAttribute("Index", (Index + 20).ToString());
                xmlPropertyElement.SetAttribute("Name", Property[Index]);
                if (Index == 0)
                {
                    xmlPropertyElement.SetAttribute("Value", swmtl.m_swatchColorFaceStyle);
                }

                if (Index == 1)
                {
                    xmlPropertyElement.SetAttribute("Value", "");
                }
                if (Index == 2)
                {
                    xmlPropertyElement.SetAttribute("Value", "");
                }
                Index++;
            }

            Index = 3;

            // Physical properties fill indices 23 to 31; elongation at position 11 is never set by
            // the reader, so it is always written as 0.
            while (Index != Property.Length)
            {
                xmlPropertyElement = xmlDoc.CreateElement("Property");
                xmlPropertyElement.SetAttribute("Index", (Index + 20).ToString());
                xmlPropertyElement.SetAttribute("Name", Property[Index]);
                double value = swmtl.materialArrayNameValue[Index];
                // Values use 20 fixed decimals and any comma becomes a dot, so the output does not
                // depend on the current culture's decimal separator; for example 7850 is written
                // as "7850.00000000000000000000".
                xmlPropertyElement.SetAttribute("Value", value.ToString("f20").Replace(",", "."));
                xmlMatElement.AppendChild(xmlPropertyElement);
                Index++;
            }

            xmlCustomPropertyElement = xmlDoc.CreateElement("CustomPropsData");
            foreach (KeyValuePair<string, string> kvp in swmtl.mapCustomMaterialProperties)
            {
                xmlPropertyElement = xmlDoc.CreateElement("CustomProperty");
                // Custom properties continue numbering after the physical ones, starting at 32, so
                // every property in a material gets a distinct index.
                xmlPropertyElement.SetAttribute("Index", (Index + 20).ToString());
                xmlPropertyElement.SetAttribute("Name", kvp.Key);
                xmlPropertyElement.SetAttribute("Value", kvp.Value);
                xmlCustomPropertyElement.AppendChild(xmlPropertyElement);
                Index++;
            }

            xmlMatElement.AppendChild(xmlCustomPropertyElement);
            // The numeric array is zeroed after writing so values cannot carry over if the same
            // structure were reused.
            init(ref swmtl);
        }


        public static void init(ref solidWorksMaterialFile sw)
        {
            // Every slot is cleared; there is one for each entry of the property array above.
            for (int index = 0; index < sw.materialArrayNameValue.Length; index++)
            {
                sw.materialArrayNameValue[index] = 0;
            }
        }

        /// <summary>
        /// Basic format of an material library that holds the file format is generated. 
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="xmlFilePath"></param>
        public static void basicXmlFormat(ref XmlDocument xmlDoc, ref string xmlFilePath)
        {
            // Builds the empty skeleton MaterialLibraryFile/Version/MaterialData/Materials that
            // readSLDMATtoXml reloads and fills; the Version value of "1" is written as a fixed
            // string.
            XmlElement xmlRootElement = xmlDoc.CreateElement("MaterialLibraryFile");
            xmlDoc.AppendChild(xmlRootElement);

            XmlElement xmlVersionAttrElement = xmlDoc.CreateElement("Version");
            xmlRootElement.AppendChild(xmlVersionAttrElement);
            xmlVersionAttrElement.SetAttribute("Value", "1");

            XmlElement xmlMaterialDataElement = xmlDoc.CreateElement("MaterialData");
            xmlRootElement.AppendChild(xmlMaterialDataElement);

            XmlElement xmlMaterialsElement = xmlDoc.CreateElement("Materials");
            xmlMaterialDataElement.AppendChild(xmlMaterialsElement);

            // Material Table xml root element is created.
            xmlDoc.Save(xmlFilePath);
        }

        /// <summary>
        /// From (*.sldmat) file, material data is extracted and copied to (*.mtl) file. 
        /// Both input file and output file should be provided to start migration. 
        /// </summary>
        /// <param name="inFilePath"></param>
        /// <param name="xmlFilePath"></param>
        public static void readSLDMATtoXml(ref string inFilePath, ref string xmlFilePath)
        {
            XmlTextReader xmlreader = new XmlTextReader(inFilePath);
            xmlreader.XmlResolver = null;
            XmlDocument xmlDoc = new XmlDocument();

            // The skeleton is saved to disk and then reloaded, so any previous temporary file at
            // this path is replaced.
            basicXmlFormat(ref xmlDoc, ref xmlFilePath);

            xmlDoc.Load(xmlFilePath);

            XmlElement rootElement = xmlDoc.DocumentElement;
            XmlElement xmlMaterialElement;
            XmlElement materialDirectoryElement;
            string classificationName = "";
            bool physicalpropertyPresent = false;
            XmlNode materialNode = xmlDoc.SelectSingleNode("//MaterialLibraryFile/MaterialData/Materials");

            // Moves the cursor on the xml/sldmat file to the first element in the file.
            xmlreader.MoveToContent();

            while (xmlreader.Read() && !xmlreader.EOF)
            {
                // Each Material found is an instance of the solidWorksMaterialFile structure 
                solidWorksMaterialFile swMtl = new solidWorksMaterialFile();

                if (xmlreader.HasAttributes)
                {
                    // Checks if there is any classification present in the sldmat file and move the cursor to the material names
                    if (xmlreader.Name == "classification" && xmlreader.NodeType != XmlNodeType.EndElement)
                    {
                        xmlreader.MoveToAttribute(0);
                        classificationName = xmlreader.Value;
                    }

                    // To extract out data of material which has specified classification
                    if (xmlreader.Name == "material")
                    {
                        xmlreader.MoveToAttribute(0);
                        xmlMaterialElement = xmlDoc.CreateElement("Material");
                        string name = xmlreader.Value;
                        if ( name != string.Empty)
                        {
                            // Only materials with a non-empty name are counted, but unnamed ones
                            // are still written to the output.
                            nTotalNumberOfMaterialsMigrated++;
                        }

                        xmlMaterialElement.SetAttribute("Name", name);
                        materialDirectoryElement = xmlDoc.CreateElement("MaterialDirectory");
                        materialDirectoryElement.SetAttribute("Name", classificationName);
                        xmlMaterialElement.AppendChild(materialDirectoryElement);

                        xmlreader.Read();

                        //This loop will read all the element related to the particular material in the sldmat file.
                        // Each element and its value will be stored in a structure object (swMtl) corresponding to a
                        // particular material
                        while (xmlreader.Name != "material")
                        {
                            xmlreader.Read();

                            // physicalpropertyPresent tracks whether the reader is inside the
                            // physicalproperties element; only elements inside it that are not
                            // listed in the switch become custom properties.
                            if (xmlreader.Name == "physicalproperties" && xmlreader.NodeType == XmlNodeType.EndElement)
                            {
                                physicalpropertyPresent = false;
                            }
                            else if (xmlreader.Name == "physicalproperties" && xmlreader.NodeType != XmlNodeType.EndElement)
                            {
                                physicalpropertyPresent = true;
                            }

                            if (xmlreader.NodeType != XmlNodeType.EndElement)
                            {
                                switch (xmlreader.Name)
                                {
                                    case "swatchcolor":
                                        {
                                            xmlreader.MoveToAttribute(0);
                                            swMtl.m_swatchColorFaceStyle = classificationName + @":" + name;
                                            continue;
                                        }
                                    case "EX":
                                        {
                                            // Known physical properties are read from their second
                                            // attribute, parsed with invariant culture, so
                                            // "2.1e11" is read the same on any locale; a value
                                            // that is not a number throws and stops the whole
                                            // read.
                                            xmlreader.MoveToAttribute(1);
                                            swMtl.m_exElasticModulus = xmlreader.Value;
                                            swMtl.materialArrayNameValue[7] = Convert.ToDouble(xmlreader.Value, System.Globalization.CultureInfo.InvariantCulture);
                                            continue;
                                        }
                                    case "NUXY":
                                        {
                                            xmlreader.MoveToAttribute(1);
                                            swMtl.m_nuxyPoissonsRatio = xmlreader.Value;
                                            swMtl.materialArrayNameValue[8] = Convert.ToDouble(xmlreader.Value, System.Globalization.CultureInfo.InvariantCulture);
                                            continue;
                                        }
                                    case "ALPX":
                                        {
                                            xmlreader.MoveToAttribute(1);
                                            swMtl.m_alpxThermalExp = xmlreader.Value;
                                            swMtl.materialArrayNameValue[4] = Convert.ToDouble(xmlreader.Value, System.Globalization.CultureInfo.InvariantCulture);
                                            continue;
                                        }
                                    case "DENS":
                                        {
                                            xmlreader.MoveToAttribute(1);
                                            swMtl.m_densMassDensity = xmlreader.Value;
                                            swMtl.materialArrayNameValue[3] = Convert.ToDouble(xmlreader.Value, System.Globalization.CultureInfo.InvariantCulture);
                                            continue;
                                        }
                                    case "KX":
                                        {
                                            xmlreader.MoveToAttribute(1);
                                            swMtl.m_kxThermalConductivity = xmlreader.Value;
                                            swMtl.materialArrayNameValue[5] = Convert.ToDouble(xmlreader.Value, System.Globalization.CultureInfo.InvariantCulture);
                                            continue;
                                        }
                                    case "C":
                                        {
                                            xmlreader.MoveToAttribute(1);
                                            swMtl.m_SpecificHeat = xmlreader.Value;
                                            swMtl.materialArrayNameValue[6] = Convert.ToDouble(xmlreader.Value, System.Globalization.CultureInfo.InvariantCulture);
                                            continue;
                                        }
                                    case "SIGYLD":
                                        {
                                            xmlreader.MoveToAttribute(1);
                                            swMtl.m_sigyldYeildStrength = xmlreader.Value;
                                            swMtl.materialArrayNameValue[9] = Convert.ToDouble(xmlreader.Value, System.Globalization.CultureInfo.InvariantCulture);
                                            continue;
                                        }
                                    case "SIGXT":
                                        {
                                            xmlreader.MoveToAttribute(1);
                                            swMtl.m_sigxtTensileStrength = xmlreader.Value;
                                            swMtl.materialArrayNameValue[10] = Convert.ToDouble(xmlreader.Value, System.Globalization.CultureInfo.InvariantCulture);
                                            continue;
                                        }
                                    case "prop":
                                        {
                                            // This test is always false here because the case
                                            // matched an element named "prop", which is never a
                                            // whitespace node.
                                            if (xmlreader.NodeType == XmlNodeType.Whitespace)
                                            {
                                                continue;
                                            }
                                            xmlreader.MoveToAttribute(0);
                                            string key = xmlreader.Value;
                                            xmlreader.MoveToAttribute(2);
                                            string value = xmlreader.Value;
                                            // Duplicate keys keep the first value seen; later
                                            // duplicates in the same material are ignored rather
                                            // than throwing.
                                            if (swMtl.mapCustomMaterialProperties.ContainsKey(key))
                                            {
                                                continue;
                                            }
                                            swMtl.mapCustomMaterialProperties.Add(key, value);
                                            continue;
                                        }
                                }

                                // Any other element inside physicalproperties is stored as a
                                // custom property from its first two attributes; duplicates keep
                                // the first value.
                                if (physicalpropertyPresent == true && xmlreader.Name != "" && xmlreader.Name != "physicalproperties")
                                {
                                    xmlreader.MoveToAttribute(0);
                                    string key = xmlreader.Value;
                                    xmlreader.MoveToAttribute(1);
                                    string value = xmlreader.Value;
                                    if (!swMtl.mapCustomMaterialProperties.ContainsKey(key))
                                    {
                                        swMtl.mapCustomMaterialProperties.Add(key, value);
                                    }
                                }
                            }
                        }

                        // sldmat structure is parsed to the xml file and <format version="1" is arranged above the material xml element
                        writeMaterialDataToFile(ref xmlMaterialElement, ref swMtl, ref xmlDoc);
                        materialNode.AppendChild(xmlMaterialElement);
                        // The file is saved after each material, so a failure part way leaves the
                        // materials already read on disk.
                        xmlDoc.Save(xmlFilePath);
                    }
                    // Moves the reader from the attribute back to its element so the next Read
                    // continues from the element.
                    xmlreader.MoveToElement();
                }
            }
            xmlreader.Close();
            xmlDoc.Save(xmlFilePath);
        }

        /// <summary>
        /// Initializes the UI component of the utility for user to argue the file path of the file to be migrated and load default path.
        /// </summary>

        #endregion

        #region Migration Utility UI Component Initialization

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SLDMATtoMtlConversion));
            this.lbSWDatabaseFileName = new System.Windows.Forms.Label();
            this.txtboxSWFilePath = new System.Windows.Forms.TextBox();
            this.SWOpenFileDialogBox = new System.Windows.Forms.OpenFileDialog();
            this.btSWFilePathBrowse = new System.Windows.Forms.Button();
            this.btSEFilePathBrowse = new System.Windows.Forms.Button();
            this.txtboxSEFilePath = new System.Windows.Forms.TextBox();
            this.lbSEMigratedFileName = new System.Windows.Forms.Label();
            this.btRunExecute = new System.Windows.Forms.Button();
            this.tooltipSWFilePath = new System.Windows.Forms.ToolTip(this.components);
            this.btResetToDefault = new System.Windows.Forms.Button();
            this.tooltipSEFilePath = new System.Windows.Forms.ToolTip(this.components);
            this.SEFolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.SuspendLayout();
            // 
            // lbSWDatabaseFileName
            // 
            resources.ApplyResources(this.lbSWDatabaseFileName, "lbSWDatabaseFileName");
            this.lbSWDatabaseFileName.Name = "lbSWDatabaseFileName";
            this.tooltipSWFilePath.SetToolTip(this.lbSWDatabaseFileName, resources.GetString("lbSWDatabaseFileName.ToolTip"));
            this.tooltipSEFilePath.SetToolTip(this.lbSWDatabaseFileName, resources.GetString("lbSWDatabaseFileName.ToolTip1"));
            // 
            // txtboxSWFilePath
            // 
            resources.ApplyResources(this.txtboxSWFilePath, "txtboxSWFilePath");
            this.txtboxSWFilePath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtboxSWFilePath.Name = "txtboxSWFilePath";
            this.txtboxSWFilePath.ReadOnly = true;
            this.tooltipSEFilePath.SetToolTip(this.txtboxSWFilePath, resources.GetString("txtboxSWFilePath.ToolTip"));
            this.tooltipSWFilePath.SetToolTip(this.txtboxSWFilePath, resources.GetString("txtboxSWFilePath.ToolTip1"));
            this.txtboxSWFilePath.TextChanged += new System.EventHandler(this.TxtboxSWFilePath_TextChanged);
            this.txtboxSWFilePath.Leave += new System.EventHandler(this.TxtBoxSWFilePath_LeaveFocus);
            // 
            // SWOpenFileDialogBox
            // 
            resources.ApplyResources(this.SWOpenFileDialogBox, "SWOpenFileDialogBox");
            // 
            // btSWFilePathBrowse
            // 
            resources.ApplyResources(this.btSWFilePathBrowse, "btSWFilePathBrowse");
            this.btSWFilePathBrowse.BackColor = System.Drawing.SystemColors.Menu;
            this.btSWFilePathBrowse.Name = "btSWFilePathBrowse";
            this.tooltipSWFilePath.SetToolTip(this.btSWFilePathBrowse, resources.GetString("btSWFilePathBrowse.ToolTip"));
            this.tooltipSEFilePath.SetToolTip(this.btSWFilePathBrowse, resources.GetString("btSWFilePathBrowse.ToolTip1"));
            this.btSWFilePathBrowse.UseVisualStyleBackColor = false;
            this.btSWFilePathBrowse.Click += new System.EventHandler(this.BtSWFilePathBrowse_Click);
            // 
            // btSEFilePathBrowse
            // 
            resources.ApplyResources(this.btSEFilePathBrowse, "btSEFilePathBrowse");
            this.btSEFilePathBrowse.BackColor = System.Drawing.SystemColors.Menu;
            this.btSEFilePathBrowse.Name = "btSEFilePathBrowse";
            this.tooltipSWFilePath.SetToolTip(this.btSEFilePathBrowse, resources.GetString("btSEFilePathBrowse.ToolTip"));
            this.tooltipSEFilePath.SetToolTip(this.btSEFilePathBrowse, resources.GetString("btSEFilePathBrowse.ToolTip1"));
            this.btSEFilePathBrowse.UseVisualStyleBackColor = false;
            this.btSEFilePathBrowse.Click += new System.EventHandler(this.BtSEFilePathBrowse_Click);
            // 
            // txtboxSEFilePath
            // 
            resources.ApplyResources(this.txtboxSEFilePath, "txtboxSEFilePath");
            this.txtboxSEFilePath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtboxSEFilePath.Name = "txtboxSEFilePath";
            this.txtboxSEFilePath.ReadOnly = true;
            this.tooltipSEFilePath.SetToolTip(this.txtboxSEFilePath, resources.GetString("txtboxSEFilePath.ToolTip"));
            this.tooltipSWFilePath.SetToolTip(this.txtboxSEFilePath, resources.GetString("txtboxSEFilePath.ToolTip1"));
            this.txtboxSEFilePath.TextChanged += new System.EventHandler(this.TxtboxSEFilePath_TextChanged);
            // 
            // lbSEMigratedFileName
            // 
            resources.ApplyResources(this.lbSEMigratedFileName, "lbSEMigratedFileName");
            this.lbSEMigratedFileName.Name = "lbSEMigratedFileName";
            this.tooltipSWFilePath.SetToolTip(this.lbSEMigratedFileName, resources.GetString("lbSEMigratedFileName.ToolTip"));
            this.tooltipSEFilePath.SetToolTip(this.lbSEMigratedFileName, resources.GetString("lbSEMigratedFileName.ToolTip1"));
            // 
            // btRunExecute
            // 
            resources.ApplyResources(this.btRunExecute, "btRunExecute");
            this.btRunExecute.BackColor = System.Drawing.SystemColors.Menu;
            this.btRunExecute.Name = "btRunExecute";
            this.tooltipSWFilePath.SetToolTip(this.btRunExecute, resources.GetString("btRunExecute.ToolTip"));
            this.tooltipSEFilePath.SetToolTip(this.btRunExecute, resources.GetString("btRunExecute.ToolTip1"));
            this.btRunExecute.UseVisualStyleBackColor = false;
            this.btRunExecute.Click += new System.EventHandler(this.BtExecute_Click);
            // 
            // btResetToDefault
            // 
            resources.ApplyResources(this.btResetToDefault, "btResetToDefault");
            this.btResetToDefault.Name = "btResetToDefault";
            this.tooltipSWFilePath.SetToolTip(this.btResetToDefault, resources.GetString("btResetToDefault.ToolTip"));
            this.tooltipSEFilePath.SetToolTip(this.btResetToDefault, resources.GetString("btResetToDefault.ToolTip1"));
            this.btResetToDefault.UseVisualStyleBackColor = true;
            this.btResetToDefault.Click += new System.EventHandler(this.BtResetToDefault_Click);
            // 
            // SEFolderBrowserDialog
            // 
            resources.ApplyResources(this.SEFolderBrowserDialog, "SEFolderBrowserDialog");
            this.SEFolderBrowserDialog.RootFolder = System.Environment.SpecialFolder.MyComputer;
            // 
            // SLDMATtoMtlConversion
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.Menu;
            this.Controls.Add(this.btResetToDefault);
            this.Controls.Add(this.btRunExecute);
            this.Controls.Add(this.btSEFilePathBrowse);
            this.Controls.Add(this.txtboxSEFilePath);
            this.Controls.Add(this.lbSEMigratedFileName);
            this.Controls.Add(this.btSWFilePathBrowse);
            this.Controls.Add(this.txtboxSWFilePath);
            this.Controls.Add(this.lbSWDatabaseFileName);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SLDMATtoMtlConversion";
            this.ShowIcon = false;
            this.tooltipSWFilePath.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.tooltipSEFilePath.SetToolTip(this, resources.GetString("$this.ToolTip1"));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SLDMATtoMtlConversion_FormClosing);
            this.Load += new System.EventHandler(this.SLDMATtoMtlConversion_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SLDMATtoMtlConversion_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Event Handlers-UI

        private void SLDMATtoMtlConversion_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing the form ends the whole process at once, so code after Application.Run in
            // Main never runs in UI mode. The form is disposed first: Mono's finalizers at exit
            // fail on a form whose message boxes it still owns.
            Dispose();
            System.Environment.Exit(0);
        }

        /// <summary>
        /// Lets the user pick the SolidWorks material database (*.sldmat) to be migrated.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtSWFilePathBrowse_Click(object sender, EventArgs e)
        {
            string defaultPath = "";
            if (!string.IsNullOrEmpty(txtboxSWFilePath.Text))
            {
                try
                {
                    defaultPath = Path.GetDirectoryName(txtboxSWFilePath.Text);  // Open Default Path
                }
                catch (Exception)
                { }
            }
            else
            {
                defaultPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            }

            SWOpenFileDialogBox.Title = Resource1.strMsg_OpenFile;
            SWOpenFileDialogBox.InitialDirectory = defaultPath;

            if (SWOpenFileDialogBox.ShowDialog() == DialogResult.OK)
            {
                txtboxSWFilePath.Text = SWOpenFileDialogBox.FileName;

                // Only paths containing ".sldmat" are accepted; anything else clears the box,
                // which also disables Run through the text-changed handler.
                if (txtboxSWFilePath.Text.Contains(".sldmat"))
                {
                    tooltipSWFilePath.SetToolTip(txtboxSWFilePath, txtboxSWFilePath.Text);
                }
                else
                {
                    MessageBox.Show(Resource1.strInvalidSWXMaterialFile, Resource1.strMsg_MaterialDBMigrationTitle, MessageBoxButtons.OK);
                    txtboxSWFilePath.Text = "";
                    tooltipSWFilePath.SetToolTip(txtboxSWFilePath, txtboxSWFilePath.Text);
                }
            }
        }

        /// <summary>
        /// Processes the GUI inputs and launches SE application with migration utility to convert
        /// migarted files attached with all associate metadata, graphics and rendering information.
        /// Once complete the UI state shows the done with requested operation status for reset.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtExecute_Click(object sender, EventArgs e)
        {
            if (txtboxSWFilePath.Text.Contains(".sldmat"))
            {
                // An empty output folder is allowed and means the Solid Edge default materials
                // folder is used.
                if (!Directory.Exists(txtboxSEFilePath.Text) && txtboxSEFilePath.Text != string.Empty)
                {
                    MessageBox.Show(Resource1.strMsg_InvalidSEFolderPath, Resource1.strMsg_MaterialDBMigrationTitle, MessageBoxButtons.OK);
                    return;
                }
                // These copies are what gets saved as the last-used paths after a successful run.
                _strTxtFrmUI_SE = txtboxSEFilePath.Text;
                _strTxtFrmUI_SW = txtboxSWFilePath.Text;
                Cursor.Current = Cursors.WaitCursor;
                inFilePath = txtboxSWFilePath.Text;
                mtlFilePath = txtboxSEFilePath.Text;
                btRunExecute.Enabled = false;
                // Reset before each run so a previous refusal to overwrite does not block this
                // one.
                bNoOverwrite = false;
                SWMaterialDatabaseMigrationToSE();
                // After a successful run the application exits, so the button is only re-enabled
                // when the user declined to overwrite.
                if (bNoOverwrite == true)
                {
                    btRunExecute.Enabled = true;
                }
            }
            else
            {
                MessageBox.Show(Resource1.strInvalidSWXMaterialFile, Resource1.strMsg_MaterialDBMigrationTitle, MessageBoxButtons.OK);
                btRunExecute.Enabled = false;
            }
        }

        public static bool IsWriteable(DirectoryInfo directory)
        {
            try
            {
                var rules = directory.GetAccessControl().GetAccessRules(true, true, typeof(SecurityIdentifier));
                var currentUser = WindowsIdentity.GetCurrent();
                bool writeAllow = false;
                string userSid = currentUser.User.Value;
                foreach (FileSystemAccessRule rule in rules)
                {
                    // --> this if for narrowing the effect of the permissions only for current user
                    if (rule.IdentityReference.ToString() != userSid && !currentUser.Groups.Contains(rule.IdentityReference))
                    {
                        continue;
                    }
                    // Any deny rule that touches a write right makes the folder count as not
                    // writable, whatever allow rules exist.
                    if (rule.FileSystemRights.HasFlag(FileSystemRights.Write) ||
                        rule.FileSystemRights.HasFlag(FileSystemRights.WriteAttributes) ||
                        rule.FileSystemRights.HasFlag(FileSystemRights.WriteData) ||
                        rule.FileSystemRights.HasFlag(FileSystemRights.AppendData))
                    {
                        if (rule.AccessControlType == AccessControlType.Deny) return false;
                    }
                    // Only an allow rule granting all write rights together marks the folder
                    // writable; a folder reached only through partial allow rules returns false.
                    if (rule.FileSystemRights.HasFlag(FileSystemRights.Write) &&
                        rule.FileSystemRights.HasFlag(FileSystemRights.WriteAttributes) &&
                        rule.FileSystemRights.HasFlag(FileSystemRights.WriteData) &&
                        rule.FileSystemRights.HasFlag(FileSystemRights.AppendData) &&
                        rule.AccessControlType == AccessControlType.Allow)
                    {
                        writeAllow = true;
                    }
                }
                return writeAllow;
            }
            catch (UnauthorizedAccessException)
            {

                return false;
            }
            catch (PlatformNotSupportedException)
            {
                // Without Windows access rules (Mono), no rule denies writing.
                return true;
            }
        }

        private void EnableOrDisableRunBtn()
        {
            // The button starts disabled and is enabled only if every check below passes, so every
            // early return leaves it off.
            btRunExecute.Enabled = false;
            string textBoxSW = txtboxSWFilePath.Text;
            string textBoxSE = txtboxSEFilePath.Text;
            // An entered SW path must point to an existing file
            if (!string.IsNullOrEmpty(textBoxSW))
            {
                if (!File.Exists(textBoxSW))
                {
                    return;
                }
            }
            // An entered SE path must be an existing, writable folder
            if (!string.IsNullOrEmpty(textBoxSE))
            {
                if (!Directory.Exists(textBoxSE))
                {
                    return;
                }
                // Check if the path is Writable
                if (!IsWriteable(new DirectoryInfo(textBoxSE)))
                {
                    MessageBox.Show(Resource1.strReadOnly, Resource1.strMsg_MaterialDBMigrationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Clearing the box raises TextChanged, which runs this method again with an
                    // empty output path.
                    txtboxSEFilePath.Text = "";
                    return;
                }
            }
            // Both SW path and SE path are set
            if (!string.IsNullOrEmpty(textBoxSW) && !string.IsNullOrEmpty(textBoxSE))
            {
                btRunExecute.Enabled = true;
            }
        }


        /// <summary>
        /// This event is used to set the tooltip text and enable the run button accordingly. 
        /// Whenever everything is set correctly which means both SW and SE path are mentioned,
        /// then enable the button by checking it is not empty
        /// </summary>
        /// <param name="e"> EventArgs </param>
        private void TxtboxSEFilePath_TextChanged(object sender, EventArgs e)
        {
            tooltipSEFilePath.SetToolTip(txtboxSEFilePath, txtboxSEFilePath.Text);
            EnableOrDisableRunBtn();
        }

        private void BtSEFilePathBrowse_Click(object sender, EventArgs e)
        {
            string defaultPath = "";
            if (!string.IsNullOrEmpty(txtboxSEFilePath.Text))
            {
                defaultPath = txtboxSEFilePath.Text;  // Open Default Path
            }
            else
            {
                defaultPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            }

            VistaStyleFolderBrowser.FolderSelectDialog dlg = new VistaStyleFolderBrowser.FolderSelectDialog();
            dlg.InitialDirectory = defaultPath;
            dlg.Title = Resource1.strMsg_SelectFolder;

            if (dlg.Show(this.Handle))
            {
                txtboxSEFilePath.Text = dlg.FileName;
                // The text-changed handler has already refused and cleared a folder that cannot
                // be written.
                if (txtboxSEFilePath.Text == string.Empty)
                {
                    return;
                }
                DirectoryInfo dirInfo = new DirectoryInfo(txtboxSEFilePath.Text);
                // Check write permissions
                if (!IsNetworkDirectoryWritable(txtboxSEFilePath.Text, false) || !IsWriteable(dirInfo))
                {
                    MessageBox.Show(Resource1.strReadOnly, Resource1.strMsg_MaterialDBMigrationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtboxSEFilePath.Text = "";
                    return;
                }
                tooltipSEFilePath.SetToolTip(txtboxSEFilePath, txtboxSEFilePath.Text);
            }
        }


        /// <summary>
        /// This event is used to set the tooltip text and enable the run button accordingly. 
        /// Whenever everything is set correctly which means both SW and SE path are mentioned,
        /// then enable the button by checking it is not empty
        /// </summary>
        /// <param name="e"> EventArgs </param>
        private void TxtboxSWFilePath_TextChanged(object sender, EventArgs e)
        {
            tooltipSWFilePath.SetToolTip(txtboxSWFilePath, txtboxSWFilePath.Text);
            EnableOrDisableRunBtn();
        }

        private void SLDMATtoMtlConversion_Load(object sender, EventArgs e)
        {
            string seOutputDir = "";
            string swInputPath = "";
            bool isFirstRun = false;
            // Read the settings for last used path.
            GetStoredPathFromLastRun(ref seOutputDir, ref swInputPath, ref isFirstRun);
            // Set it as default values for Textbox so that the ResetToDefault button will also reset to this instead of resetting to paths from SE and SW registry.
            txtboxSEFilePath.Text = seOutputDir;
            txtboxSWFilePath.Text = swInputPath;
            EnableOrDisableRunBtn();
        }

        /// <summary>
        /// Read the app installation path to determine the default
        /// output folder
        /// </summary>
        /// <returns>outputfolderpath</returns>
        private string GetOutputDirFromSEMaterialPath()
        {
            string strSEPath = "";
            try{
                bool bIsSELaunched = false;
                // Solid Edge is quit here only if this method started it, so an instance already
                // used by the migration stays open.
                if (application == null)
                {
                    startSE();
                    bIsSELaunched = true;
                }

                if (application == null)
                {
                    MessageBox.Show(Resource1.strMsg_SolidEdgeNotStarted, Resource1.strMsg_MaterialDBMigrationTitle, MessageBoxButtons.OK);
                    return "";
                }
                // The registry path is kept for the registry read and write methods, which combine
                // it with their key path.
                _strSERegistryPath = application.RegistryPath;

                application.GetMaterialTable().GetMaterialsFolderPath(out strSEPath);
                if (bIsSELaunched)
                {
                    quitUtility();
                    application = null;
                }
            }
            catch { }
            return strSEPath;
        }


        /// <summary>
        /// Gets the path of the material database from SolidWorks, to find the input path.
        /// </summary>
        /// <returns></returns>
        private string GetMaterialFilePathFromSW()
        {
            string strInputMaterialFilePath = "";
            try
            {
                //Get SW instance
                SldWorks swApp = null;
                // Return the reference to the running instance of an object.
                bool bIsAppRunning = false;
                try
                {
                    // A running SOLIDWORKS is reused; otherwise a new one is started and, as
                    // recorded by bIsAppRunning, closed again at the end.
                    swApp = (SldWorks)Marshal.GetActiveObject("SldWorks.Application");
                    if (swApp != null)
                    {
                        bIsAppRunning = true;
                    }
                }
                catch (Exception) //when SolidWorks is not running
                {
                    //Return the object associated with a specified program identifier (progID) CLSID of SW.
                    swApp = (SldWorks)Activator.CreateInstance(Type.GetTypeFromProgID("SldWorks.Application"));
                }

                // A running SOLIDWORKS is the user's session and stays visible; only one started
                // here is hidden.
                if (!bIsAppRunning)
                {
                    swApp.Visible = false;
                }
                // Wait for the startup to complete
                System.Threading.Thread.Sleep(1000);
                // Retrieve the path to the installed SolidWorks executable.
                swApp.GetExecutablePath();

                // Get Material Database
                int count = swApp.GetMaterialDatabaseCount();
                object materialDBArray = swApp.GetMaterialDatabases();

                // Constants for material database name
                string sldMtlDBToSearch = Resource1.strMaterialName_SldMaterial;
                string dinMtlDBToSearch = Resource1.strMaterialName_Din;

                // Variables to hold material database paths
                string sldMtlDBTemp = "";
                string dinMtlDBTemp = "";
                string otherMtlDBTemp = "";

                // Convert strings to uppercase for comparison.
                sldMtlDBToSearch = sldMtlDBToSearch.ToUpper();
                dinMtlDBToSearch = dinMtlDBToSearch.ToUpper();

                // Loop through array of material database paths
                for (int i = 0; i < count; i++)
                {
                    // GetMaterialDatabases is treated as an object array of path strings with at
                    // least count entries.
                    string dbpath = ((string)((object[])materialDBArray)[i]);
                    string dbName = Path.GetFileName(dbpath);
                    dbName = dbName.ToUpper();

                    // Names are compared in upper case so the match ignores case.
                    if (String.Equals(dbName, sldMtlDBToSearch))
                    {
                        sldMtlDBTemp = dbpath;
                    }
                    else if (String.Equals(dbName, dinMtlDBToSearch))
                    {
                        dinMtlDBTemp = dbpath;
                    }
                    else
                    {
                        // Any other database is kept as fallback.
                        otherMtlDBTemp = dbpath;
                    }
                }


                // Prefer the SolidWorks materials database, then the DIN database.
                if (!String.IsNullOrEmpty(sldMtlDBTemp))
                {
                    strInputMaterialFilePath = sldMtlDBTemp;
                }
                else if (!String.IsNullOrEmpty(dinMtlDBTemp))
                {
                    strInputMaterialFilePath = dinMtlDBTemp;
                }
                else
                {
                    strInputMaterialFilePath = otherMtlDBTemp;
                }

                // Only an instance started here is closed, so a user's open SOLIDWORKS session is
                // left running.
                if (!bIsAppRunning)
                {
                    if (swApp != null)
                    {
                        swApp.ExitApp();
                        swApp = null;
                    }
                }
            }
            catch { MessageBox.Show(Resource1.strMsg_SolidWorksNotStarted, Resource1.strMsg_MaterialDBMigrationTitle, MessageBoxButtons.OK); }
            return strInputMaterialFilePath;
        }

        /// <summary>
        /// Reads the paths used in the last migration from the registry.
        /// </summary>
        /// <param name="strDirOutputFromSE"></param>
        /// <param name="strMaterialPathfFromSW"></param>
        /// <param name="isFound"></param>
        private void GetStoredPathFromLastRun_RegistryBackup(ref string strDirOutputFromSE, ref string strMaterialPathfFromSW, ref bool isFound)
        {
            strDirOutputFromSE = "";
            strMaterialPathfFromSW = "";
            isFound = false;
            try
            {
                string strTempKeyPath = _strSERegistryPath + Resource1.strKeyPathMtlConversion;
                // Retrieves one or all of the value strings is associated with a subkey.
                RegistryKey hkcuKey = Registry.CurrentUser.OpenSubKey(strTempKeyPath);
                if (hkcuKey == null)
                {
                    return;
                }
                string strPath_SE = "";
                string strPath_SW = "";
                // Retrieves the key/value pair specified by the key
                if (hkcuKey != null)
                {
                    // ToString on a missing value throws, which the catch turns into empty paths
                    // and isFound false; the null checks below therefore never see null.
                    strPath_SE = hkcuKey.GetValue(Resource1.strRegName_Path_SE).ToString();
                    strPath_SW = hkcuKey.GetValue(Resource1.strRegName_Path_SW).ToString();
                    hkcuKey.Close();
                }

                if (strPath_SE != null)
                {
                    strDirOutputFromSE = strPath_SE;
                }

                if (strPath_SW != null)
                {
                    strMaterialPathfFromSW = strPath_SW;
                }

                if (strPath_SE != null && strPath_SW != null)
                {
                    isFound = true;
                }
            }
            catch { }
        }

        /// <summary>
        /// Reads user settings for obtaining recent run paths stored for SE and SW.
        /// Flag isFound indicates if it is a subsequent run.
        /// </summary>
        /// <param name="strDirOutputFromSE"></param>
        /// <param name="strMaterialPathfFromSW"></param>
        /// <param name="isFound"></param>
        private void GetStoredPathFromLastRun(ref string strDirOutputFromSE, ref string strMaterialPathfFromSW, ref bool isFound)
        {
            strDirOutputFromSE = "";
            strMaterialPathfFromSW = "";
            isFound = false;
            try
            {
                // isFound is false only on the first run, before any successful migration has
                // saved settings.
                if (Properties.Settings.Default.IsFirstRun == true)
                {
                    isFound = false;
                }
                else
                {
                    isFound = true;
                }

                strDirOutputFromSE = Properties.Settings.Default.MATERIAL_DB_SE_PATH;
                strMaterialPathfFromSW = Properties.Settings.Default.MATERIAL_DB_SWX_PATH;
            }
            catch { }
        }

        /// <summary>
        /// Write the paths of SE and SW to the registry for future run.
        /// </summary>
        private static void SetPathForCurrentRun_RegistryBackup()
        {
            try
            {
                string strTempKeyPath = _strSERegistryPath + Resource1.strKeyPathMtlConversion;
                RegistryKey hkcuKey = Registry.CurrentUser.OpenSubKey(strTempKeyPath, true);
                if (hkcuKey == null)
                {
                    hkcuKey = Registry.CurrentUser.CreateSubKey(strTempKeyPath);
                }

                if (hkcuKey != null)
                {
                    // Set Registry value Path_SE of Key(which includes full SE registry path + Key path present in resource) as _strTxtFrmUI_SE (txtboxSEFilePath.Text)
                    hkcuKey.SetValue(Resource1.strRegName_Path_SE, _strTxtFrmUI_SE);
                    // Set Registry value Path_SW of Key(which includes full SE registry path + Key path present in resource) as _strTxtFrmUI_SW (txtboxSWFilePath.Text)
                    hkcuKey.SetValue(Resource1.strRegName_Path_SW, _strTxtFrmUI_SW);
                    hkcuKey.Close();
                }
            }
            catch { }
        }

        /// <summary>
        /// Write the paths of SE and SW to the user settings for future run.
        /// </summary>
        private static void SetPathForCurrentRun()
        {
            try
            {
                Properties.Settings.Default.MATERIAL_DB_SE_PATH = _strTxtFrmUI_SE;
                Properties.Settings.Default.MATERIAL_DB_SWX_PATH = _strTxtFrmUI_SW;
                // Clearing IsFirstRun marks the stored paths as coming from a completed run.
                Properties.Settings.Default.IsFirstRun = false;
                Properties.Settings.Default.Save();
            }
            catch { }
        }
        /// <summary>
        /// This action is used to reset the paths of SW and SE to install path. In SolidWorks format where materials
        /// are stored.  
        /// </summary>
        /// <param name="sender"> Button Reset to Default </param>
        /// <param name="e"> EventArgs </param>
        private void BtResetToDefault_Click(object sender, EventArgs e)
        {
            string strDirOutputFromSE = "";
            string strMaterialPathfFromSW = "";
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Read the app installation path to determine the default output folder
                strDirOutputFromSE = GetOutputDirFromSEMaterialPath();
                // Get Material Database in SolidWorks
                strMaterialPathfFromSW = GetMaterialFilePathFromSW();
                // GetFullPath throws on an empty path, which the catch absorbs, leaving the input
                // box empty when no database was found.
                strMaterialPathfFromSW = Path.GetFullPath(strMaterialPathfFromSW);
                Cursor.Current = Cursors.Default;
            }
            catch (Exception){}
            txtboxSEFilePath.Text = strDirOutputFromSE;
            txtboxSWFilePath.Text = strMaterialPathfFromSW;
            EnableOrDisableRunBtn();
        }

        /// <summary>
        /// Validates the SW and SE paths when the SW path box loses focus.
        /// </summary>
        /// <param name="sender">  </param>
        /// <param name="e"> EventArgs </param>
        private void TxtBoxSWFilePath_LeaveFocus(object sender, EventArgs e)
        {
            string strTextSWPath = txtboxSWFilePath.Text;
            string strTextSEPath = txtboxSEFilePath.Text;

            // Checks if any changes is made into the SW source file, if so it checks for validity of the new path.
            // Validity of the changes are:
            // 1- The file is of format .sldmat
            // 2- The file exists

            if (!string.IsNullOrEmpty(strTextSWPath))
            {
                if (!strTextSWPath.EndsWith(Resource1.strExtension_SLDMAT))
                {
                    MessageBox.Show(Resource1.strInvalidSWXMaterialFile, Resource1.strMsg_MaterialDBMigrationTitle, MessageBoxButtons.OK);
                    return;
                }
                if (!File.Exists(strTextSWPath))
                {
                    MessageBox.Show(Resource1.strImproperDoc + "\n" + strTextSWPath, Resource1.strDocumentErrorTitle, MessageBoxButtons.OK);
                    return;
                }
            }

            // Checks if any illegal path was entered to the output provided by user
            // Validity of this output path is given to the checks of:
            // 1- The path is not empty
            if (!string.IsNullOrEmpty(strTextSEPath))
            {
                // If the user decided to change the output path. Then it checks for the following condition
                // is the path exists.
                if (!Directory.Exists(strTextSEPath))
                {
                    MessageBox.Show(Resource1.strImproperDoc + "\n" + strTextSEPath, Resource1.strDocumentErrorTitle, MessageBoxButtons.OK);
                    return;
                }
                // is the path-user-changed-to-writable
                if (!IsWriteable(new DirectoryInfo(strTextSEPath)))
                {
                    MessageBox.Show(Resource1.strReadOnly, Resource1.strMsg_MaterialDBMigrationTitle, MessageBoxButtons.OK);
                    return;
                }
            }
        }

        /// <summary>
        /// Exits if ESC key is pressed along with other actions of closing the application
        /// Handled in generic way for all keys.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SLDMATtoMtlConversion_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                //Close the application when ESC key is pressed.
                case Keys.Escape:
                    // Solid Edge is quit before closing so no hidden instance is left running
                    // after Escape.
                    if (application != null)
                    {
                        quitUtility();
                        application = null;
                    }
                    Close();
                    break;

            }
        }
        /// <summary>
        /// Determines if a file can be created in the given directory
        /// </summary>
        /// <param name="dirPath"> Directory path to be checked for</param>
        /// <param name="throwIfFails"> Set as True if throwing is required </param>
        /// <returns></returns>
        public bool IsNetworkDirectoryWritable(string dirPath, bool throwIfFails = false)
        {
            try
            {
                // A one-byte file with a random name is created and deleted on close, proving the
                // folder accepts new files, including network folders whose access rules may not
                // show this.
                using (var fs = File.Create(
                    Path.Combine(dirPath, Path.GetRandomFileName()),
                    1,
                    FileOptions.DeleteOnClose))
                {
                }
                return true;
            }
            catch
            {
                if (throwIfFails)
                    throw;
                else
                    return false;
            }
        }
    }
    #endregion

}
