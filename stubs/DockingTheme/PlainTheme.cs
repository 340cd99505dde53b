// Stand-in for DockPanelSuite's theme packages (ThemeVS2005 and the like), which are not served:
// a plain theme that sets every factory of the Extender, so a DockPanel can show its contents.
// Document panes get a tab strip that switches contents by click, tool windows a caption with
// the active content's text; splitters are the library's own; drag outline and indicators only
// exist.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    public class PlainTheme : ThemeBase
    {
        public PlainTheme()
        {
            Extender.AutoHideStripFactory = new Factory();
            Extender.AutoHideWindowFactory = new Factory();
            Extender.WindowSplitterControlFactory = new Factory();
            Extender.DockWindowFactory = new Factory();
            Extender.DockPaneSplitterControlFactory = new Factory();
            Extender.DockPaneCaptionFactory = new Factory();
            Extender.DockPaneStripFactory = new Factory();
            Extender.DockOutlineFactory = new Factory();
            Extender.DockIndicatorFactory = new Factory();
            Extender.PaneIndicatorFactory = new Factory();
            Extender.PanelIndicatorFactory = new Factory();
        }

        private class Factory : DockPanelExtender.IAutoHideStripFactory, DockPanelExtender.IAutoHideWindowFactory,
            DockPanelExtender.IWindowSplitterControlFactory, DockPanelExtender.IDockWindowFactory,
            DockPanelExtender.IDockPaneSplitterControlFactory, DockPanelExtender.IDockPaneCaptionFactory,
            DockPanelExtender.IDockPaneStripFactory, DockPanelExtender.IDockOutlineFactory,
            DockPanelExtender.IDockIndicatorFactory, DockPanelExtender.IPaneIndicatorFactory,
            DockPanelExtender.IPanelIndicatorFactory
        {
            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel) { return new PlainAutoHideStrip(panel); }
            public DockPanel.AutoHideWindowControl CreateAutoHideWindow(DockPanel panel) { return new DockPanel.AutoHideWindowControl(panel); }
            public SplitterBase CreateSplitterControl(ISplitterHost host) { return new SplitterBase(); }
            public DockWindow CreateDockWindow(DockPanel dockPanel, DockState dockState) { return new PlainDockWindow(dockPanel, dockState); }
            public DockPane.SplitterControlBase CreateSplitterControl(DockPane pane) { return new DockPane.SplitterControlBase(pane); }
            public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane) { return new PlainCaption(pane); }
            public DockPaneStripBase CreateDockPaneStrip(DockPane pane) { return new PlainStrip(pane); }
            public DockOutlineBase CreateDockOutline() { return new PlainOutline(); }
            public DockPanel.DockDragHandler.DockIndicator CreateDockIndicator(DockPanel.DockDragHandler handler) { return new DockPanel.DockDragHandler.DockIndicator(handler); }
            public DockPanel.IPaneIndicator CreatePaneIndicator(ThemeBase theme) { return new PlainIndicator(); }
            public DockPanel.IPanelIndicator CreatePanelIndicator(DockStyle style, ThemeBase theme) { return new PlainIndicator(); }
        }

        private class PlainDockWindow : DockWindow
        {
            public PlainDockWindow(DockPanel dockPanel, DockState dockState) : base(dockPanel, dockState) { }
        }

        private class PlainStrip : DockPaneStripBase
        {
            public PlainStrip(DockPane pane) : base(pane)
            {
                SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            }

            protected override int MeasureHeight() { return Font.Height + 8; }

            /// <summary>
            /// Does nothing, so a tab past the right edge stays out of view; the library's document
            /// strips scroll their tabs to bring the given content's tab in.
            /// </summary>
            protected override void EnsureTabVisible(IDockContent content) { }

            protected override void OnRefreshChanges() { Invalidate(); }

            // Tabs stand side by side from the left, each as wide as its text.
            private Rectangle[] TabRectangles()
            {
                Rectangle[] bounds = new Rectangle[Tabs.Count];
                int x = 0;
                using (Graphics g = CreateGraphics())
                {
                    for (int i = 0; i < bounds.Length; ++i)
                    {
                        int width = (int)g.MeasureString(Tabs[i].Content.DockHandler.TabText, Font).Width + 12;
                        bounds[i] = new Rectangle(x, 0, width, Height);
                        x += width;
                    }
                }
                return bounds;
            }

            protected override int HitTest(Point point)
            {
                return Array.FindIndex(TabRectangles(), bounds => bounds.Contains(point));
            }

            protected override Rectangle GetTabBounds(Tab tab) { return TabRectangles()[Tabs.IndexOf(tab.Content)]; }

            public override GraphicsPath GetOutline(int index)
            {
                GraphicsPath path = new GraphicsPath();
                path.AddRectangle(RectangleToScreen(TabRectangles()[index]));
                return path;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                e.Graphics.Clear(SystemColors.Control);
                Rectangle[] bounds = TabRectangles();
                for (int i = 0; i < bounds.Length; ++i)
                {
                    Rectangle r = bounds[i];
                    bool active = Tabs[i].Content == DockPane.ActiveContent;
                    e.Graphics.FillRectangle(active ? SystemBrushes.Window : SystemBrushes.Control, r);
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                    e.Graphics.DrawString(Tabs[i].Content.DockHandler.TabText, Font, SystemBrushes.ControlText, r.X + 6, r.Y + 4);
                }
            }
        }

        private class PlainCaption : DockPaneCaptionBase
        {
            public PlainCaption(DockPane pane) : base(pane)
            {
                SetStyle(ControlStyles.ResizeRedraw, true);
            }

            protected override int MeasureHeight() { return Font.Height + 6; }

            protected override void OnRefreshChanges() { Invalidate(); }

            protected override void OnPaint(PaintEventArgs e)
            {
                e.Graphics.Clear(DockPane.IsActivated ? SystemColors.ActiveCaption : SystemColors.InactiveCaption);
                if (DockPane.ActiveContent != null)
                    e.Graphics.DrawString(DockPane.ActiveContent.DockHandler.TabText, Font, SystemBrushes.ControlText, 3, 3);
            }
        }

        private class PlainAutoHideStrip : AutoHideStripBase
        {
            public PlainAutoHideStrip(DockPanel panel) : base(panel) { Visible = false; }

            // The strip spans the whole panel and leans on its Region to leave the panes free,
            // which Mono's Windows Forms does not honour; with no tabs drawn, it stays hidden.
            protected override void SetVisibleCore(bool value) { base.SetVisibleCore(false); }

            protected override int MeasureHeight() { return Font.Height + 6; }

            /// <summary>
            /// No content is ever found under the pointer here, and every tab has empty bounds,
            /// where the library's auto-hide strips give the content under the pointer and each
            /// tab's area.
            /// </summary>
            protected override IDockContent HitTest(Point point) { return null; }

            protected override Rectangle GetTabBounds(Tab tab) { return Rectangle.Empty; }
        }

        private class PlainOutline : DockOutlineBase
        {
            protected override void OnShow() { }

            protected override void OnClose() { }
        }

        private class PlainIndicator : Control, DockPanel.IPaneIndicator, DockPanel.IPanelIndicator
        {
            public GraphicsPath DisplayingGraphicsPath { get { return new GraphicsPath(); } }

            public DockStyle Status { get; set; }

            /// <summary>
            /// Always None, so no hotspot of a pane or panel indicator answers the pointer, while
            /// the library's indicators give the dock side under it.
            /// </summary>
            public DockStyle HitTest(Point point) { return DockStyle.None; }
        }
    }
}
