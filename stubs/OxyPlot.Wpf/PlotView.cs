// Stand-in for OxyPlot.Wpf's PlotView (the package is not served): a WPF element that lays out and renders the
// bound PlotModel through OxyPlot.Core's own Render, drawing lines, polygons and text into a DrawingContext,
// and hands left clicks to the bound PlotController.
using System.Globalization;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace OxyPlot.Wpf
{
    public class PlotView : FrameworkElement, IPlotView
    {
        public static readonly DependencyProperty ModelProperty = DependencyProperty.Register(
            nameof(Model), typeof(PlotModel), typeof(PlotView), new PropertyMetadata(null, (d, e) => ((PlotView)d).OnModelChanged((PlotModel?)e.OldValue)));

        public static readonly DependencyProperty ControllerProperty = DependencyProperty.Register(
            nameof(Controller), typeof(IPlotController), typeof(PlotView));

        public PlotModel? Model { get => (PlotModel?)GetValue(ModelProperty); set => SetValue(ModelProperty, value); }
        public IPlotController? Controller { get => (IPlotController?)GetValue(ControllerProperty); set => SetValue(ControllerProperty, value); }

        /// <summary>
        /// The model, kept apart from the dependency property so that InvalidatePlot can read it off the UI thread.
        /// </summary>
        public PlotModel? ActualModel { get; private set; }
        Model? IView.ActualModel => ActualModel;
        public IController ActualController => Controller ?? (Controller = new PlotController());
        public OxyRect ClientArea => new OxyRect(0, 0, ActualWidth, ActualHeight);

        private void OnModelChanged(PlotModel? oldModel)
        {
            if (oldModel != null)
                ((IPlotModel)oldModel).AttachPlotView(null);
            ActualModel = Model;
            if (Model != null)
                ((IPlotModel)Model).AttachPlotView(this);
            InvalidatePlot(true);
        }

        public void InvalidatePlot(bool updateData = true)
        {
            var model = ActualModel;
            if (model != null)
            {
                lock (model.SyncRoot)
                    ((IPlotModel)model).Update(updateData);
            }
            Dispatcher.BeginInvoke(InvalidateVisual);
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            if (Model == null || ActualWidth <= 0 || ActualHeight <= 0)
                return;
            lock (Model.SyncRoot)
                ((IPlotModel)Model).Render(new DrawingRenderContext(drawingContext), ClientArea);
        }

        /// <summary>
        /// Only mouse down reaches the controller in this stub. OxyPlot.Wpf's PlotView also
        /// forwards mouse moves, releases and wheel turns, so panning and wheel zoom do nothing
        /// here.
        /// </summary>
        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            base.OnMouseDown(e);
            var position = e.GetPosition(this);
            var args = new OxyMouseDownEventArgs
            {
                ChangedButton = e.ChangedButton switch { MouseButton.Left => OxyMouseButton.Left, MouseButton.Right => OxyMouseButton.Right, _ => OxyMouseButton.Middle },
                ClickCount = e.ClickCount,
                Position = new ScreenPoint(position.X, position.Y),
            };
            e.Handled = ActualController.HandleMouseDown(this, args);
        }

        /// <summary>
        /// The tracker, zoom rectangle and cursor calls do nothing here, whereas OxyPlot.Wpf's
        /// PlotView shows a tracker, draws the zoom rectangle and changes the mouse cursor.
        /// </summary>
        public void HideTracker() { }
        public void ShowTracker(TrackerHitResult trackerHitResult) { }
        public void HideZoomRectangle() { }
        public void ShowZoomRectangle(OxyRect rectangle) { }
        public void SetCursorType(CursorType cursorType) { }
        public void SetClipboardText(string text) => Clipboard.SetText(text);

        private sealed class DrawingRenderContext(DrawingContext drawingContext) : ClippingRenderContext
        {
            private bool m_clipped;

            private static Brush? ToBrush(OxyColor color) => color.IsInvisible() ? null : new SolidColorBrush(Color.FromArgb(color.A, color.R, color.G, color.B));

            private static Pen? ToPen(OxyColor color, double thickness) => color.IsInvisible() || thickness <= 0 ? null : new Pen(ToBrush(color), thickness);

            private static StreamGeometry ToGeometry(IList<ScreenPoint> points, bool closed)
            {
                var geometry = new StreamGeometry();
                using (var context = geometry.Open())
                {
                    context.BeginFigure(new Point(points[0].X, points[0].Y), closed, closed);
                    context.PolyLineTo(points.Skip(1).Select(p => new Point(p.X, p.Y)).ToList(), true, false);
                }
                return geometry;
            }

            /// <summary>
            /// The dash array, line join and edge rendering mode are ignored here, so dashed series
            /// draw solid, unlike OxyPlot.Wpf.
            /// </summary>
            public override void DrawLine(IList<ScreenPoint> points, OxyColor stroke, double thickness, EdgeRenderingMode edgeRenderingMode, double[]? dashArray, LineJoin lineJoin)
            {
                if (points.Count > 1)
                    drawingContext.DrawGeometry(null, ToPen(stroke, thickness), ToGeometry(points, false));
            }

            public override void DrawPolygon(IList<ScreenPoint> points, OxyColor fill, OxyColor stroke, double thickness, EdgeRenderingMode edgeRenderingMode, double[]? dashArray, LineJoin lineJoin)
            {
                if (points.Count > 1)
                    drawingContext.DrawGeometry(ToBrush(fill), ToPen(stroke, thickness), ToGeometry(points, true));
            }

            private static FormattedText Format(string text, string? fontFamily, double fontSize, double fontWeight, Brush brush) =>
                new(text ?? string.Empty, CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                    new Typeface(new FontFamily(fontFamily ?? "Segoe UI"), FontStyles.Normal, FontWeight.FromOpenTypeWeight((int)Math.Clamp(fontWeight, 1, 999)), FontStretches.Normal),
                    fontSize, brush, 1.0);

            public override void DrawText(ScreenPoint p, string text, OxyColor fill, string fontFamily, double fontSize, double fontWeight, double rotation, HorizontalAlignment halign, VerticalAlignment valign, OxySize? maxSize)
            {
                var brush = ToBrush(fill);
                if (brush == null)
                    return;
                var formatted = Format(text, fontFamily, fontSize, fontWeight, brush);
                var dx = halign == OxyPlot.HorizontalAlignment.Center ? -formatted.Width / 2 : halign == OxyPlot.HorizontalAlignment.Right ? -formatted.Width : 0;
                var dy = valign == OxyPlot.VerticalAlignment.Middle ? -formatted.Height / 2 : valign == OxyPlot.VerticalAlignment.Bottom ? -formatted.Height : 0;
                drawingContext.PushTransform(new TranslateTransform(p.X, p.Y));
                drawingContext.PushTransform(new RotateTransform(rotation));
                drawingContext.DrawText(formatted, new Point(dx, dy));
                drawingContext.Pop();
                drawingContext.Pop();
            }

            public override OxySize MeasureText(string text, string fontFamily, double fontSize, double fontWeight)
            {
                var formatted = Format(text, fontFamily, fontSize, fontWeight, Brushes.Black);
                return new OxySize(formatted.Width, formatted.Height);
            }

            protected override void SetClip(OxyRect clippingRectangle)
            {
                drawingContext.PushClip(new RectangleGeometry(new Rect(clippingRectangle.Left, clippingRectangle.Top, clippingRectangle.Width, clippingRectangle.Height)));
                m_clipped = true;
            }

            protected override void ResetClip()
            {
                if (m_clipped)
                    drawingContext.Pop();
                m_clipped = false;
            }
        }
    }
}
