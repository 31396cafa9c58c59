/*
 * A Windows Forms control that hosts an editable drawing: it keeps a shape designer for each shape
 * in the bound Model, forwards mouse and keyboard input to its listeners, and paints designers,
 * then trackers, then post-renderers. Binding a Model subscribes to its shape list, so adds,
 * removes and changes create or drop designers and trackers, resize the control and trigger
 * repaints. Input reaches listeners only while InDesignMode is true; SwitchToDrawingMode turns it
 * off and collects pen ink instead, passing each stroke to the DetectionProvider. The helper
 * collections are created on first use and given this control as their host, and opening a pop-up
 * editor for a shape first closes any editor already open.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Diagnostics;     
using System.ComponentModel;

using Microsoft.Ink;

using RenbeTra.Designer.Component.Designers;
using RenbeTra.Designer.Component.Interfaces;
using RenbeTra.Designer.Component.Listeners;       
using RenbeTra.Designer.Component.Events;
using RenbeTra.Designer.Component.Renderer;
using RenbeTra.Designer.Component.Trackers;
using RenbeTra.Designer.Component.Editors;
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.Designer.Component 
{
	/// <summary>
	/// Designer host is the control that provides the designing area. The Figures are drawn over this area.
	/// Designer host is compound of designers and listeners that allow user to specify shapes.
	/// </summary>
	public class DesignerHost : System.Windows.Forms.UserControl, IDesignerHost 
	{
		#region Events & Delegates
		/// <summary>
		/// Raised by the IDesignerHost.CurrentShapeType setter with the requested shape type.
		/// </summary>
		public delegate void ChangeCurrentToolHandler(Type shapeType);
		public event ChangeCurrentToolHandler OnChangeCurrentTool;

		/// <summary>
		/// Raised through IDesignerHost.ShowStatus; MouseMove uses panel 1 for the cursor position.
		/// </summary>
		public delegate void ShowStatusHandler(int panelNo, string text);
		public event ShowStatusHandler OnShowStatus;

		/// <summary>
		/// Raised through IDesignerHost.ShowProperty with the items to display.
		/// </summary>
		public delegate void ShowPropertyHandler(ArrayList items);
		public event ShowPropertyHandler OnShowProperty;
		#endregion Events & Delegates



		#region Fields
		Hashtable _InvalidatedSurface = new Hashtable(3);
		Model _Model;

		ShapeDesigner _CurrentDesigner = null;
		Type _CurrentTool;
		bool _InDesignMode = true;
		
		IDetectionProvider _DetectionProvider;

		ListenerCollection _Listeners;
		ShapeDesignerCollection _ShapeDesigners;
		TrackerCollection _Trackers;
		RendererCollection _CustomRenderers;

		/// <summary>
		/// HitTest reuses this result while the position and both collection counts match the
		/// values stored with it; ShapeList_OnChange clears it when a shape changes.
		/// </summary>
		HitTestResult _CacheHitTest = null;
		int _CacheTrackerCount = 0;
		int _CacheShapeDesignerCount = 0;

		/// <summary>
		/// Modifier state from the last KeyDown or KeyUp this control received, copied into every
		/// MouseEvent sent to listeners.
		/// </summary>
		bool _IsCtrlPressed = false;
		bool _IsAltPressed = false;
		bool _IsShiftPressed = false;
		/// <summary>
		/// MouseDown stores this so Click and DoubleClick can pass the press position to listeners;
		/// both set it back to null once handled.
		/// </summary>
		MouseEventArgs _LastMouseDown = null;
		#endregion Fields

		#region Public Members
		/// <summary>
		/// AllPaintingInWmPaint, DoubleBuffer and UserPaint together make OnPaint draw the whole
		/// surface off-screen in one pass, which avoids flicker when Render clears and redraws
		/// everything.
		/// </summary>
		public DesignerHost()
		{
			InitializeComponent();
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.UserPaint, true);
		}

		protected override void Dispose(bool disposing)
		{
			// Leaves ink mode, closes any open editor and detaches from the model's events before
			// the base control is disposed.
			SwitchToDesignMode();
			CloseEditor();
			UnbindToModel();
			if (disposing)
			{
			}
			base.Dispose (disposing);
		}
		#endregion Public Members

		#region Designer Generated Code
		private void InitializeComponent()
		{
			this.BackColor = System.Drawing.Color.White;
			// 
			// DesignerHost
			// 
			this.Name = "DesignerHost";
			this.Size = new System.Drawing.Size(328, 336);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DesignerHost_KeyPress);
			this.Click += new System.EventHandler(this.DesignerHost_Click);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DesignerHost_MouseUp);
			this.MouseHover += new System.EventHandler(this.DesignerHost_MouseHover);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DesignerHost_KeyUp);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DesignerHost_KeyDown);
			this.DoubleClick += new System.EventHandler(this.DesignerHost_DoubleClick);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DesignerHost_MouseMove);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DesignerHost_MouseDown);
		}
		#endregion Designer Generated Code

		#region Designer Properties
		public RenbeTra.ObjectModel.Base.Model Model
		{
			get { return _Model; }
			// Setting a model unbinds the old one and drops its trackers and designers, then binds
			// to the new one and adds designers for its shapes. A null value throws in BindToModel.
			set
			{
				// Unbinding must come first, while _Model still refers to the old model whose
				// events are detached.
				UnbindToModel();
				(this as IDesignerHost).Trackers.Clear();
				(this as IDesignerHost).ShapeDesigners.Clear();
				_Model = value;				
				BindToModel();
			}
		}

		public bool InDesignMode
		{
			get	{ return _InDesignMode; }
			set {_InDesignMode = value;}
		}

		/// <summary>
		/// This is the shape that will be drawn by the next Mousedown handled by Surface Listener
		/// </summary>
		public Type CurrentTool
		{
			get	{ return _CurrentTool; }
			set	{ _CurrentTool = value; }
		}

		public IDetectionProvider DetectionProvider
		{
			get	{ return _DetectionProvider; }
			set	{ _DetectionProvider = value; }

		}

		/// <summary>
		/// Subscribes to the shape list, then creates designers for the shapes already in it.
		/// </summary>
		private void BindToModel()
		{
			Model.ShapeList.OnItemCollectionAdd += new CollectionAddHandler(ShapeList_OnAdd);
			Model.ShapeList.OnItemCollectionRemove += new CollectionRemoveHandler(ShapeList_OnRemove);
			Model.ShapeList.OnItemChange +=new ItemChangeHandler(ShapeList_OnChange);

			PopulateShapeDesigners();
		}

		private void UnbindToModel()
		{
			if (Model == null)
				return;
			// Removing with a new delegate works because delegates compare equal when they wrap
			// the same method on the same object.
			Model.ShapeList.OnItemCollectionAdd -= new CollectionAddHandler(ShapeList_OnAdd);
			Model.ShapeList.OnItemCollectionRemove -= new CollectionRemoveHandler(ShapeList_OnRemove);
			Model.ShapeList.OnItemChange -=new ItemChangeHandler(ShapeList_OnChange);
		}

		private void PopulateShapeDesigners()
		{
			foreach(RenbeTra.ObjectModel.Base.Shape shape in Model.ShapeList)
				ShapeAdded(shape);
		}

		private void InitializeListeners()
		{
			// The listeners are added in this order: the surface listener first, then the global
			// shape listener.
			_Listeners = new ListenerCollection(this);
			_Listeners.Add(new SurfaceListener());
			_Listeners.Add(new GlobalShapeListener());
		}


		
		#endregion Designer Properties


		#region Helper Functions
		/// <summary>
		/// True when both axes moved by less than 5 pixels; a press at (10,10) and a cursor at
		/// (14,13) counts as a click, but (15,10) does not.
		/// </summary>
		private bool IsClick(Point position, int X, int Y)
		{
			return Math.Abs(position.X - X) < 5 && Math.Abs(position.Y - Y) < 5;
		}
		#endregion Helper Functions


		#region IDesignerHost Properties
		ListenerCollection IDesignerHost.Listeners
		{
			get
			{
				if (_Listeners == null)
					InitializeListeners();
				return _Listeners;
			}
		}

		ShapeDesignerCollection IDesignerHost.ShapeDesigners
		{
			get
			{
				// Created on first access and handed this host through CreateHostedComponent.
				if (_ShapeDesigners == null)
					_ShapeDesigners = (ShapeDesignerCollection) (this as IDesignerHost).CreateHostedComponent(new ShapeDesignerCollection(this));
				return _ShapeDesigners;
			}
		}

		TrackerCollection IDesignerHost.Trackers
		{
			get
			{
				if (_Trackers == null)
					_Trackers = (TrackerCollection) (this as IDesignerHost).CreateHostedComponent(new TrackerCollection(this));
				return _Trackers;
			}
		}

		System.Windows.Forms.Cursor IDesignerHost.CurrentCursor
		{
			get	{ return Cursor; }
			set	{ Cursor = value; }
		}

		Model IDesignerHost.CurrentModel
		{
			get	{ return this.Model; }
		}

		void IDesignerHost.ShowStatus(int panelNo, string text)
		{
			if (OnShowStatus != null)
				OnShowStatus(panelNo, text);
		}
		#endregion IDesignerHost Properties

		#region IDesignerHost Methods
		HitTestResult IDesignerHost.HitTest(Point position)
		{
			// The cache holds only while the position and both counts are unchanged; a moved shape
			// is caught by ShapeList_OnChange clearing the cache.
			if (_CacheHitTest != null)
				if (position == _CacheHitTest.Position &&
					_CacheShapeDesignerCount == (this as IDesignerHost).ShapeDesigners.Count &&
					_CacheTrackerCount == (this as IDesignerHost).Trackers.Count)
					return _CacheHitTest;			

			HitTestResult resultTracker = (this as IDesignerHost).Trackers.HitTest(position);
			HitTestResult resultShape = (this as IDesignerHost).ShapeDesigners.HitTest(position);			
			
			// The combined point is on the surface only if both trackers and designers report it
			// as such (non-short-circuit AND on bools); shape data comes from the designers,
			// tracker data from the trackers.
			HitTestResult result = new HitTestResult(resultTracker.IsOnSurface & resultShape.IsOnSurface,
													 resultShape.TopShape,
													 resultShape.ShapeDesigners,
													 resultTracker.TopTracker,
													 resultTracker.Trackers,
													 position);

			_CacheHitTest = result;
			_CacheShapeDesignerCount = (this as IDesignerHost).ShapeDesigners.Count;
			_CacheTrackerCount = (this as IDesignerHost).Trackers.Count;
			return result;					
		}
		
		void IRenderer.Render(Graphics g)
		{
			// The order matters: the background is cleared first, and each later layer is drawn
			// over the previous one, so trackers and post-renderers appear above shapes.
			InitializeGraphics(g);
			RenderDesigners(g);	
			RenderTrackers(g);
			RenderPostRenderers(g);
		}	

		void IRenderer.Invalidate(RenderingSurfaceEnum surface)
		{			
			// The whole client area is repainted whatever surface is named; the surface is only
			// recorded in _InvalidatedSurface.
			Invalidate(ClientRectangle);
			_InvalidatedSurface[surface] = true;		
		}

		RendererCollection IDesignerHost.PostRenderers
		{
			get
			{
				if (_CustomRenderers == null)
					_CustomRenderers = new RendererCollection(this);
				return _CustomRenderers;
			}
		}

		Type IDesignerHost.CurrentShapeType
		{
			get { return _CurrentTool; }
			// The setter only raises OnChangeCurrentTool; the value returned by the getter changes
			// only when CurrentTool is assigned.
			set
			{
				if (OnChangeCurrentTool != null)
					OnChangeCurrentTool(value);
			}
		}

		IHostedComponent IDesignerHost.CreateHostedComponent(IHostedComponent comp)
		{
			comp.Host = this;
			return comp;
		}

		void IDesignerHost.ShowProperty(ArrayList items)
		{
			if (OnShowProperty != null)
				OnShowProperty(items);
		}

		void IDesignerHost.ShowEditor(ObjectModel.Base.Shape shape)
		{
			ShapeDesigner sd = (this as IDesignerHost).ShapeDesigners.GetDesignerForShape(shape);
			ShowEditorForShapeDesigner(sd);
		}
		#endregion IDesignerHost Methods

		#region IRenderer Methods
		private void RenderLayer(Graphics onScreen, IList renderers, RenderingSurfaceEnum surfaceType)
		{
			foreach (IRenderer r in renderers)
				r.Render(onScreen);
		}

		private void InitializeGraphics(Graphics g)
		{
			g.Clear(this.BackColor);

			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
			g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Low;			
			g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
		}

		private void RenderDesigners(Graphics onScreen)
		{
			RenderLayer(onScreen, (this as IDesignerHost).ShapeDesigners, RenderingSurfaceEnum.DesignerSurface);
		}

		private void RenderTrackers(Graphics onScreen)
		{
			RenderLayer(onScreen, (this as IDesignerHost).Trackers, RenderingSurfaceEnum.DesignerSurface);
		}

		private void RenderPostRenderers(Graphics onScreen)
		{
			RenderLayer(onScreen, (this as IDesignerHost).PostRenderers, RenderingSurfaceEnum.PostRenderingSurface);
		}
		#endregion IRenderer Methods

		#region Mouse & Keyboard Events
		private void DesignerHost_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Key events reach listeners in every mode, while mouse events below are dispatched
			// only in design mode.
			foreach (IListener listener in (this as IDesignerHost).Listeners.Clone())
				listener.KeyPress(e);
		}

		private void DesignerHost_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{			
			_IsAltPressed = e.Alt;
			_IsCtrlPressed = e.Control;
			_IsShiftPressed = e.Shift;

			foreach (IListener listener in (this as IDesignerHost).Listeners.Clone())
				listener.KeyUp(e);
		}

		private void DesignerHost_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			_IsAltPressed = e.Alt;
			_IsCtrlPressed = e.Control;
			_IsShiftPressed = e.Shift;

			foreach (IListener listener in (this as IDesignerHost).Listeners.Clone())
				listener.KeyDown(e);
		}

		private void DesignerHost_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{			
			if (InDesignMode)
			{
				_LastMouseDown = e;
				foreach (IListener listener in (this as IDesignerHost).Listeners.Clone())					
						listener.MouseDown(new MouseEvent(CurrentTool, e, _IsCtrlPressed, _IsAltPressed, _IsShiftPressed));
			}
		}

		private void DesignerHost_MouseHover(object sender, System.EventArgs e)
		{
		}

		private void DesignerHost_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{			
			if (InDesignMode)
			{
				(this as IDesignerHost).ShowStatus(1, e.X + ":" + e.Y);
				foreach (IListener listener in (this as IDesignerHost).Listeners.Clone())
					listener.MouseMove(new MouseEvent(CurrentTool, e, _IsCtrlPressed, _IsAltPressed, _IsShiftPressed));
			}
		}

		private void DesignerHost_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{						
			if (InDesignMode)
			{
				foreach (IListener listener in (this as IDesignerHost).Listeners.Clone())
					listener.MouseUp(new MouseEvent(CurrentTool, e, _IsCtrlPressed, _IsAltPressed, _IsShiftPressed));
			}
		}
		
		/// <summary>
		/// Uses the cursor position at the time of Click, converted to client coordinates, and
		/// sends listeners the earlier MouseDown arguments only if the pointer has stayed within
		/// the click tolerance.
		/// </summary>
		private void DesignerHost_Click(object sender, System.EventArgs e)
		{
			if (InDesignMode && _LastMouseDown != null)
			{
				Point pt = PointToClient(Cursor.Position);
				if (IsClick(pt, _LastMouseDown.X, _LastMouseDown.Y))
				{
					foreach (IListener listener in (this as IDesignerHost).Listeners.Clone())
						listener.MouseClick(new MouseEvent(CurrentTool, _LastMouseDown, _IsCtrlPressed, _IsAltPressed, _IsShiftPressed));
				}
				_LastMouseDown = null;
			}
		}

		private void DesignerHost_DoubleClick(object sender, System.EventArgs e)
		{
			// Click has already cleared _LastMouseDown, so this depends on the second press of the
			// double click having stored it again.
			if (InDesignMode && _LastMouseDown != null)
			{
				foreach (IListener listener in (this as IDesignerHost).Listeners.Clone())
						listener.MouseDoubleClick(new MouseEvent(CurrentTool, _LastMouseDown, _IsCtrlPressed, _IsAltPressed, _IsShiftPressed));
				_LastMouseDown = null;
			}
		}	
		#endregion Mouse & Keyboard Events


		#region Overridden Control Event Handlers
		protected override void OnPaint(PaintEventArgs e)
		{
			(this as IRenderer).Render(e.Graphics);
		}

		#endregion Overridden Control Event Handlers
	    #region Misc
		/// <summary>
		/// Assigning Model binds to it and builds designers before the tool and detection provider
		/// are set.
		/// </summary>
		public void Initialize(Model model, Type elementType, IDetectionProvider provider)
		{
			Model = model;
			CurrentTool = elementType;			
			DetectionProvider = provider;
		}

		public override void Refresh()
		{			
			(this as IDesignerHost).PostRenderers.Clear();
			Invalidate(true);
			base.Refresh ();
		}
		#endregion Misc
				
		#region Event Handler for Shape
		void ShapeList_OnAdd(RenbeTra.ObjectModel.Base.CollectionBase collection, ItemBase item)
		{
			if (item is RenbeTra.ObjectModel.Base.Shape)
				ShapeAdded(item as Shape);										
		}

		void ShapeList_OnRemove(RenbeTra.ObjectModel.Base.CollectionBase collection, ItemBase item)
		{
			if (item is RenbeTra.ObjectModel.Base.Shape)
				ShapeRemoved(item as Shape);				
		}

		void ShapeList_OnChange(ItemBase item, string changeType)
		{
			if (item is RenbeTra.ObjectModel.Base.Shape)
			{
				// A changed shape can move or resize, so the cached hit test and the control size
				// are both recomputed.
				_CacheHitTest = null;
				ResizeDesignArea();
			}
		}
		#endregion Event Handler for Shape

		#region Operations on Shape
		private void ShapeRemoved(Shape shape)
		{
			// A shape without a designer is ignored.
			ShapeDesigner sd = (this as IDesignerHost).ShapeDesigners.GetDesignerForShape(shape);
			
			if (sd != null)
			{
				// The designer is deselected and its tracker removed before the designer itself is
				// removed, so no tracker is left pointing at it.
				sd.Selected = false;
				(this as IDesignerHost).Trackers.RemoveTrackerOfShapeDesigner(sd);
				(this as IDesignerHost).ShapeDesigners.Remove(sd);
				(this as IDesignerHost).PostRenderers.Clear();
				
				ResizeDesignArea();
				
				(this as IRenderer).Invalidate(RenderingSurfaceEnum.DesignerSurface);
			}
		}

		private void ShapeAdded(Shape shape)
		{
			// A new designer is created and added for every shape; a tracker is added as well,
			// already selected, only when the shape is selected.
			ShapeDesigner d = (this as IDesignerHost).ShapeDesigners.New(shape);
			(this as IDesignerHost).ShapeDesigners.Add(d);
			
			ResizeDesignArea();
			
			if (shape.Selected)
			{
				Tracker t = (this as IDesignerHost).Trackers.New(d);
				(this as IDesignerHost).Trackers.Add(t);
				t.Selected = true;
			}				
			(this as IDesignerHost).PostRenderers.Clear();
			(this as IRenderer).Invalidate(RenderingSurfaceEnum.DesignerSurface);

		}
		
		/// <summary>
		/// Only SymbolShape designers count; the size is the furthest right and bottom edge plus
		/// 100 pixels, so edges at 250 and 400 give a 350 by 500 control, and with no symbol shapes
		/// the size becomes 0 by 0.
		/// </summary>
		private void ResizeDesignArea()
		{
			int maxX = 0, maxY = 0;
			
			foreach (ShapeDesigner d in (this as IDesignerHost).ShapeDesigners)
			{
				if ((d.Shape is SymbolShape) == false)
					continue;

				SymbolShape shape = d.Shape as SymbolShape;
				int tmpSize = shape.Right + 100;				
				if (tmpSize > maxX)
					maxX = tmpSize;

				tmpSize = shape.Bottom + 100;
				if (tmpSize > maxY)
					maxY = tmpSize;
			}

			Size size = new Size(maxX, maxY);
			this.Size = size;	
		}
		#endregion Operations on Shape

		#region Ink Operations
		InkOverlay _InkOverlay = null;

		/// <summary>
		/// The overlay is built only once on this control's handle, set to collect ink only, and
		/// stays in use until SwitchToDesignMode disposes it; turning InDesignMode off stops mouse
		/// input from reaching listeners.
		/// </summary>
		public void SwitchToDrawingMode()
		{
			Cursor = System.Windows.Forms.Cursors.AppStarting;

			if (_InkOverlay == null)
			{
				_InkOverlay = new InkOverlay(this.Handle);
				_InkOverlay.Stroke += new InkCollectorStrokeEventHandler(_InkOverlay_Stroke);
				_InkOverlay.CollectionMode = CollectionMode.InkOnly;
				_InkOverlay.EditingMode = InkOverlayEditingMode.Ink;

			}
			_InkOverlay.Enabled = true;
			
			InDesignMode = false;
			Cursor = Cursors.Default;
		}

		private void ClearInkStrokes()
		{
			_InkOverlay.Ink.DeleteStrokes(_InkOverlay.Ink.Strokes);
			_InkOverlay.Ink.Strokes.Clear();
		}

		public void SwitchToDesignMode()
		{
			// When an overlay exists its strokes are cleared, its handler detached and it is
			// disposed, so the next drawing mode starts with a new overlay.
			if (_InkOverlay == null)
			{
			}
			else
			{
				ClearInkStrokes();

				_InkOverlay.Stroke -= new InkCollectorStrokeEventHandler(_InkOverlay_Stroke);
				_InkOverlay.Ink.Dispose();
				_InkOverlay.Enabled = false;
				_InkOverlay.Dispose();
				_InkOverlay = null;
			}

			InDesignMode = true;
			Invalidate();
		}

		private void _InkOverlay_Stroke(object sender, Microsoft.Ink.InkCollectorStrokeEventArgs e)
		{			
			InvokeDetectionProvider();			
		}

		/// <summary>
		/// Each finished stroke hands the whole overlay to the provider and then repaints; without
		/// a provider, strokes are only collected.
		/// </summary>
		private void InvokeDetectionProvider()
		{
			if (DetectionProvider != null)
			{
				DetectionProvider.Process(_InkOverlay);
				Invalidate();
			}
		}
		#endregion Ink Operations

		#region Operations on Property Editor
		IShapeEditor _CurrentEditor = null;

		private void CloseEditor()
		{
			if (_CurrentEditor != null)
			{
				_CurrentEditor.Terminate();
				_CurrentEditor = null;
			}
		}

		private void ShowEditorForShapeDesigner(ShapeDesigner designer)
		{
			// At most one editor is open: the previous one is terminated first, and a designer
			// that creates no editor leaves none open.
			CloseEditor();
			_CurrentEditor = designer.CreateEditor();
			if (_CurrentEditor == null)
				return;
			_CurrentEditor.Initialize((this as IDesignerHost).CurrentModel);
			_CurrentEditor.SetShape(designer.Shape);
			
			int x = designer.Shape.X;
			int y = designer.Shape.Y;

			// Symbol shapes anchor the editor at their center: X=100, Y=40, Width=60, Height=20
			// gives (130,50), which is then converted to screen coordinates.
			if (designer.Shape is ObjectModel.Base.SymbolShape)
			{
				ObjectModel.Base.SymbolShape shape = designer.Shape as ObjectModel.Base.SymbolShape;
				x = shape.X + shape.Width / 2;
				y = shape.Y + shape.Height / 2;
			}
			Point pt = new Point(x, y);
			Point sPt = PointToScreen(pt);
			
			Form editor = _CurrentEditor.ShowEditor(this, sPt);
			// Making the editor an owned form of the parent form keeps it attached to that window.
			ParentForm.AddOwnedForm(editor);
		}
		#endregion Operations on Property Editor
	}
}
