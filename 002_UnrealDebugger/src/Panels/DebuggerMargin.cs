/*
 * Draws an editor gutter that shows breakpoint circles and a current-execution arrow beside the
 * text, and toggles breakpoints when the gutter is left-clicked. Paint reads breakpoints from the
 * shared project, keyed by this document's class name in upper case. It also reads the IDE's
 * active document and line, then converts each logical line to a visible row so folded code and
 * scrolling are respected. HandleMouseDown runs the reverse mapping, from pixel to visible row to
 * logical line, before asking the document to toggle. The drawing helpers build a temporary
 * GraphicsPath for each shape and dispose it after a single fill or outline.
 */
#region Using directives

using System;
using System.Drawing;

using WeifenLuo.WinFormsUI.Docking;

#endregion

namespace UnrealDebugger.Panels
{
	public class DebuggerMargin : ICSharpCode.TextEditor.AbstractMargin
	{
		/// <summary>
		/// Declaring the width after this field is harmless because a const is fixed at compile
		/// time. A height of -1 leaves the margin's height to the editor.
		/// </summary>
		private static readonly Size iconBarSize = new Size(iconBarWidth, -1);
		private const int iconBarWidth = 18;

		private Document doc;

		public override Size Size
		{
			get { return iconBarSize; }
		}

		public override bool IsVisible
		{
			get { return this.textArea.TextEditorProperties.IsIconBarVisible; }
		}

		public DebuggerMargin(Document doc, ICSharpCode.TextEditor.TextArea textArea)
			: base(textArea)
		{
			this.doc = doc;
		}

		public override void Paint(System.Drawing.Graphics g, System.Drawing.Rectangle rect)
		{
			if (rect.Width <= 0 || rect.Height <= 0)
			{
				return;
			}
			g.FillRectangle(SystemBrushes.Control, new Rectangle(this.drawingPosition.X, rect.Top, this.drawingPosition.Width - 1, rect.Height));
			g.DrawLine(SystemPens.ControlDark, this.drawingPosition.Right - 1, rect.Top, this.drawingPosition.Right - 1, rect.Bottom);

			MultiMap<string, Breakpoint> breakpoints = UnrealDebuggerIDE.Instance.Project.Breakpoints;
			// Breakpoints are keyed by the upper-cased full class name, so every lookup has to
			// upper-case in the same way.
			foreach (Breakpoint b in breakpoints[doc.FullClassName.ToUpper()])
			{
				// LineNo is 1-based, so one is subtracted to get the document's 0-based logical
				// line before mapping it to a visible row.
				int realLineNumber = textArea.Document.GetVisibleLine(b.LineNo - 1);
				int lineHeight = this.textArea.TextView.FontHeight;
				// The Y position is the visible row times the font height, minus the scroll
				// offset. For example, row 5 with a 14px font scrolled by 28px gives 70 - 28 = 42.
				int lineY = realLineNumber * lineHeight - this.textArea.VirtualTop.Y;

				// Skipping lines outside the invalidated rect keeps partial repaints cheap.
				if (IsLineInsideRegion(lineY, lineY + lineHeight, rect.Y, rect.Bottom))
				{
					//Check to see if we are trying to draw a breakpoint on a collapsed line and if we are, don't draw it.
					if (realLineNumber != textArea.Document.GetVisibleLine(b.LineNo - 2))
					{
						DrawBreakpoint(g, lineY, b.Enabled, b.Healthy);
					}
				}
			}
			// An ActiveLine of 0 or less means no execution position, so no arrow is drawn.
			if (doc == UnrealDebuggerIDE.Instance.ActiveDocument && UnrealDebuggerIDE.Instance.ActiveLine > 0)
			{
				int realLineNumber = textArea.Document.GetVisibleLine(UnrealDebuggerIDE.Instance.ActiveLine - 1);
				int lineHeight = this.textArea.TextView.FontHeight;
				int lineY = realLineNumber * lineHeight - this.textArea.VirtualTop.Y;

				if (IsLineInsideRegion(lineY, lineY + lineHeight, rect.Y, rect.Bottom))
				{
					//Check to see if we are trying to draw the arrow on a collapsed line and if we are, don't draw it.
					if (realLineNumber != textArea.Document.GetVisibleLine(UnrealDebuggerIDE.Instance.ActiveLine - 2))
					{
						DrawArrow(g, lineY);
					}
				}
			}
			// The base margin paints after the breakpoints and arrow.
			base.Paint(g, rect);
		}

		public override void HandleMouseDown(Point mousePos, System.Windows.Forms.MouseButtons mouseButtons)
		{
			int y = mousePos.Y;
			// Pixel Y plus the scroll offset, divided by the line height, gives the visible row.
			// For example, (30 + 14) / 14 = 3.
			int realLineNumber = (y + this.textArea.VirtualTop.Y) / textArea.TextView.FontHeight;
			// A visible row can stand for a whole folded block, so it is mapped back to the first
			// logical line in that row.
			int lineNumber = this.textArea.Document.GetFirstLogicalLine(realLineNumber);

			// Only script-class documents accept breakpoints, and only the left button toggles
			// one. Held modifier keys are passed on to the toggle.
			if (doc.IsScriptClass && (mouseButtons & System.Windows.Forms.MouseButtons.Left) == System.Windows.Forms.MouseButtons.Left)
			{
				doc.ToggleBreakpointOnLine(lineNumber, System.Windows.Forms.Control.ModifierKeys);
			}

			base.HandleMouseDown(mousePos, mouseButtons);
		}

		public void DrawBreakpoint(Graphics g, int y, bool isEnabled, bool isHealthy)
		{
			// The diameter is capped at 16px and at the line height. It is then centred
			// vertically, so a 20px line gives a 16px circle offset (20 - 16) / 2 = 2px down.
			int radius = System.Math.Min(16, textArea.TextView.FontHeight);
			Rectangle r = new Rectangle(this.drawingPosition.X + 1, y + (textArea.TextView.FontHeight - radius) / 2, radius, radius);

			using (System.Drawing.Drawing2D.GraphicsPath p = new System.Drawing.Drawing2D.GraphicsPath())
			{
				p.AddEllipse(r);
				using (System.Drawing.Drawing2D.PathGradientBrush br = new System.Drawing.Drawing2D.PathGradientBrush(p))
				{
					// Placing the gradient centre at one third of the width and height gives the
					// circle an upper-left highlight.
					br.CenterPoint = new PointF(r.Left + (r.Width / 3), r.Top + (r.Height / 3));
					br.CenterColor = Color.MistyRose;
					br.SurroundColors = new Color[] { isHealthy ? Color.Firebrick : Color.Olive };

					if (isEnabled)
					{
						g.FillEllipse(br, r);
					}
					else
					{
						// A disabled breakpoint is drawn as a ring: the circle is filled with the
						// background colour, then outlined with the gradient, inset by 1px.
						g.FillEllipse(SystemBrushes.Control, r);
						using (Pen pen = new Pen(br))
						{
							g.DrawEllipse(pen, new Rectangle(r.X + 1, r.Y + 1, r.Width - 2, r.Height - 2));
						}
					}
				}
			}
		}

		public void DrawBookmark(Graphics g, int y, bool isEnabled)
		{
			// The shape is inset top and bottom by an eighth of the line height. A 16px line gives
			// a 2px inset and a 12px tall shape, 4px narrower than the margin.
			int rectangleBorder = textArea.TextView.FontHeight / 8;
			Rectangle r = new Rectangle(this.drawingPosition.X + 1, y + rectangleBorder, drawingPosition.Width - 4,
										textArea.TextView.FontHeight - rectangleBorder * 2);

			if (isEnabled)
			{
				using (System.Drawing.Brush br = new System.Drawing.Drawing2D.LinearGradientBrush(
							new Point(r.Left, r.Top), new Point(r.Right, r.Bottom),
							Color.SkyBlue, Color.White))
				{
					FillRoundRect(g, br, r);
				}
			}
			else
			{
				FillRoundRect(g, System.Drawing.Brushes.White, r);
			}
			using (System.Drawing.Brush br = new System.Drawing.Drawing2D.LinearGradientBrush(
						new Point(r.Left, r.Top), new Point(r.Right, r.Bottom),
						Color.SkyBlue, Color.Blue))
			{
				using (Pen p = new Pen(br))
				{
					DrawRoundRect(g, p, r);
				}
			}
		}

		public void DrawArrow(Graphics g, int y)
		{
			// This uses the same inset rectangle as DrawBookmark. The fill is drawn first and the
			// outline is stroked over it.
			int rectangleBorder = textArea.TextView.FontHeight / 8;
			Rectangle r = new Rectangle(this.drawingPosition.X + 1, y + rectangleBorder, drawingPosition.Width - 4,
										textArea.TextView.FontHeight - rectangleBorder * 2);

			using (System.Drawing.Brush br = new System.Drawing.Drawing2D.LinearGradientBrush(
						new Point(r.Left, r.Top), new Point(r.Right, r.Bottom),
						Color.LightYellow, Color.Yellow))
			{
				FillArrow(g, br, r);
			}

			using (System.Drawing.Brush br = new System.Drawing.Drawing2D.LinearGradientBrush(
						new Point(r.Left, r.Top), new Point(r.Right, r.Bottom),
						Color.Yellow, Color.Brown))
			{
				using (Pen p = new Pen(br))
				{
					DrawArrow(g, p, r);
				}
			}
		}



		private System.Drawing.Drawing2D.GraphicsPath CreateArrowGraphicsPath(Rectangle r)
		{
			System.Drawing.Drawing2D.GraphicsPath p = new System.Drawing.Drawing2D.GraphicsPath();
			// halfX divides the shaft from the head. halfY / 2 sets the shaft to span from a
			// quarter to three quarters of the height. For example, with a height of 12 the shaft
			// runs from Y+3 to Bottom-3, and the tip sits at mid-height on the right edge.
			int halfX = r.Width / 2;
			int halfY = r.Height / 2;

			p.AddLine(r.X, r.Y + halfY / 2, r.X + halfX, r.Y + halfY / 2);
			p.AddLine(r.X + halfX, r.Y + halfY / 2, r.X + halfX, r.Y);
			p.AddLine(r.X + halfX, r.Y, r.Right, r.Y + halfY);
			p.AddLine(r.Right, r.Y + halfY, r.X + halfX, r.Bottom);
			p.AddLine(r.X + halfX, r.Bottom, r.X + halfX, r.Bottom - halfY / 2);
			p.AddLine(r.X + halfX, r.Bottom - halfY / 2, r.X, r.Bottom - halfY / 2);
			p.AddLine(r.X, r.Bottom - halfY / 2, r.X, r.Y + halfY / 2);
			p.CloseFigure();

			return p;
		}

		private System.Drawing.Drawing2D.GraphicsPath CreateRoundRectGraphicsPath(Rectangle r)
		{
			System.Drawing.Drawing2D.GraphicsPath p = new System.Drawing.Drawing2D.GraphicsPath();
			// Each corner arc uses a diameter of half the width, so the straight edges between the
			// arcs are short or empty.
			int width = r.Width / 2;

			p.AddLine(r.X + width, r.Y, r.Right - width, r.Y);
			p.AddArc(r.Right - width, r.Y, width, width, 270, 90);
			p.AddLine(r.Right, r.Y + width, r.Right, r.Bottom - width);
			p.AddArc(r.Right - width, r.Bottom - width, width, width, 0, 90);
			p.AddLine(r.Right - width, r.Bottom, r.X + width, r.Bottom);
			p.AddArc(r.X, r.Bottom - width, width, width, 90, 90);
			p.AddLine(r.X, r.Bottom - width, r.X, r.Y + width);
			p.AddArc(r.X, r.Y, width, width, 180, 90);
			p.CloseFigure();

			return p;
		}

		private void DrawRoundRect(Graphics g, Pen p, Rectangle r)
		{
			using (System.Drawing.Drawing2D.GraphicsPath p2 = CreateRoundRectGraphicsPath(r))
			{
				g.DrawPath(p, p2);
			}
		}

		private void FillRoundRect(Graphics g, Brush b, Rectangle r)
		{
			using (System.Drawing.Drawing2D.GraphicsPath p2 = CreateRoundRectGraphicsPath(r))
			{
				g.FillPath(b, p2);
			}
		}

		private void DrawArrow(Graphics g, Pen p, Rectangle r)
		{
			using (System.Drawing.Drawing2D.GraphicsPath p2 = CreateArrowGraphicsPath(r))
			{
				g.DrawPath(p, p2);
			}
		}

		private void FillArrow(Graphics g, Brush b, Rectangle r)
		{
			using (System.Drawing.Drawing2D.GraphicsPath p2 = CreateArrowGraphicsPath(r))
			{
				g.FillPath(b, p2);
			}
		}

		private static bool IsLineInsideRegion(int top, int bottom, int regionTop, int regionBottom)
		{
			// This case is true when the line's top falls inside the region, with both ends
			// inclusive.
			if (top >= regionTop && top <= regionBottom)
			{
				return true;
			}
			if (regionTop > top && regionTop < bottom)
			{
				return true;
			}
			return false;
		}
	}
}
