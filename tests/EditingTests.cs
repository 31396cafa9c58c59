using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RenbeTra.Automation;
using RenbeTra.Automation.Helper;
using RenbeTra.Designer.Component;
using RenbeTra.Designer.Component.Editors;
using RenbeTra.Designer.Component.Utilities;
using RenbeTra.Designer.CustomDesigners.UMLSymbolDesigners.ClassDiagram.Editors;
using RenbeTra.Designer.CustomDesigners.UMLSymbolDesigners.UseCase.Editors;
using RenbeTra.ObjectModel;
using RenbeTra.ObjectModel.Base;
using RenbeTra.ObjectModel.Builders;
using RenbeTra.ObjectModel.ClassDiagram;
using RenbeTra.ObjectModel.Command.DiagramCommand;
using RenbeTra.ObjectModel.UseCaseDiagram;
using RenbeTra.UI;
using Xunit;

namespace RenbeTra.Tests
{
    // A use case diagram in its ctlDesigner on a shown form, edited through the Edit menu items of
    // _Application as ctlTop registers them; the designer starts the diagram's DiagramActionHelper.
    [Collection("Application")]
    public class EditingTests : IDisposable
    {
        private readonly Form _form = new Form { ClientSize = new Size(800, 600) };
        private readonly Automation.Menu _edit;
        private readonly Automation.ToolBar _standard;
        private readonly ToolBox _box;
        private readonly Diagram _diagram = new Project("p").Diagrams.New(DiagramTypeEnum.UseCase, "d");

        public EditingTests()
        {
            DesignerMapLoader.LoadDesignerMap();
            _edit = _Application.Menu.New("Edit", string.Empty, null, null);
            foreach (string name in new[] { "Copy", "Paste", "Cut", "Delete", "Redo", "Undo", "SelectAll", "SelectConnected", "SelectSimilar" })
                _edit.Items.Add(_edit.Items.New(name, name, string.Empty, null, null));
            _Application.Menu.Add(_edit);
            _standard = _Application.ToolBars.New("Standard");
            foreach (string name in new[] { "Cut", "Copy", "Paste", "Undo", "Redo", "Delete" })
                _standard.Items.Add(_standard.Items.New(name, string.Empty, null));
            _Application.ToolBars.Add(_standard);
            _box = _Application.ToolBoxes.New("Use case", string.Empty, DiagramTypeEnum.UseCase);
            _Application.ToolBoxes.Add(_box);
            _box.Selected = true;
            _box.Items[0].Selected = true;

            _diagram.Selected = true;
            ctlDesigner designer = new ctlDesigner(_Application.Tabs.New("d", _diagram)) { Dock = DockStyle.Fill };
            _form.Controls.Add(designer);
            _form.Show();
            designer.Initialize();
            Application.DoEvents();
        }

        public void Dispose()
        {
            _form.Dispose();
            _Application.Menu.RemoveAt(_Application.Menu.IndexOf(_edit));
            _Application.ToolBars.Remove(_standard);
            _Application.ToolBoxes.Remove(_box);
        }

        private void Click(string name) => _edit.Items[name].Click(null);

        private Shape[] Shapes() => _diagram.Model.ShapeList.Cast<Shape>().ToArray();

        private SymbolShape Add(Type type, int x, int y, string title)
        {
            SymbolShape symbol = SymbolBuilder.Build(_diagram.Model, type, x, y);
            symbol.Title = title;
            return symbol;
        }

        // A press, a move and a release on the diagram's DesignerHost with the given tool.
        private void Drag(Type tool, Point from, Point to)
        {
            DesignerHost host = (DesignerHost)_form.Controls.Find("DesignerHost", true)[0];
            host.CurrentTool = tool;
            foreach ((string name, Point at) in new[] { ("OnMouseDown", from), ("OnMouseMove", to), ("OnMouseUp", to) })
                typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(host, new object[] { new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0) });
        }

        private ConnectorShape Connect(SymbolShape from, SymbolShape to) =>
            ConnectorBuilder.Build(_diagram.Model, typeof(ActorUseCaseConnector), from, to, from.X, from.Y, to.X, to.Y);

        [Fact]
        public void UndoThenRedoOfAnAddedSymbolRestoresEachState()
        {
            _diagram.Model.BeginUpdate("Use Case");
            Add(typeof(UseCaseSymbol), 40, 50, "Pay");
            _diagram.Model.EndUpdate();
            Assert.Equal(("Undo Use Case", true, false), (_edit.Items["Undo"].Title, _edit.Items["Undo"].Enabled, _edit.Items["Redo"].Enabled));

            Click("Undo");
            Assert.Empty(Shapes());
            Assert.Equal(("Redo Use Case", true, false), (_edit.Items["Redo"].Title, _edit.Items["Redo"].Enabled, _edit.Items["Undo"].Enabled));

            Click("Redo");
            UseCaseSymbol back = Assert.IsType<UseCaseSymbol>(Assert.Single(Shapes()));
            Assert.Equal(("Pay", 40, 50), (back.Title, back.X, back.Y));
            Assert.False(_edit.Items["Redo"].Enabled);
        }

        [Fact]
        public void DragsThatMakeNothingLeaveUndoAndRedoAsTheyWere()
        {
            _diagram.Model.BeginUpdate("Use Case");
            Add(typeof(UseCaseSymbol), 40, 50, "Pay");
            _diagram.Model.EndUpdate();
            Click("Undo");

            // Too short for a symbol, and a connector from empty canvas.
            Drag(typeof(UseCaseSymbol), new Point(300, 300), new Point(310, 400));
            Drag(typeof(ActorUseCaseConnector), new Point(300, 300), new Point(500, 400));
            Assert.Empty(Shapes());
            Assert.Equal((false, true, "Redo Use Case"), (_edit.Items["Undo"].Enabled, _edit.Items["Redo"].Enabled, _edit.Items["Redo"].Title));
        }

        [Fact]
        public void CutThenPasteMovesTheSelectedSymbolsAndTheConnectorBetweenThem()
        {
            SymbolShape actor = Add(typeof(ActorSymbol), 40, 40, "Customer");
            SymbolShape pay = Add(typeof(UseCaseSymbol), 300, 60, "Pay");
            Connect(actor, pay).Selected = true;
            Add(typeof(UseCaseSymbol), 300, 300, "Ship");
            actor.Selected = pay.Selected = true;

            Click("Cut");
            Assert.Equal(new[] { "Ship" }, Shapes().Select(s => s.Title));

            Click("Paste");
            ActorUseCaseConnector link = Assert.Single(Shapes().OfType<ActorUseCaseConnector>());
            Assert.Equal(("Customer", "Pay"), (link.StartAnchor.Shape.Title, link.EndAnchor.Shape.Title));
            SymbolShape[] symbols = Shapes().OfType<SymbolShape>().OrderBy(s => s.Title).ToArray();
            Assert.Equal(new[] { "Customer", "Pay", "Ship" }, symbols.Select(s => s.Title));
            // A paste lands beside where its shapes were copied from.
            Assert.Equal(((70, 70), (330, 90)), ((symbols[0].X, symbols[0].Y), (symbols[1].X, symbols[1].Y)));
        }

        [Fact]
        public void DeleteRemovesTheSelection()
        {
            SymbolShape actor = Add(typeof(ActorSymbol), 40, 40, "Customer");
            SymbolShape pay = Add(typeof(UseCaseSymbol), 300, 60, "Pay");
            Connect(actor, pay);
            pay.Selected = true;

            Click("Delete");
            Assert.Same(actor, Assert.Single(Shapes()));
        }

        [Fact]
        public void UndoOfADeleteElementCommandPutsTheShapeBackHeardOnce()
        {
            SymbolShape pay = Add(typeof(UseCaseSymbol), 40, 50, "Pay");
            int heard = 0;
            _diagram.Model.ShapeList.OnItemChange += (item, changeType) => heard++;
            DeleteElementCommand delete = new DeleteElementCommand();
            delete.Execute(new ElementCommandData(pay, _diagram));
            _diagram.Model.ShapeList.Remove(pay);
            pay.NotifyChange(ItemBase.NOTIFICATION_PROPERTY_CHANGE);
            Assert.Equal(0, heard);

            delete.UnExecute();
            Assert.Same(pay, Assert.Single(Shapes()));
            pay.NotifyChange(ItemBase.NOTIFICATION_PROPERTY_CHANGE);
            Assert.Equal(1, heard);
        }

        [Fact]
        public void ClearingEachClassesMethodsWhileGoingThroughTheShapesVisitsEachOnce()
        {
            Add(typeof(ClassSymbol), 40, 50, "Bank");
            Add(typeof(ClassSymbol), 300, 50, "Till");
            IEnumerator shapes = new CollectionEnumerator(_diagram.Model.ShapeList);
            var visited = new System.Collections.Generic.List<string>();
            while (shapes.MoveNext() && visited.Count < 3)
            {
                ClassSymbol symbol = (ClassSymbol)shapes.Current;
                visited.Add(symbol.Title);
                symbol.Methods.Clear();
            }
            Assert.Equal(new[] { "Bank", "Till" }, visited);
        }

        [Fact]
        public void SelectSimilarSelectsTheShapesOfTheSelectedShapesType()
        {
            SymbolShape actor = Add(typeof(ActorSymbol), 40, 40, "Customer");
            SymbolShape pay = Add(typeof(UseCaseSymbol), 300, 60, "Pay");
            SymbolShape ship = Add(typeof(UseCaseSymbol), 300, 300, "Ship");
            pay.Selected = true;

            Click("SelectSimilar");
            Assert.Equal((false, true, true), (actor.Selected, pay.Selected, ship.Selected));
        }

        [Fact]
        public void SelectConnectedSelectsTheSymbolsConnectedToTheSelectedOne()
        {
            SymbolShape actor = Add(typeof(ActorSymbol), 40, 40, "Customer");
            SymbolShape pay = Add(typeof(UseCaseSymbol), 300, 60, "Pay");
            SymbolShape ship = Add(typeof(UseCaseSymbol), 300, 300, "Ship");
            SymbolShape track = Add(typeof(UseCaseSymbol), 600, 60, "Track");
            Connect(actor, pay);
            Connect(actor, ship);
            actor.Selected = true;

            Click("SelectConnected");
            Assert.Equal((true, true, true, false), (actor.Selected, pay.Selected, ship.Selected, track.Selected));
        }

        [Fact]
        public void TitlesTypedInOneEditorAreOneStepThatUndoTakesBack()
        {
            SymbolShape pay = Add(typeof(UseCaseSymbol), 40, 50, "Untitled");
            int sent = 0;
            _diagram.OnEndUpdate += item => sent++;
            using (EditorBase editor = new EditorBase())
            {
                editor.Initialize(_diagram.Model);
                editor.SetShape(pay);
                Control title = editor.Controls.Find("inkTitle", true)[0];
                title.Text = "Check";
                title.Text = "Checkout";
                Assert.Equal(0, sent);
                editor.Terminate();
            }
            Assert.Equal((1, 1, "Undo Title"), (_diagram.States.Count, sent, _edit.Items["Undo"].Title));

            Click("Undo");
            Assert.Equal("Untitled", Assert.Single(Shapes()).Title);
        }

        [Fact]
        public void TheActorEditorsUseCaseButtonAssociatesANewUseCaseWithTheActor()
        {
            SymbolShape actor = Add(typeof(ActorSymbol), 40, 50, "Customer");
            using (ActorEditor editor = new ActorEditor())
            {
                editor.Initialize(_diagram.Model);
                editor.SetShape(actor);
                editor.Show();
                ((Button)editor.Controls.Find("btnUseCase", true)[0]).PerformClick();
            }
            ActorUseCaseConnector link = Assert.Single(Shapes().OfType<ActorUseCaseConnector>());
            Assert.Same(actor, link.StartAnchor.Shape);
            Assert.IsType<UseCaseSymbol>(link.EndAnchor.Shape);
        }

        [Fact]
        public void AMethodRenamedInItsEditorIsOneStepOnTheDiagram()
        {
            ClassSymbol bank = (ClassSymbol)Add(typeof(ClassSymbol), 40, 50, "Bank");
            ClassMethod method = bank.Methods.New();
            method.Name = "deposit";
            bank.Methods.Add(method);
            using (MethodEditor editor = new MethodEditor())
            {
                editor.LoadMethod(method);
                editor.Show(new Point(100, 100));
                editor.Controls.Find("inkTitle", true)[0].Text = "withdraw";
                ((Button)editor.Controls.Find("btnClose", true)[0]).PerformClick();
            }
            Assert.Equal((1, "Undo Method deposit changed"), (_diagram.States.Count, _edit.Items["Undo"].Title));

            Click("Undo");
            ClassSymbol back = Assert.IsType<ClassSymbol>(Assert.Single(Shapes()));
            Assert.Equal("deposit", Assert.Single(back.Methods.Cast<ClassMethod>()).Name);
        }

        [Fact]
        public void ATitleSetInThePropertiesIsOneStep()
        {
            SymbolShape pay = Add(typeof(UseCaseSymbol), 40, 50, "Pay");
            ArrayList shown = null;
            _Application.ShowPropertyHandler show = (objects, force) => shown = objects;
            _Application.OnShowProperty += show;
            pay.Selected = true;
            _Application.OnShowProperty -= show;

            PropertyBag bag = (PropertyBag)Assert.Single(shown);
            TypeDescriptor.GetProperties(bag)["Title"].SetValue(bag, "Vault");
            Assert.Equal(("Vault", "Undo Title"), (pay.Title, _edit.Items["Undo"].Title));

            Click("Undo");
            Assert.Equal("Pay", Assert.Single(Shapes()).Title);
        }

        [Fact]
        public void TheDesignerScrollsOverTheWholeHostBelowItsControlPanel()
        {
            ctlDesigner designer = (ctlDesigner)_form.Controls[0];
            DesignerHost host = designer.Controls.OfType<DesignerHost>().Single();
            VScrollBar vscroll = designer.Controls.OfType<VScrollBar>().Single();
            Panel controlPanel = designer.Controls.OfType<Panel>().Single();
            Assert.Equal(controlPanel.Bottom, host.Top);

            host.Height = designer.ClientSize.Height + 500;
            // As far down as a user can drag the bar; the next resize places the host there.
            vscroll.Value = vscroll.Maximum - vscroll.LargeChange + 1;
            host.Width++;
            Assert.Equal(designer.ClientSize.Height, host.Bottom);
        }

        [Fact]
        public void ToolBoxesLoadIntoAHiddenToolBar()
        {
            using (ctlToolBar bar = new ctlToolBar { Visible = false })
            {
                bar.Initialize();
                Assert.Equal(_Application.ToolBoxes.Count, bar.Controls[0].Controls.Count);
            }
        }
    }
}
