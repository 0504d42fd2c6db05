namespace BelneLia.Exchange.EquipmentSelection.Tests
{
    using System;
    using System.IO;
    using Xunit;

    /// <summary>
    /// Tests of the loader on a copy of the stand-in tool's folder, as a host uses it.
    /// </summary>
    public class EquipmentSelectionLoaderTests : IDisposable
    {
        /// <summary>
        /// The temporary tool folder.
        /// </summary>
        private readonly string _ToolFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        /// <summary>
        /// The domain the loader runs in.
        /// </summary>
        private AppDomain _ToolDomain;

        /// <summary>
        /// Initializes a new instance of the <see cref="EquipmentSelectionLoaderTests"/> class with a tool folder that holds this library.
        /// </summary>
        public EquipmentSelectionLoaderTests()
        {
            Directory.CreateDirectory(_ToolFolder);
            // Without this library in the folder, the loader cannot be created in the tool domain.
            CopyBuilt("BelneLia.Exchange.EquipmentSelection.dll", "BelneLia.Exchange.EquipmentSelection.dll");
        }

        /// <summary>
        /// The tool gives its result and the cookie when it returns one, and nothing on Cancel.
        /// </summary>
        [Fact]
        public void GetSelectionResultReturnsResultOnlyWithCookie()
        {
            CopyBuilt("SelectionTool.dll", "SelectionTool.dll");
            EquipmentSelectionLoader loader = CreateLoaderInToolDomain();
            Assert.True(loader.LoadSelectionTool(_ToolFolder));

            string xml = "<Root><AdditionalParameters><BusinessParameter CodeName=\"Flow Rate\" DisplayName=\"Flow\" Value=\"12\"/></AdditionalParameters></Root>";
            string result = loader.GetSelectionResult(new StartContext(xml, "anna", "OK"), IntPtr.Zero);
            Assert.Equal("<SelectionResult UserName=\"anna\"><BusinessParameter CodeName=\"Flow Rate\" DisplayName=\"Flow\" Value=\"12\" /></SelectionResult>", result);
            Assert.Equal("OK", loader.GetCookie());

            // An empty cookie plays Cancel: no result, and the stored cookie is cleared too.
            Assert.Equal(string.Empty, loader.GetSelectionResult(new StartContext(xml, "anna", string.Empty), IntPtr.Zero));
            Assert.Equal(string.Empty, loader.GetCookie());
        }

        /// <summary>
        /// A missing folder, and one with only this library, hold no tool.
        /// </summary>
        [Fact]
        public void LoadSelectionToolGivesFalseWithoutTool()
        {
            EquipmentSelectionLoader loader = CreateLoaderInToolDomain();
            // A missing folder throws inside the search, and that failure is reported as false.
            Assert.False(loader.LoadSelectionTool(Path.Combine(_ToolFolder, "missing")));
            // A folder with only this library fails because the interface's own assembly is
            // skipped.
            Assert.False(loader.LoadSelectionTool(_ToolFolder));
            // After failed loads no tool is kept, so no dialog runs and the result is empty.
            Assert.Equal(string.Empty, loader.GetSelectionResult(new StartContext(string.Empty, "anna", "OK"), IntPtr.Zero));
        }

        /// <summary>
        /// A tool that stands in the folder as an executable is found too, past a library that is not managed code.
        /// </summary>
        [Fact]
        public void LoadSelectionToolFindsToolInExe()
        {
            // Copied under an .exe name so that only the EXE pass can find it.
            CopyBuilt("SelectionTool.dll", "SelectionTool.exe");
            // Not an assembly, so the DLL pass must skip it rather than fail.
            File.WriteAllBytes(Path.Combine(_ToolFolder, "Native.dll"), new byte[64]);
            EquipmentSelectionLoader loader = CreateLoaderInToolDomain();
            Assert.True(loader.LoadSelectionTool(_ToolFolder));
            // Empty parameter XML gives no BusinessParameter children.
            Assert.Equal("<SelectionResult UserName=\"anna\" />", loader.GetSelectionResult(new StartContext(string.Empty, "anna", "OK"), IntPtr.Zero));
        }

        /// <summary>
        /// Unloads the tool domain and removes the tool folder.
        /// </summary>
        public void Dispose()
        {
            if (_ToolDomain != null)
            {
                // The domain is unloaded first so the files it loaded are released before the
                // folder is deleted.
                AppDomain.Unload(_ToolDomain);
            }

            Directory.Delete(_ToolFolder, true);
        }

        /// <summary>
        /// Copies a file of the test's build output into the tool folder.
        /// </summary>
        /// <param name="name">Name of the built file.</param>
        /// <param name="copyName">Name of the copy.</param>
        private void CopyBuilt(string name, string copyName)
        {
            string buildFolder = Path.GetDirectoryName(new Uri(typeof(EquipmentSelectionLoaderTests).Assembly.CodeBase).LocalPath);
            File.Copy(Path.Combine(buildFolder, name), Path.Combine(_ToolFolder, copyName));
        }

        /// <summary>
        /// Creates a loader in an application domain of the tool folder, as a host does.
        /// </summary>
        /// <returns>The loader.</returns>
        private EquipmentSelectionLoader CreateLoaderInToolDomain()
        {
            AppDomainSetup setup = new AppDomainSetup();
            setup.ApplicationBase = _ToolFolder;
            // Only the last domain is kept for Dispose, so each test creates one.
            _ToolDomain = AppDomain.CreateDomain("EquipmentSelectionTool", null, setup);
            return (EquipmentSelectionLoader)_ToolDomain.CreateInstanceAndUnwrap(
                typeof(EquipmentSelectionLoader).Assembly.FullName,
                typeof(EquipmentSelectionLoader).FullName);
        }
    }
}
