/*
 * Declares a connector designer with no overrides; it hands the shape and parent to
 * ConnectorDesigner unchanged, so every aspect of how this connector is laid out, drawn and edited
 * comes from the base class.
 */
using RenbeTra.ObjectModel.Base;
using RenbeTra.Designer.Component.Designers;
using RenbeTra.Designer.Component.Utilities;
using System.Drawing.Drawing2D;
using RenbeTra.Designer.Component.Attributes;
using RenbeTra.Designer.Component.BaseDesigners;
using RenbeTra.Designer.Component.Editors;
using RenbeTra.Designer.CustomDesigners.UMLSymbolDesigners.ClassDiagram.Editors;

namespace RenbeTra.Designer.CustomDesigners.UMLSymbolDesigners.ActivityDiagram
{
    public class MessageConnectorDesigner : ConnectorDesigner
    {
        public MessageConnectorDesigner(Shape shape, object parent) :
            base(shape, parent)
        {
        }
    }
}
