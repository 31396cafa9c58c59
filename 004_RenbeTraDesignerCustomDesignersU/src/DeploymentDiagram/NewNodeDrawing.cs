/*
 * Declares a NewSymbolDrawing subclass with no members of its own, so all its behaviour comes from
 * the base; NodeSymbolDesigner names it in its NewDrawing attribute.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using RenbeTra.ObjectModel.Base;
using RenbeTra.Designer.Component.Designers;
using RenbeTra.Designer.Component.Utilities;
using RenbeTra.Designer.Component.Attributes;
using RenbeTra.Designer.Component.BaseDesigners;
namespace RenbeTra.Designer.CustomDesigners.UMLSymbolDesigners.DeploymentDiagram
{
    public class NewNodeDrawing: NewSymbolDrawing
    {
    }
}
