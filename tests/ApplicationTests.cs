/*
 * xUnit tests that drive the static _Application through its event hooks. The constructor
 * subscribes handlers that answer message boxes, save dialogs and diagram selection from fields
 * each test sets, then starts a new project. Dispose unhooks the handlers, clears the dirty flag
 * so the closing New has no unsaved changes to ask about, and starts afresh. The tests check
 * diagram creation, saving, unsaved-change prompts, plugin loading, trace output and help menu
 * buttons.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using RenbeTra.Automation;
using RenbeTra.Automation.Helper;
using RenbeTra.Automation.Plugin;
using RenbeTra.ObjectModel;
using RenbeTra.ObjectModel.Base;
using RenbeTra.UI;
using TD.SandBar;
using Xunit;

namespace RenbeTra.Tests
{
    /// <summary>
    /// _Application holds one project per process, so the tests that use it run one at a time.
    /// </summary>
    [CollectionDefinition("Application", DisableParallelization = true)]
    public class ApplicationCollection { }

    [Collection("Application")]
    public class ApplicationTests : IDisposable
    {
        /// <summary>
        /// Every message box is answered with this value, and _Asked counts how many were shown.
        /// </summary>
        private DialogResult _Answer = DialogResult.None;
        private int _Asked;
        /// <summary>
        /// Given to Save through the save dialog hook; it stays null unless a test sets it.
        /// </summary>
        private string _FileName;
        /// <summary>
        /// Returned by the diagram selection hook; null acts as the user cancelling the choice.
        /// </summary>
        private Diagram _Chosen;

        public ApplicationTests()
        {
            _Application.OnShowMessageBox += Answer;
            _Application.OnShowFileSaveDialog += FileName;
            _Application.OnShowDiagramSelection += Choose;
            _Application.New();
        }

        public void Dispose()
        {
            _Application.OnShowMessageBox -= Answer;
            _Application.OnShowFileSaveDialog -= FileName;
            _Application.OnShowDiagramSelection -= Choose;
            _Application.Project.IsDirty = false;
            _Application.New();
        }

        private DialogResult Answer(MessageBoxEventArgument e) { _Asked++; return _Answer; }
        private string FileName() { return _FileName; }
        private Diagram Choose(DiagramTypeEnum type) { return _Chosen; }

        /// <summary>
        /// _Chosen must be set before the call, because NewDiagram takes its diagram from the
        /// OnShowDiagramSelection handler.
        /// </summary>
        private Diagram AddDiagram(string name)
        {
            _Chosen = new Diagram(name, DiagramTypeEnum.UseCase, null);
            return _Application.NewDiagram(DiagramTypeEnum.UseCase);
        }

        [Fact]
        public void NewDiagramAddsTheChosenDiagramAndCancelAddsNothing()
        {
            Diagram diagram = AddDiagram("Ordering");

            Assert.Same(diagram, _Application.Project.Diagrams["Ordering"]);

            // With the selection cancelled, NewDiagram returns null and the project keeps its
            // single diagram.
            _Chosen = null;
            Assert.Null(_Application.NewDiagram(DiagramTypeEnum.UseCase));
            Assert.Equal(1, _Application.Project.Diagrams.Count);
        }

        [Fact]
        public void SaveRecordsThePathAndMarksTheProjectCleanAndOpeningAMissingFileFails()
        {
            AddDiagram("Ordering");
            // A fresh name in the temp folder keeps runs from clashing; the save hook hands it to
            // Save.
            _FileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xmu");
            try
            {
                _Application.Save();
                Assert.Equal(_FileName, _Application.Project.Path);
                Assert.False(_Application.Project.IsDirty);
            }
            finally
            {
                // The file is deleted even if an assertion fails, so the Open below targets a
                // missing path and must return false.
                File.Delete(_FileName);
            }
            Assert.False(_Application.Open(_FileName));
        }

        [Fact]
        public void NewOpenAndQuitAskAboutUnsavedChangesAndCancelKeepsTheProject()
        {
            AddDiagram("Ordering");
            bool quit = false;
            _Application.QuitHandler onQuit = () => quit = true;
            _Application.OnQuit += onQuit;
            try
            {
                // With Cancel, New, Open and Quit each stop after asking, so the diagram stays and
                // OnQuit is not raised.
                _Answer = DialogResult.Cancel;
                _Application.New();
                _Application.Open();
                Assert.False(_Application.Quit());
                Assert.False(quit);
                Assert.Equal(1, _Application.Project.Diagrams.Count);

                _Answer = DialogResult.No;
                Assert.True(_Application.Quit());
                Assert.True(quit);
                _Application.New();
                Assert.Equal(0, _Application.Project.Diagrams.Count);
                // Five asks are expected: the three cancelled calls, then Quit and the last New,
                // both answered No.
                Assert.Equal(5, _Asked);
            }
            finally
            {
                _Application.OnQuit -= onQuit;
            }
        }

        /// <summary>
        /// The counts are static, so they add up over every instance the plugin manager creates.
        /// </summary>
        private class CountedPlugin : IPlugin
        {
            public static int Created, Loaded;
            public CountedPlugin() { Created++; }
            public void Load() { Loaded++; }
            public void Unload() { }
        }

        [Fact]
        public void LoadingPluginsSkipsADisabledEntry()
        {
            string path = WinFormsUtility.FullPath("Plugins.xml");
            string shipped = File.ReadAllText(path);
            // The type name names the test assembly, so the manager can resolve the type there.
            string type = typeof(CountedPlugin).FullName + ", RenbeTra.Tests";
            // The shipped Plugins.xml is replaced by one enabled and one disabled entry of the
            // same type, then restored in finally.
            File.WriteAllText(path, "<plugins><plugin name=\"On\" enabled=\"true\" type=\"" + type + "\"/>"
                + "<plugin name=\"Off\" enabled=\"false\" type=\"" + type + "\"/></plugins>");
            try
            {
                PluginManager manager = new PluginManager();
                manager.Init();
                manager.Load();
            }
            finally
            {
                File.WriteAllText(path, shipped);
            }
            // (1, 1) shows that the disabled entry was neither constructed nor loaded.
            Assert.Equal((1, 1), (CountedPlugin.Created, CountedPlugin.Loaded));
        }

        [Fact]
        public void TraceOutputIsShownInTheOutputWindow()
        {
            // Restoring this copy afterwards drops whatever listener ctlOutput added.
            TraceListener[] listeners = new TraceListener[Trace.Listeners.Count];
            Trace.Listeners.CopyTo(listeners, 0);
            try
            {
                using (ctlOutput output = new ctlOutput())
                {
                    Trace.WriteLine("Saved");
                    Assert.Contains("Saved", output.Controls[0].Text);
                }
            }
            finally
            {
                Trace.Listeners.Clear();
                Trace.Listeners.AddRange(listeners);
            }
        }

        [Fact]
        public void EachHelpMenuItemUpdatesItsOwnButton()
        {
            // The count is recorded so the menus that BuildMenuObjectModel adds to the shared
            // application menu can be removed afterwards.
            int menus = _Application.Menu.Count;
            ctlTop top = new ctlTop();
            try
            {
                // The menu half of ctlTop.Initialize, which leaves no handler on the application.
                typeof(ctlTop).GetMethod("BuildMenuObjectModel", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(top, null);
                Automation.MenuItem website = _Application.Menu["Help"].Items["Website"];
                website.Title = "Home page";
                // Only the Website button should take the new title, while the About button keeps
                // its text.
                website.NotifyChange(ItemBase.NOTIFICATION_PROPERTY_CHANGE);

                // Each menu item's Tag holds the MenuButtonItem built for it.
                Assert.Equal(("&About...", "Home page"),
                    (((MenuButtonItem)_Application.Menu["Help"].Items["About"].Tag).Text, ((MenuButtonItem)website.Tag).Text));
            }
            finally
            {
                while (_Application.Menu.Count > menus)
                    _Application.Menu.RemoveAt(menus);
                top.Dispose();
            }
        }
    }
}
