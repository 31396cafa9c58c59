/*
 * Rectangular diagram symbol that clamps its size to a minimum and keeps each attached anchor on
 * its border, on the line toward that anchor's partner. A change notified by the symbol itself
 * re-places every anchor. A change reported by the anchor list re-places that one anchor, unless
 * it is tagged "Anchor Adjusted", the tag MoveAnchor raises, so one placement does not trigger
 * another. Setting X, Y, Width or Height only marks the shape dirty; anchors move only when a
 * change is notified or AdjustAnchors is called.
 */
using System;
using System.Xml;
using RenbeTra.ObjectModel.ClassDiagram;
using RenbeTra.ObjectModel.Configuration;
using RenbeTra.ObjectModel.Helper;


namespace RenbeTra.ObjectModel.Base
{
	/// <summary>
	/// Summary description for SymbolShape.
	/// </summary>
	public class SymbolShape : Shape
	{

		public const int MIN_WIDTH = 30;
		public const int MIN_HEIGHT = 30;
		public const int DEFAULT_WIDTH = 100;
		public const int DEFAULT_HEIGHT = 100;
		protected AnchorList _Anchors;
		protected int _Height;
		protected int _Width;

		public virtual AnchorList Anchors
		{
			get { return _Anchors; }
		}

		public virtual int Height
		{
			get	{return _Height;}
			set 
			{	
				// Smaller values are raised to the minimum, so InitialStateSymbol's requested 10
				// by 10 ends up as 30 by 30.
				if (value < MIN_HEIGHT) value = MIN_HEIGHT;
				_Height = value;
				IsDirty = true;
			}
		}

		public virtual int Width
		{
			get	{return _Width;}
			set 
			{
				if (value < MIN_WIDTH) value = MIN_WIDTH;
				_Width = value;
				IsDirty = true;
			}
		}

		/// <summary>
		/// What is the right-most X-coordinate property of the shape.
		/// </summary>
		public virtual int Right
		{
			get {return base.X + Width;}
		}

		/// <summary>
		/// What is the bottom-most Y-coordinate property of the shape.
		/// </summary>
		public virtual int Bottom
		{
			get {return base.Y + Height;}
		}

		public SymbolShape(object parent) : base(parent)
		{
			Width = DEFAULT_WIDTH;
			Height = DEFAULT_HEIGHT;
			Title = "Untitled";

			// Width and Height are set before this list exists, and their setters raise no change,
			// so no anchor adjustment runs during construction.
			_Anchors = new AnchorList(parent);
			_Anchors.OnItemChange += new ItemChangeHandler(_Anchors_OnChange);
			// Must be here for CreateDependencyConnectorCommand to work
			OnChange += new ItemChangeHandler(SymbolShape_OnChange);
		}

		public override string Name
		{
			get { return "AreaShape";}
		}

		protected virtual void AdjustAnchorPosition(AnchorShape anchorShape)
		{
			if (anchorShape.Other == null)
				return;

			double x1 = anchorShape.X;
			double y1 = anchorShape.Y;
			double x2 = anchorShape.Other.X;
			double y2 = anchorShape.Other.Y;
			double s;
			// s is how far y moves for each one unit step in x along the line to the partner; a
			// vertical line moves y by 1 and leaves x.
			if (x1==x2)
				s =1;
			else
				s = Math.Abs((y1-y2)/(x1-x2));


			int left = X;
			int top = Y;
			int right = Right;
			int bottom= Bottom;

			double x = x1;
			double y = y1;

			// An anchor that lies beyond the box on both axes is put back at its stored relative
			// position instead of being walked.
			if ((x1 < left || x1 > right) && (y1 < top || y1 > bottom))
			{
				x = left + anchorShape.RelativeX * Width;
				y = top + anchorShape.RelativeY * Height;
			}
			else
			{
				IntersectionBoundaryEnum lastBoundary =IntersectionBoundaryEnum.None;;
				int numLoop = 0;
				// Each pass clamps to any edge it has reached; otherwise it steps one unit in x
				// and s in y toward the partner, with 1000 passes as the cap. Example: a 0..100
				// box, an anchor at (50,50) and a partner at (250,150) give s = 0.5, and the walk
				// stops on the right edge at (100,75).
				while (lastBoundary == IntersectionBoundaryEnum.None && numLoop++ < 1000)
				{
					if (x <= left)
					{
						lastBoundary = IntersectionBoundaryEnum.Left;
						x = left;
					}
					if (x >= right)
					{
						lastBoundary = IntersectionBoundaryEnum.Right;
						x = right;
					}
					if (y <= top)
					{
						lastBoundary = IntersectionBoundaryEnum.Top;
						y = top;
					}
					if (y >= bottom)
					{
						lastBoundary = IntersectionBoundaryEnum.Bottom;
						y = bottom;
					}
					if (lastBoundary == IntersectionBoundaryEnum.None)
					{
						if (x2<x1)
							x -= 1;
						else if (x2>x1)
							x +=1;

						// When anchor and partner coincide, s is 1 and x stays put, so y falls by
						// 1 each pass and the anchor lands on the top edge.
						if (y2 > y1)
							y += s;
						else
							y -= s;
					}
				}
			}



			int newX = (int)x;
			int newY = (int)y;

			MoveAnchor(anchorShape, newX, newY);
		}

		protected void MoveAnchor(AnchorShape anchorShape, int x, int y)
		{
			anchorShape.X = x;
			anchorShape.Y = y;
			// The setters keep Width and Height at 30 or more, so these divisions are defined; a
			// point on the right edge gets a RelativeX of 1.0.
			anchorShape.RelativeX = (double)(x - X) / Width;
			anchorShape.RelativeY = (double)(y - Y) / Height;
			anchorShape.NotifyChange("Anchor Adjusted");
		}

		private void _Anchors_OnChange(ItemBase item, string changeType)
		{
			if (item is AnchorShape && changeType != "Anchor Adjusted")
				AdjustAnchorPosition((AnchorShape)item);
		}

		public virtual void AdjustAnchors()
		{
			foreach( AnchorShape anchorShape in _Anchors)
				AdjustAnchorPosition(anchorShape);
		}

		private enum IntersectionBoundaryEnum
		{
			None,
			Left,
			Top,
			Right,
			Bottom
		}

		public override bool ToXml(System.Xml.XmlElement element)
		{
			base.ToXml(element);
			element.SetAttribute("width", Width.ToString());
			element.SetAttribute("height", Height.ToString());

			return true;
		}

		public override bool FromXml(System.Xml.XmlElement element)
		{
			base.FromXml(element);
			Width = XmlConvert.ToInt32(element.GetAttribute("width"));
			Height = XmlConvert.ToInt32(element.GetAttribute("height"));
			return true;
		}

		private void SymbolShape_OnChange(ItemBase item, string changeType)
		{
			if (item == this) AdjustAnchors();
		}
	}
}
