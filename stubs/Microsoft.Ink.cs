// Stand-in for the Microsoft.Ink library (Tablet PC pen input): an InkOverlay that turns mouse
// drags on a window into strokes kept in ink space (HIMETRIC, 0.01 mm), the stroke geometry the
// UML detectors use (points, bounding box, intersections, rotation), the renderer's ink-to-pixel
// conversion, and the InkEdit / PenInputPanel pair of the shape editors.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Microsoft.Ink
{
	public enum InkOverlayEditingMode
	{
		Ink
	}

	public enum CollectionMode
	{
		InkOnly
	}

	public delegate void InkCollectorStrokeEventHandler(object sender, InkCollectorStrokeEventArgs e);

	public class InkCollectorStrokeEventArgs : EventArgs
	{
		public InkCollectorStrokeEventArgs(Stroke stroke)
		{
			Stroke = stroke;
		}

		/// <summary>The stroke just collected; it is already in Ink.Strokes.</summary>
		public Stroke Stroke { get; private set; }
	}

	/// <summary>
	/// Collects ink on the control behind a window handle: while Enabled, each left-button
	/// press-drag-release becomes a Stroke, drawn over the control and kept in Ink.
	/// </summary>
	public class InkOverlay : IDisposable
	{
		Control _Control;
		PaintHook _Hook;
		List<Point> _Current;
		float _DpiX = 96;
		float _DpiY = 96;
		bool _Enabled;

		public InkOverlay(IntPtr handle)
		{
			_Control = Control.FromHandle(handle);
			Handle = handle;
			Ink = new Ink(_Control);
			Renderer = new Renderer();
			using (Graphics g = _Control.CreateGraphics())
			{
				_DpiX = g.DpiX;
				_DpiY = g.DpiY;
			}
			_Control.MouseDown += Control_MouseDown;
			_Control.MouseMove += Control_MouseMove;
			_Control.MouseUp += Control_MouseUp;
			_Hook = new PaintHook(this);
			_Hook.AssignHandle(handle);
		}

		public event InkCollectorStrokeEventHandler Stroke;

		public IntPtr Handle { get; private set; }
		public Ink Ink { get; private set; }
		public Renderer Renderer { get; private set; }
		public CollectionMode CollectionMode { get; set; }
		public InkOverlayEditingMode EditingMode { get; set; }

		/// <summary>Collects ink only while true; turning it off drops a stroke in progress.</summary>
		public bool Enabled
		{
			get { return _Enabled; }
			set
			{
				_Enabled = value;
				if (!value && _Current != null)
				{
					_Current = null;
					_Control.Invalidate();
				}
			}
		}

		public void Dispose()
		{
			if (_Control == null)
				return;
			_Enabled = false;
			_Current = null;
			_Control.MouseDown -= Control_MouseDown;
			_Control.MouseMove -= Control_MouseMove;
			_Control.MouseUp -= Control_MouseUp;
			_Hook.ReleaseHandle();
			Ink.Detach();
			if (!_Control.IsDisposed)
				_Control.Invalidate();
			_Control = null;
		}

		Point ToInk(int x, int y)
		{
			return new Point((int)Math.Round(x * Renderer.HimetricPerInch / _DpiX),
				(int)Math.Round(y * Renderer.HimetricPerInch / _DpiY));
		}

		void Control_MouseDown(object sender, MouseEventArgs e)
		{
			if (!_Enabled || e.Button != MouseButtons.Left)
				return;
			_Current = new List<Point>();
			_Current.Add(ToInk(e.X, e.Y));
			using (Graphics g = _Control.CreateGraphics())
				Renderer.DrawPoints(g, _Current);
		}

		void Control_MouseMove(object sender, MouseEventArgs e)
		{
			if (_Current == null)
				return;
			Point p = ToInk(e.X, e.Y);
			if (p == _Current[_Current.Count - 1])
				return;
			_Current.Add(p);
			using (Graphics g = _Control.CreateGraphics())
				Renderer.DrawPoints(g, _Current.GetRange(_Current.Count - 2, 2));
		}

		void Control_MouseUp(object sender, MouseEventArgs e)
		{
			if (_Current == null || e.Button != MouseButtons.Left)
				return;
			Point p = ToInk(e.X, e.Y);
			if (p != _Current[_Current.Count - 1])
				_Current.Add(p);
			Stroke stroke = Ink.CreateStroke(_Current.ToArray());
			_Current = null;
			if (Stroke != null)
				Stroke(this, new InkCollectorStrokeEventArgs(stroke));
		}

		/// <summary>Draws the ink after the control has painted itself.</summary>
		void PaintInk()
		{
			if (_Control == null || _Control.IsDisposed)
				return;
			using (Graphics g = _Control.CreateGraphics())
			{
				foreach (Stroke s in Ink.Strokes)
					Renderer.DrawPoints(g, s.GetPoints());
				if (_Current != null)
					Renderer.DrawPoints(g, _Current);
			}
		}

		/// <summary>
		/// Listens to the control's window messages, so the ink is drawn even when the control
		/// overrides OnPaint without raising Paint.
		/// </summary>
		class PaintHook : NativeWindow
		{
			const int WM_PAINT = 0x000F;
			InkOverlay _Owner;

			public PaintHook(InkOverlay owner)
			{
				_Owner = owner;
			}

			protected override void WndProc(ref Message m)
			{
				base.WndProc(ref m);
				if (m.Msg == WM_PAINT)
					_Owner.PaintInk();
			}
		}
	}

	/// <summary>The strokes of one overlay.</summary>
	public class Ink : IDisposable
	{
		List<Stroke> _Strokes = new List<Stroke>();
		Control _Surface;

		internal Ink(Control surface)
		{
			_Surface = surface;
		}

		/// <summary>
		/// A new collection of the live strokes on every call, so deleting strokes while
		/// enumerating it is safe; a deleted stroke stays in collections taken earlier.
		/// </summary>
		public Strokes Strokes
		{
			get { return new Strokes(_Strokes); }
		}

		/// <summary>Adds a stroke through the given ink-space points and shows it.</summary>
		public Stroke CreateStroke(Point[] points)
		{
			Stroke stroke = new Stroke(points);
			_Strokes.Add(stroke);
			Invalidate();
			return stroke;
		}

		/// <summary>Removes the stroke and its drawing; deleting it again does nothing.</summary>
		public void DeleteStroke(Stroke stroke)
		{
			stroke.Deleted = true;
			if (_Strokes.Remove(stroke))
				Invalidate();
		}

		public void DeleteStrokes(Strokes strokes)
		{
			foreach (Stroke s in strokes)
				DeleteStroke(s);
		}

		public void Dispose()
		{
			DeleteStrokes(Strokes);
		}

		internal void Detach()
		{
			_Surface = null;
		}

		void Invalidate()
		{
			if (_Surface != null && !_Surface.IsDisposed && _Surface.IsHandleCreated)
				_Surface.Invalidate();
		}
	}

	public class Strokes : IEnumerable
	{
		List<Stroke> _List;

		internal Strokes(IEnumerable<Stroke> strokes)
		{
			_List = new List<Stroke>(strokes);
		}

		public int Count
		{
			get { return _List.Count; }
		}

		/// <summary>Empties this collection only; the strokes stay in their Ink.</summary>
		public void Clear()
		{
			_List.Clear();
		}

		public IEnumerator GetEnumerator()
		{
			return _List.GetEnumerator();
		}
	}

	/// <summary>A polyline in ink space (HIMETRIC), kept in doubles so rotations do not drift.</summary>
	public class Stroke
	{
		double[] _X;
		double[] _Y;

		internal Stroke(Point[] points)
		{
			_X = new double[points.Length];
			_Y = new double[points.Length];
			for (int i = 0; i < points.Length; i++)
			{
				_X[i] = points[i].X;
				_Y[i] = points[i].Y;
			}
		}

		public bool Deleted { get; internal set; }

		public Point GetPoint(int index)
		{
			return new Point((int)Math.Round(_X[index]), (int)Math.Round(_Y[index]));
		}

		public Point[] GetPoints()
		{
			Point[] points = new Point[_X.Length];
			for (int i = 0; i < points.Length; i++)
				points[i] = GetPoint(i);
			return points;
		}

		/// <summary>The box spanned by the points.</summary>
		public Rectangle GetBoundingBox()
		{
			Point[] points = GetPoints();
			int left = points[0].X, top = points[0].Y, right = left, bottom = top;
			foreach (Point p in points)
			{
				left = Math.Min(left, p.X);
				top = Math.Min(top, p.Y);
				right = Math.Max(right, p.X);
				bottom = Math.Max(bottom, p.Y);
			}
			return Rectangle.FromLTRB(left, top, right, bottom);
		}

		/// <summary>
		/// Fractional point indices along this stroke where it crosses the other strokes given
		/// (this stroke and deleted ones are skipped), ascending.
		/// </summary>
		public float[] FindIntersections(Strokes strokes)
		{
			List<float> found = new List<float>();
			foreach (Stroke other in strokes)
			{
				if (other == this || other.Deleted)
					continue;
				for (int i = 0; i < _X.Length - 1; i++)
				{
					for (int j = 0; j < other._X.Length - 1; j++)
					{
						double t, u;
						if (Cross(this, i, other, j, out t, out u))
							found.Add((float)(i + t));
					}
				}
			}
			return Distinct(found);
		}

		/// <summary>
		/// Fractional point indices where the stroke crosses itself, ascending: one loop closed by
		/// one crossing gives two, the index on each pass through the crossing.
		/// </summary>
		public float[] SelfIntersections
		{
			get
			{
				// Zero-length segments are left out, so neighbours across them are not taken for
				// crossings.
				List<int> segments = new List<int>();
				for (int i = 0; i < _X.Length - 1; i++)
				{
					if (_X[i] != _X[i + 1] || _Y[i] != _Y[i + 1])
						segments.Add(i);
				}
				List<float> found = new List<float>();
				for (int a = 0; a < segments.Count; a++)
				{
					for (int b = a + 2; b < segments.Count; b++)
					{
						double t, u;
						if (Cross(this, segments[a], this, segments[b], out t, out u))
						{
							found.Add((float)(segments[a] + t));
							found.Add((float)(segments[b] + u));
						}
					}
				}
				return Distinct(found);
			}
		}

		/// <summary>Rotates the points by the given degrees (clockwise on screen) about center.</summary>
		public void Rotate(float degrees, Point center)
		{
			double angle = degrees * Math.PI / 180.0;
			double cos = Math.Cos(angle), sin = Math.Sin(angle);
			for (int i = 0; i < _X.Length; i++)
			{
				double dx = _X[i] - center.X, dy = _Y[i] - center.Y;
				_X[i] = center.X + dx * cos - dy * sin;
				_Y[i] = center.Y + dx * sin + dy * cos;
			}
		}

		/// <summary>
		/// Whether segment i of s crosses segment j of o; t and u are the positions along each.
		/// Parallel and zero-length segments never cross.
		/// </summary>
		static bool Cross(Stroke s, int i, Stroke o, int j, out double t, out double u)
		{
			double ax = s._X[i], ay = s._Y[i];
			double rx = s._X[i + 1] - ax, ry = s._Y[i + 1] - ay;
			double cx = o._X[j], cy = o._Y[j];
			double qx = o._X[j + 1] - cx, qy = o._Y[j + 1] - cy;
			double denom = rx * qy - ry * qx;
			t = u = 0;
			if (Math.Abs(denom) < 1e-9)
				return false;
			double wx = cx - ax, wy = cy - ay;
			t = (wx * qy - wy * qx) / denom;
			u = (wx * ry - wy * rx) / denom;
			return t >= 0 && t <= 1 && u >= 0 && u <= 1;
		}

		/// <summary>Sorted, with a crossing met at a shared vertex of two segments counted once.</summary>
		static float[] Distinct(List<float> values)
		{
			values.Sort();
			List<float> result = new List<float>();
			foreach (float v in values)
			{
				if (result.Count == 0 || v - result[result.Count - 1] > 1e-4f)
					result.Add(v);
			}
			return result.ToArray();
		}
	}

	/// <summary>Converts ink space (HIMETRIC) to pixels and draws strokes.</summary>
	public class Renderer
	{
		internal const float HimetricPerInch = 2540f;

		public void InkSpaceToPixel(Graphics g, ref Point pt)
		{
			pt = new Point((int)Math.Round(pt.X * g.DpiX / HimetricPerInch),
				(int)Math.Round(pt.Y * g.DpiY / HimetricPerInch));
		}

		/// <summary>Draws a polyline through the ink-space points (a dot for a single point).</summary>
		internal void DrawPoints(Graphics g, IList<Point> points)
		{
			PointF[] pixels = new PointF[points.Count];
			for (int i = 0; i < pixels.Length; i++)
				pixels[i] = new PointF(points[i].X * g.DpiX / HimetricPerInch, points[i].Y * g.DpiY / HimetricPerInch);
			g.SmoothingMode = SmoothingMode.AntiAlias;
			if (pixels.Length == 1)
			{
				g.FillEllipse(Brushes.Black, pixels[0].X - 1, pixels[0].Y - 1, 2, 2);
				return;
			}
			using (Pen pen = new Pen(Color.Black, 2))
			{
				pen.StartCap = LineCap.Round;
				pen.EndCap = LineCap.Round;
				pen.LineJoin = LineJoin.Round;
				g.DrawLines(pen, pixels);
			}
		}
	}

	/// <summary>A rich text box that takes handwriting on a tablet; here it is typed into.</summary>
	public class InkEdit : RichTextBox
	{
	}

	/// <summary>The pen device's input panel for an edit control; without a pen it shows nothing.</summary>
	public class PenInputPanel
	{
		public Control AttachedEditControl { get; set; }

		/// <summary>What kind of text the panel expects ("DEFAULT", "NUMBER").</summary>
		public string Factoid { get; set; }

		/// <summary>Text services link the panel to the edit; with no panel shown there is nothing to link.</summary>
		public void EnableTsf(bool enable)
		{
		}
	}
}
