/*
 * Turns a mouse drag with the current tool into a new shape. Mouse down starts a preview drawing
 * registered as a post-renderer, mouse moves update it, and mouse up removes it and calls
 * CreateShape. The two recorded drag ends, _StartPoint and _EndPoint, are what CreateShape reads.
 * Symbols take the dragged rectangle. Connectors join the symbols hit at the two ends, and they
 * create a target symbol when the end lands on none. Escape drops the preview without creating
 * anything.
 */
using System;
using RenbeTra.ObjectModel.Base;
using System.Drawing;
using RenbeTra.Designer.Component.Factories;
using RenbeTra.Designer.Component.Utilities;
using RenbeTra.Designer.Component.Designers;
using RenbeTra.Designer.Component.BaseDesigners;
using System.Windows.Forms;
using RenbeTra.Designer.Component.Interfaces;
using RenbeTra.Designer.Component.Events;

namespace RenbeTra.Designer.Component.Controllers
{
using RenbeTra.ObjectModel.Builders;
	public class NewShapeDesignerController : IListener, IRenderer, IHostedComponent
	{
		#region Attributes
		private NewShapeDrawing _ShapeDrawing;
		
		/// <summary>
		/// Drag ends recorded by StartNewShapeDrawing and FinishNewShapeDrawing. CreateShape and
		/// its helpers read them only after the drag is over.
		/// </summary>
		private Point _StartPoint;
		private Point _EndPoint;
		#endregion Attributes
		private IDesignerHost _Host;

		#region IListener members

		public void KeyPress(KeyPressEventArgs e)
		{}

		public void KeyUp(System.Windows.Forms.KeyEventArgs e)
		{
			// Escape removes the preview and this listener and repaints, without creating a shape.
			if(e.KeyCode==Keys.Escape)
			{
				_Host.PostRenderers.Remove(_ShapeDrawing);
				_Host.Listeners.Remove(this);
				Invalidate(RenderingSurfaceEnum.PostRenderingSurface);
			} 
		}

		public void KeyDown(System.Windows.Forms.KeyEventArgs e)
		{}

		public void MouseDown(MouseEvent e)
		{
			// Joins the host's Listeners for the length of the drag. MouseUp and Escape take it
			// off again.
			StartNewShapeDrawing(e.Position, e.CurrentTool);
			_Host.Listeners.Add(this);
		}

		public void MouseUp(MouseEvent e)
		{
			// FinishNewShapeDrawing has to store the end point before CreateShape reads it.
			FinishNewShapeDrawing(e.Position);
			_Host.Listeners.Remove(this);
			CreateShape(e.CurrentTool);
		}

		public void MouseHover(MouseEvent e)
		{}

		public void MouseClick(MouseEvent e)
		{
			_Host.CurrentShapeType=typeof(Pointer);
		}

		public void MouseDrag(MouseEvent e)
		{}

		public void MouseEnter(MouseEvent e)
		{}

		public void MouseLeave(MouseEvent e)
		{}

		public void MouseMove(MouseEvent e)
		{
			UpdateNewShapeDrawing(e.Position);
		}

		public void MouseDoubleClick(MouseEvent e)
		{}

		#endregion IListener members

		#region IRenderer implementation
		public void Render(Graphics g)
		{
			_ShapeDrawing.Render(g);
		}

		public void Invalidate(RenderingSurfaceEnum surface)
		{
			_Host.Invalidate(surface);
		}

		public IDesignerHost Host
		{
			get 
			{
				return _Host;
			}
			set
			{
				_Host=value;
			}
		}
		#endregion IRenderer implementation

		#region NewShapeDesigner methods
		private void UpdateNewShapeDrawing(Point p)
		{
			_ShapeDrawing.Update(p);
		}
		
		private void FinishNewShapeDrawing(Point p)
		{
			_ShapeDrawing.Finish(p);
			_Host.PostRenderers.Remove(_ShapeDrawing);
			_EndPoint = p;
		}

		private void StartNewShapeDrawing(Point p, Type type)
		{
			// The preview type follows the designer registered for the tool. The result of
			// CreateHostedComponent is cast to NewShapeDrawing, so the factory must produce one.
			Type shapeDesignerType=ShapeDesignerFactory.GetDesignerType(type);
			_ShapeDrawing = (NewShapeDrawing)_Host.CreateHostedComponent(NewShapeDrawingFactory.Create(shapeDesignerType) );
			_ShapeDrawing.Start(p);
			_Host.PostRenderers.Add(_ShapeDrawing);
			_StartPoint = p;
		}
		
		private void CreateShape(Type shapeType)
		{
			// The Pointer tool makes no shape. Each early return below comes before BeginUpdate,
			// so every BeginUpdate is matched by an EndUpdate.
			if(shapeType==typeof(Pointer))
				return;

			Shape shape=_Host.CurrentModel.ShapeList.New(shapeType);
			// A shape the model's controller refuses is discarded, and the tool is left as it was.
			if(_Host.CurrentModel.Controller.IsAllowed(shape))
			{
				if(shape is SymbolShape)
				{
					SymbolShape symbol=(SymbolShape)shape;
					// Drags under 30 pixels in either direction make no symbol and switch back to
					// the pointer tool; e.g. a 100 by 20 drag is dropped. The step begins only once
					// a symbol is made, so a dropped drag leaves undo, redo and the peers alone.
					if( Math.Abs(_StartPoint.X-_EndPoint.X)<30 || Math.Abs(_StartPoint.Y-_EndPoint.Y)<30)
					{
						_Host.CurrentShapeType=typeof(Pointer);
						return ;
					}
					_Host.CurrentModel.BeginUpdate(symbol.Name);
					CreateSymbol(symbol);
					_Host.CurrentModel.EndUpdate();

				}
				else if(shape is ConnectorShape)
				{
					ConnectorShape connector=(ConnectorShape)shape;
					HitTestResult startResult=_Host.HitTest(_StartPoint);
					// No connector is made when the start hit test reports IsOnSurface.
					if(startResult.IsOnSurface)
						return;
					
					HitTestResult endResult=_Host.HitTest(_EndPoint);
					
					SymbolShape fromSymbol=startResult.TopShape!=null?startResult.TopShape.Shape as SymbolShape: null;
					SymbolShape toSymbol= endResult.TopShape  !=null?endResult.TopShape.Shape	 as SymbolShape: null;
					//If there is no start element do nothing; a connector needs a symbol to start from
					if( fromSymbol==null )
						return;
					_Host.CurrentModel.BeginUpdate(connector.Name);
					//If there is no end element, create a default element
					if(toSymbol==null)
					{
						toSymbol=AutoCreateToSymbol(connector.AutoCreateShape(fromSymbol));
						// The new symbol is placed beyond the end point, away from the start. For
						// example, dragging from (100,100) to (300,40) with a symbol 60 high gives
						// X 300 and Y 40-60-50 = -70.
						if(_EndPoint.X<_StartPoint.X)
							toSymbol.X=_EndPoint.X-toSymbol.Width-50;
						else
							toSymbol.X=_EndPoint.X;		
						if(_EndPoint.Y<_StartPoint.Y)
							toSymbol.Y=_EndPoint.Y-toSymbol.Height-50;
						else
							toSymbol.Y=_EndPoint.Y;

						_Host.CurrentModel.ShapeList.Add(toSymbol);
					}
					ConnectorShape link=CreateConnector(fromSymbol,toSymbol,connector.GetType());
					// A refused link takes back the symbol created for its free end.
					if(link==null && (endResult.TopShape==null || endResult.TopShape.Shape!=toSymbol))
						_Host.CurrentModel.ShapeList.Remove(toSymbol);
					if(link!=null)
						if(endResult.TopShape==null)
						{
 							toSymbol.AdjustAnchors();
							toSymbol.Selected=true;
							_Host.ShowEditor(toSymbol);
						}
						else
							_Host.ShowEditor(link);
	
					_Host.CurrentModel.EndUpdate();
				}
				// The shape may name a follow-up tool, which becomes the current one.
				if(shape.NextProbableShape()!=null)
					_Host.CurrentShapeType=shape.NextProbableShape();

			}
		}

		private ConnectorShape CreateConnector(SymbolShape fromSymbol,SymbolShape toSymbol,Type conType)
		{
			// Only a connection the controller allows is built from the drag ends and selected.
			// Otherwise null tells CreateShape to take back an auto-created end.
			if(_Host.CurrentModel.Controller.IsConnectionAllowed(fromSymbol,toSymbol,conType))
			{
					 ConnectorShape epConnector=ConnectorBuilder.Build(_Host.CurrentModel,conType,fromSymbol,toSymbol,
															_StartPoint.X,_StartPoint.Y,_EndPoint.X,_EndPoint.Y);
					epConnector.Selected=true;
					return epConnector;
			}
			else return null;

		}
		
		private void CreateSymbol(SymbolShape symbol)
		{
			// Takes the rectangle spanning the two drag ends, adds the symbol, selects it and
			// opens its editor.
			Rectangle bounds=CalculationUtility.CreateRectangle(_StartPoint,_EndPoint);
			symbol.X=bounds.Left;
			symbol.Y=bounds.Top;
			symbol.Width=bounds.Width;
			symbol.Height=bounds.Height;
			_Host.CurrentModel.ShapeList.Add(symbol);
			_Host.CurrentModel.ShapeList.Selected=symbol;
			_Host.ShowEditor(symbol);
		}

		public SymbolShape AutoCreateToSymbol(Type type)
		{
			// A type that isn't a SymbolShape makes this cast throw InvalidCastException.
			SymbolShape symbol= (SymbolShape)_Host.CurrentModel.ShapeList.New(type);
			return symbol;
		}

		#endregion NewShapeDesigner methods
	}
}
