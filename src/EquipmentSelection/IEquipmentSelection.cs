namespace BelneLia.Exchange.EquipmentSelection
{
    using System;

    /// <summary>
    /// Interface of tools
    /// </summary>
    public interface IEquipmentSelection
    {
        /// <summary>
        /// Set Context.
        /// </summary>
        /// <param name="startContext">Start Context.</param>
        void SetContext(StartContext startContext);

        /// <summary>
        /// Show Tool as dialog.
        /// </summary>
        /// <param name="parentWindow">Handle of the parent window used when the dialog is shown.</param>
        /// <returns>Cookie value; empty when the dialog was cancelled.</returns>
        string ShowDialog(IntPtr parentWindow);

        /// <summary>
        /// Return the result of the tool.
        /// </summary>
        /// <returns>Result XML of the tool.</returns>
        string GetResult();
    }
}
