namespace RenbeTra.Automation
{
    /// <summary>
    /// Texts and names the automation layer shows or looks up.
    /// </summary>
    public static class StringResources
    {
        /// <summary>
        /// {0} is the diagram name.
        /// </summary>
        public const string CloseSaveWarning = "The diagram '{0}' has unsaved changes. Close it anyway?";
        /// <summary>
        /// {0} is the project name.
        /// </summary>
        public const string SaveChangesQuestion = "Save the changes to '{0}'?";
        public const string ToolBoxPointerName = "Pointer";
        public const string ToolBoxPointerIcon = "Pointer";
    }
}
