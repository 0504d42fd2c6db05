namespace BelneLia.Exchange.EquipmentSelection
{
    using System;
    using System.IO;
    using System.Reflection;

    /// <summary>
    /// Loads an equipment selection tool and shows it.
    /// </summary>
    public class EquipmentSelectionLoader : MarshalByRefObject
    {
        /// <summary>
        /// The tool instance.
        /// </summary>
        private IEquipmentSelection _ToolInstance;

        /// <summary>
        /// The tool cookie   - it has some value if user pressed 'OK' button on tool
        ///                   - it is string.Empty if user pressed Cancel button on tool        
        /// </summary>
        private string _Cookie = string.Empty;

        /// <summary>
        /// Initializes a new instance of the EquipmentSelectionLoader class.
        /// </summary>
        public EquipmentSelectionLoader()
        {
            _ToolInstance = null;
        }

        /// <summary>
        /// The load selection tool. Load the tool with the defined path
        /// </summary>
        /// <param name="pathOfTool">
        /// The path of tool.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool LoadSelectionTool(string pathOfTool)
        {
            // Cleared first so that a failed load returns false and leaves no earlier tool in use.
            _ToolInstance = null;
            try
            {
                Type toolType = null;
                Assembly toolAsm = GetToolAssembly(pathOfTool, out toolType);
                if (toolAsm != null)
                {
                    // The tool's own .config becomes this domain's configuration file, but only
                    // when one exists next to the tool assembly.
                    if (File.Exists(toolAsm.Location + ".config"))
                    {
                        AppDomain.CurrentDomain.SetData("APP_CONFIG_FILE", toolAsm.Location + ".config");
                    }

                    // The instance is created from the assembly resolved by its full name in this
                    // domain, not from the file object returned by LoadFile.
                    AppDomain.CurrentDomain.Load(toolAsm.GetName());
                    // An object that is not IEquipmentSelection gives null, and so false.
                    _ToolInstance = AppDomain.CurrentDomain.CreateInstanceAndUnwrap(toolAsm.FullName, toolType.FullName) as IEquipmentSelection;
                }
            }
            catch (Exception)
            {
            }

            return _ToolInstance != null;
        }

        /// <summary>
        /// Show selection tool and return XML result by passing context of application.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="mainWindowHandler">
        /// Handle of parent window. Derive object can use it as parent window when show an tool. If this parameter gets IntPtr.Zero, tool will be independent window.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string GetSelectionResult(StartContext context, IntPtr mainWindowHandler)
        {
            string toolResult = string.Empty;
            // With no tool loaded, no dialog is shown and the result is empty.
            if (_ToolInstance != null)
            {
                _ToolInstance.SetContext(context);
                // The cookie is kept even when empty, so GetCookie always reports the last dialog.
                // An empty or null cookie means no result is fetched.
                _Cookie = _ToolInstance.ShowDialog(mainWindowHandler);
                if (!string.IsNullOrEmpty(_Cookie))
                {
                    toolResult = _ToolInstance.GetResult();
                }
            }

            return toolResult;
        }

        /// <summary>
        /// The get cookie.
        /// </summary>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string GetCookie()
        {
            return _Cookie;
        }

        /// <summary>
        /// Gets Tool Assembly from path.
        /// </summary>
        /// <param name="path">Path of tool.</param>
        /// <param name="typeTool">Tool interface.</param>
        /// <returns>Returns Derive Tool Assembly</returns>
        private static Assembly GetToolAssembly(string path, out Type typeTool)
        {
            Assembly toolAsm = null;
            typeTool = null;
            string toolPath = string.Empty;
            try
            {
                DirectoryInfo currentDirectory = new DirectoryInfo(path);

                // DLL
                FileInfo[] files = currentDirectory.GetFiles("*.dll", System.IO.SearchOption.TopDirectoryOnly);
                foreach (FileInfo file in files)
                {
                    Assembly tmpAsm = null;
                    try
                    {
                        // A file that is not a managed assembly throws BadImageFormatException and
                        // is skipped.
                        tmpAsm = Assembly.LoadFile(file.FullName);
                    }
                    catch (BadImageFormatException)
                    {
                    }

                    // This library is skipped because its own interface is assignable to itself
                    // and would otherwise be taken as the tool.
                    if (tmpAsm != null && tmpAsm.FullName != typeof(IEquipmentSelection).Assembly.FullName)
                    {
                        foreach (Type type in tmpAsm.GetTypes())
                        {
                            if (typeof(IEquipmentSelection).IsAssignableFrom(type))
                            {
                                // A non-empty toolPath marks the tool as found and stops both
                                // loops.
                                toolPath = file.FullName;
                                toolAsm = tmpAsm;
                                typeTool = type;
                                break;
                            }
                        }

                        if (!string.IsNullOrEmpty(toolPath))
                        {
                            break;
                        }
                    }
                }

                // EXE
                if (string.IsNullOrEmpty(toolPath))
                {
                    files = currentDirectory.GetFiles("*.exe", System.IO.SearchOption.TopDirectoryOnly);
                    foreach (FileInfo file in files)
                    {
                        Assembly tmpAsm = null;
                        try
                        {
                            tmpAsm = Assembly.LoadFile(file.FullName);
                        }
                        catch (BadImageFormatException)
                        {
                        }

                        if (tmpAsm != null && tmpAsm.FullName != typeof(IEquipmentSelection).Assembly.FullName)
                        {
                            foreach (Type type in tmpAsm.GetTypes())
                            {
                                if (typeof(IEquipmentSelection).IsAssignableFrom(type))
                                {
                                    toolPath = file.FullName;
                                    toolAsm = tmpAsm;
                                    typeTool = type;
                                    break;
                                }
                            }

                            if (!string.IsNullOrEmpty(toolPath))
                            {
                                break;
                            }
                        }
                    }
                }

                if (string.IsNullOrEmpty(toolPath))
                {
                    toolAsm = null;
                }
            }
            catch (Exception ex)
            {
                toolPath = string.Empty;
                toolAsm = null;
                // Any other failure, such as a missing folder or a type that cannot be loaded,
                // aborts the whole search.
                throw new ApplicationException("1003::Error when loading assembly, " + ex.Message);
            }

            return toolAsm;
        }

        /// <summary>
        /// Returns null so that the lease is permanent when used over remoting.
        /// </summary>  
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
