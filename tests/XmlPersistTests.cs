/*
 * Round-trips a two-diagram project through XmlPersist. It checks that diagram names and types,
 * symbol titles and positions, interface methods, association multiplicities and connector
 * endpoints all come back. The project is built in memory with the builders and saved to a
 * temporary file. It is then loaded into a new Project, and the file is deleted before any
 * assertion runs.
 */
using System;
using System.IO;
using System.Linq;
using RenbeTra.ObjectModel;
using RenbeTra.ObjectModel.Base;
using RenbeTra.ObjectModel.Builders;
using RenbeTra.ObjectModel.ClassDiagram;
using RenbeTra.ObjectModel.UseCaseDiagram;
using RenbeTra.XMLPersistanceModel;
using Xunit;

namespace RenbeTra.Tests
{
    // A symbol whose type name holds an underscore, as one from a plug-in may.
    public class Sticky_Note : SymbolShape
    {
        public Sticky_Note(object parent) : base(parent) { }
        public override string Name => "Sticky Note";
    }

    public class XmlPersistTests
    {
        [Fact]
        public void SavedProjectLoadsBackWithDiagramsShapesAndConnectorEnds()
        {
            Project project = new Project("Shop");

            // The diagram is added to the project only after its shapes are built.
            Diagram useCases = project.Diagrams.New(DiagramTypeEnum.UseCase, "Ordering");
            Model ucModel = useCases.Model;
            SymbolShape actor = SymbolBuilder.Build(ucModel, typeof(ActorSymbol), 40, 60);
            actor.Title = "Customer";
            SymbolShape useCase = SymbolBuilder.Build(ucModel, typeof(UseCaseSymbol), 300, 80);
            useCase.Title = "Place order";
            // Checked first so that a failing round-trip is not confused with a connection the use
            // case model refuses.
            Assert.True(ucModel.Controller.IsConnectionAllowed(actor, useCase, typeof(ActorUseCaseConnector)));
            ConnectorBuilder.Build(ucModel, typeof(ActorUseCaseConnector), actor, useCase, 60, 100, 300, 105);
            project.Diagrams.Add(useCases);

            Diagram classes = project.Diagrams.New(DiagramTypeEnum.Class, "Domain");
            SymbolShape order = SymbolBuilder.Build(classes.Model, typeof(ClassSymbol), 120, 140);
            order.Title = "Order";
            InterfaceSymbol account = (InterfaceSymbol)SymbolBuilder.Build(classes.Model, typeof(InterfaceSymbol), 400, 140);
            ClassMethod close = account.Methods.New();
            close.Name = "close";
            // A static method checks that member flags, not just names, survive the file.
            close.IsStatic = true;
            account.Methods.Add(close);
            // The underscore-named symbol sits on the class diagram next to the built-in symbol
            // types.
            SymbolBuilder.Build(classes.Model, typeof(Sticky_Note), 120, 400).Title = "Audit";
            ConnectorShape association = ConnectorBuilder.Build(classes.Model, typeof(AssociationConnector), order, account, 150, 150, 400, 150);
            ((AssociationAnchor)association.StartAnchor).Multiplicity = 1;
            ((AssociationAnchor)association.EndAnchor).Multiplicity = int.MaxValue;
            project.Diagrams.Add(classes);

            // A GUID file name keeps separate runs from writing to the same file.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xmu");
            // Loaded into a project with an empty name, so a "Shop" name afterwards can only have
            // come from the file.
            Project loaded = new Project("");
            try
            {
                new XmlPersist().Save(project, file);
                new XmlPersist().Load(loaded, file);
            }
            finally
            {
                // Deleted even when Save or Load throws.
                File.Delete(file);
            }

            Assert.Equal("Shop", loaded.Name);
            Assert.Equal(2, loaded.Diagrams.Count);

            Diagram ucBack = loaded.Diagrams["Ordering"];
            Assert.NotNull(ucBack);
            Assert.Equal(DiagramTypeEnum.UseCase, ucBack.Type);
            // ShapeList holds connectors as well as symbols, hence the OfType filters.
            Shape[] ucShapes = ucBack.Model.ShapeList.Cast<Shape>().ToArray();
            ActorSymbol actorBack = Assert.Single(ucShapes.OfType<ActorSymbol>());
            UseCaseSymbol useCaseBack = Assert.Single(ucShapes.OfType<UseCaseSymbol>());
            ActorUseCaseConnector connector = Assert.Single(ucShapes.OfType<ActorUseCaseConnector>());
            Assert.Equal(("Customer", 40, 60), (actorBack.Title, actorBack.X, actorBack.Y));
            Assert.Equal(("Place order", 300, 80), (useCaseBack.Title, useCaseBack.X, useCaseBack.Y));
            // The same instance, not just an equal one: the loaded connector must be wired to the
            // loaded symbols.
            Assert.Same(actorBack, connector.StartAnchor.Shape);
            Assert.Same(useCaseBack, connector.EndAnchor.Shape);

            Diagram classBack = loaded.Diagrams["Domain"];
            Assert.NotNull(classBack);
            Assert.Equal(DiagramTypeEnum.Class, classBack.Type);
            ClassSymbol orderBack = Assert.Single(classBack.Model.ShapeList.Cast<Shape>().OfType<ClassSymbol>());
            Assert.Equal(("Order", 120, 140), (orderBack.Title, orderBack.X, orderBack.Y));
            InterfaceSymbol accountBack = Assert.Single(classBack.Model.ShapeList.Cast<Shape>().OfType<InterfaceSymbol>());
            ClassMethod closeBack = Assert.Single(accountBack.Methods.Cast<ClassMethod>());
            Assert.Equal(("close", true), (closeBack.Name, closeBack.IsStatic));
            Assert.Equal("Audit", Assert.Single(classBack.Model.ShapeList.Cast<Shape>().OfType<Sticky_Note>()).Title);
            AssociationConnector associationBack = Assert.Single(classBack.Model.ShapeList.Cast<Shape>().OfType<AssociationConnector>());
            // int.MaxValue must come back unchanged, alongside the ordinary 1.
            Assert.Equal((1, int.MaxValue), (((AssociationAnchor)associationBack.StartAnchor).Multiplicity, ((AssociationAnchor)associationBack.EndAnchor).Multiplicity));
        }
    }
}
