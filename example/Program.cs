namespace BelneLia.Exchange.EquipmentSelection.Example
{
    using System;
    using System.IO;

    /// <summary>
    /// Starts a selection tool as a host application does and prints its answer.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Runs the tool of a folder on a parameters file.
        /// </summary>
        /// <param name="args">The tool folder, the parameters XML file and an optional cookie.</param>
        /// <returns>0 when a tool was loaded, else 1.</returns>
        public static int Main(string[] args)
        {
            // The tool folder becomes the new domain's base, so the loader and the tool's own
            // assemblies are resolved from that folder.
            string toolFolder = Path.GetFullPath(args[0]);
            AppDomainSetup setup = new AppDomainSetup();
            setup.ApplicationBase = toolFolder;
            // All tool code runs in this separate domain rather than the host's.
            AppDomain toolDomain = AppDomain.CreateDomain("EquipmentSelectionTool", null, setup);
            EquipmentSelectionLoader loader = null;
            try
            {
                // The loader is created inside the tool domain, so the host only holds a proxy.
                // This fails with FileNotFoundException unless this library is in the tool folder.
                loader = (EquipmentSelectionLoader)toolDomain.CreateInstanceAndUnwrap(
                    typeof(EquipmentSelectionLoader).Assembly.FullName,
                    typeof(EquipmentSelectionLoader).FullName);
            }
            catch (FileNotFoundException)
            {
                // A folder without this library holds no tool.
            }

            if (loader == null || !loader.LoadSelectionTool(toolFolder))
            {
                Console.WriteLine("No selection tool loaded from " + toolFolder);
                return 1;
            }

            string cookie = args.Length > 2 ? args[2] : string.Empty;
            StartContext context = new StartContext(File.ReadAllText(args[1]), Environment.UserName, cookie);
            // IntPtr.Zero gives the tool no parent window.
            Console.WriteLine("Result: " + loader.GetSelectionResult(context, IntPtr.Zero));
            Console.WriteLine("Cookie: " + loader.GetCookie());
            return 0;
        }
    }
}
