// Stand-in for System.Windows.Forms.DataVisualization.Charting, written for running under Mono;
// it is not the real control (Mono's throws NotImplementedException). It holds only what the
// program calls and draws a plain chart: areas stacked top to bottom, each with its axes, grid,
// titles and series, then the text annotations, cursor lines and a legend row at the top.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Chart : Control
    {
        private const float Pad = 6f;
        private const float TickLength = 4f;
        private const float HitRadius = 5f;

        /// <summary>
        /// Series with no Color of their own take these ten colors in turn by their index in
        /// Series, so series 0 is RoyalBlue and series 10 is RoyalBlue again. The real Chart's
        /// default palette has other colors.
        /// </summary>
        private static readonly Color[] Palette =
        {
            Color.RoyalBlue, Color.OrangeRed, Color.SeaGreen, Color.DarkOrange, Color.MediumPurple,
            Color.Teal, Color.Crimson, Color.SaddleBrown, Color.SteelBlue, Color.OliveDrab
        };

        private static readonly Font StandardFont = new Font(FontFamily.GenericSansSerif, 8f);

        private readonly ToolTip toolTip = new ToolTip();
        private string shownToolTip = "";
        private readonly Bitmap measureBitmap = new Bitmap(1, 1);
        private readonly Graphics measureGraphics;
        private readonly Dictionary<string, SizeF> measured = new Dictionary<string, SizeF>();

        public Chart()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
            measureGraphics = Graphics.FromImage(measureBitmap);
            ChartAreas = new NamedElementCollection<ChartArea>(
                name => new ChartArea(name), area => area.Name, (area, added) => area.Chart = added ? this : null);
            Series = new NamedElementCollection<Series>(name => new Series(name), series => series.Name, (series, added) => { });
            Legends = new NamedElementCollection<Legend>(name => new Legend(name), legend => legend.Name, (legend, added) => { });
        }

        public NamedElementCollection<ChartArea> ChartAreas { get; }

        public NamedElementCollection<Series> Series { get; }

        public NamedElementCollection<Legend> Legends { get; }

        public List<TextAnnotation> Annotations { get; } = new List<TextAnnotation>();

        /// <summary>Raised on mouse move; a non-empty Text set by a handler is shown as a tool tip.</summary>
        public event EventHandler<ToolTipEventArgs> GetToolTipText;

        /// <summary>Tells which area, series and point lie under a pixel of the chart control.</summary>
        public HitTestResult HitTest(int x, int y)
        {
            foreach (ChartArea area in ChartAreas)
            {
                AreaFrame frame = GetFrame(area);
                if (!frame.Band.Contains(x, y))
                    continue;

                Series bestSeries = null;
                int bestIndex = -1;
                float bestDistance = float.MaxValue;
                float baseline = ColumnBaseline(frame);
                foreach (Series series in area.PlottedSeries())
                {
                    float columnHalfWidth = series.ChartType == SeriesChartType.Column ? ColumnWidth(frame, series) / 2 : 0;
                    float radius = Math.Max(HitRadius, series.MarkerSize / 2f + 2);
                    for (int i = 0; i < series.Points.Count; i++)
                    {
                        if (!TryGetPixel(frame, series, i, out PointF pixel))
                            continue;
                        float distance = (float)Math.Sqrt((x - pixel.X) * (x - pixel.X) + (y - pixel.Y) * (y - pixel.Y));
                        if (series.ChartType == SeriesChartType.Column)
                        {
                            // Anywhere on the bar hits it; the distance to its top ranks it against other points.
                            bool inside = Math.Abs(x - pixel.X) <= columnHalfWidth
                                && y >= Math.Min(pixel.Y, baseline) - HitRadius && y <= Math.Max(pixel.Y, baseline) + HitRadius;
                            if (!inside)
                                continue;
                        }
                        else if (distance > radius)
                        {
                            continue;
                        }
                        // Later series are drawn on top, so they win a tie.
                        if (distance <= bestDistance)
                        {
                            bestDistance = distance;
                            bestSeries = series;
                            bestIndex = i;
                        }
                    }
                }

                if (bestSeries != null)
                    return new HitTestResult(area, bestSeries, bestIndex, ChartElementType.DataPoint);
                // A pixel inside an area's band but off every point gives PlottingArea inside the
                // plot rectangle, and Nothing over the labels, titles and margins. Only these two
                // types and DataPoint are ever returned, while the real Chart also reports axes,
                // axis labels, titles and legend items as element types of their own.
                ChartElementType type = frame.Plot.Contains(x, y) ? ChartElementType.PlottingArea : ChartElementType.Nothing;
                return new HitTestResult(area, null, -1, type);
            }
            return new HitTestResult(null, null, -1, ChartElementType.Nothing);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            EventHandler<ToolTipEventArgs> handler = GetToolTipText;
            if (handler != null)
            {
                var args = new ToolTipEventArgs(e.X, e.Y, HitTest(e.X, e.Y));
                handler(this, args);
                ShowToolTip(args.Text ?? "", e.X, e.Y);
            }
            // MouseMove handlers may have moved the cursor lines or changed the annotations.
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            ShowToolTip("", 0, 0);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (ClientSize.Width < 2 || ClientSize.Height < 2)
                return;
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            DrawLegend(g);
            var frames = new List<AreaFrame>();
            foreach (ChartArea area in ChartAreas)
            {
                AreaFrame frame = GetFrame(area);
                frames.Add(frame);
                DrawArea(g, frame);
            }
            DrawAnnotations(g, frames);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                toolTip.Dispose();
                measureGraphics.Dispose();
                measureBitmap.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>Lays out one area for the current size and data; drawing, hit testing and the axes' conversions all use it.</summary>
        internal AreaFrame GetFrame(ChartArea area)
        {
            float legendHeight = LegendRows(out float rowHeight).Count * rowHeight;
            if (legendHeight > 0)
                legendHeight += Pad;
            var region = new RectangleF(0, legendHeight, ClientSize.Width, Math.Max(1, ClientSize.Height - legendHeight));

            RectangleF band;
            ElementPosition position = area.Position;
            if (position.IsSet)
            {
                band = new RectangleF(region.X + region.Width * position.X / 100, region.Y + region.Height * position.Y / 100,
                    region.Width * position.Width / 100, region.Height * position.Height / 100);
            }
            else
            {
                int index = Math.Max(0, ChartAreas.IndexOf(area.Name));
                float share = region.Height / Math.Max(1, ChartAreas.Count);
                band = new RectangleF(region.X, region.Y + index * share, region.Width, share);
            }

            Font xLabelFont = area.AxisX.LabelStyle.Font ?? StandardFont;
            Font yLabelFont = area.AxisY.LabelStyle.Font ?? StandardFont;
            // About one X label per 90 pixels and one Y label per two and a half label heights.
            AxisRange xRange = area.AxisX.GetRange(Math.Max(2, Math.Min(10, (int)(band.Width / 90))));
            AxisRange yRange = area.AxisY.GetRange(Math.Max(2, Math.Min(5, (int)(band.Height / (2.5f * Measure("0", yLabelFont).Height)))));

            float yLabelWidth = 0;
            foreach (double tick in yRange.Ticks())
                yLabelWidth = Math.Max(yLabelWidth, Measure(area.AxisY.FormatLabel(tick), yLabelFont).Width);
            float yTitleWidth = string.IsNullOrEmpty(area.AxisY.Title) ? 0 : Measure(TitleText(area.AxisY), TitleFont(area.AxisY)).Height + Pad;
            float xTitleHeight = string.IsNullOrEmpty(area.AxisX.Title) ? 0 : Measure(TitleText(area.AxisX), TitleFont(area.AxisX)).Height;
            float xLabelHeight = Measure("0", xLabelFont).Height;
            float lastXLabelWidth = Measure(area.AxisX.FormatLabel(xRange.Max), xLabelFont).Width;

            float left = band.Left + Pad + yTitleWidth + yLabelWidth + TickLength;
            float top = band.Top + Measure("0", yLabelFont).Height / 2 + Pad;
            float right = band.Right - Pad - lastXLabelWidth / 2;
            float bottom = band.Bottom - Pad - xTitleHeight - xLabelHeight - TickLength;
            RectangleF plot = RectangleF.FromLTRB(left, top, Math.Max(right, left + 1), Math.Max(bottom, top + 1));
            return new AreaFrame(area, band, plot, xRange, yRange);
        }

        private SizeF Measure(string text, Font font)
        {
            string key = font.Name + "|" + font.Size + "|" + (int)font.Style + "|" + (int)font.Unit + "|" + text;
            if (!measured.TryGetValue(key, out SizeF size))
            {
                if (measured.Count > 4096)
                    measured.Clear();
                size = measureGraphics.MeasureString(text, font);
                measured[key] = size;
            }
            return size;
        }

        private static string TitleText(Axis axis) => axis.Title.Replace("\r\n", "\n");

        private static Font TitleFont(Axis axis) => axis.TitleFont ?? StandardFont;

        private Color SeriesColor(Series series)
        {
            if (!series.Color.IsEmpty)
                return series.Color;
            int index = Math.Max(0, Series.IndexOf(series.Name));
            return Palette[index % Palette.Length];
        }

        private void ShowToolTip(string text, int x, int y)
        {
            if (text == shownToolTip)
                return;
            shownToolTip = text;
            if (text.Length == 0)
                toolTip.Hide(this);
            else
                toolTip.Show(text, this, x + 16, y + 16);
        }

        /// <summary>The legend entries (all series) split into rows that fit the chart's width.</summary>
        private List<List<Series>> LegendRows(out float rowHeight)
        {
            var rows = new List<List<Series>>();
            Font font = LegendFont();
            rowHeight = Math.Max(Measure("0", font).Height, 12) + 4;
            if (Legends.Count == 0)
                return rows;
            float available = ClientSize.Width - 2 * Pad;
            float used = 0;
            foreach (Series series in Series)
            {
                float width = LegendEntryWidth(series, font);
                if (rows.Count == 0 || (used + width > available && used > 0))
                {
                    rows.Add(new List<Series>());
                    used = 0;
                }
                rows[rows.Count - 1].Add(series);
                used += width;
            }
            return rows;
        }

        private Font LegendFont() => (Legends.Count > 0 ? Legends[0].Font : null) ?? StandardFont;

        private float LegendEntryWidth(Series series, Font font) => 16 + Measure(series.Name, font).Width + 12;

        private void DrawLegend(Graphics g)
        {
            // The legend always lies in rows above the areas and lists every series. Only
            // Legends[0] sets the font and alignment, and it only counts when at least one legend
            // exists. The real Chart docks a legend at the right by default and lets each series
            // leave the legend through IsVisibleInLegend.
            List<List<Series>> rows = LegendRows(out float rowHeight);
            Font font = LegendFont();
            StringAlignment alignment = Legends.Count > 0 ? Legends[0].Alignment : StringAlignment.Center;
            float y = Pad / 2;
            using (var textBrush = new SolidBrush(ForeColor))
            {
                foreach (List<Series> row in rows)
                {
                    float total = row.Sum(series => LegendEntryWidth(series, font));
                    float x = alignment == StringAlignment.Near ? Pad
                        : alignment == StringAlignment.Far ? ClientSize.Width - Pad - total
                        : (ClientSize.Width - total) / 2;
                    foreach (Series series in row)
                    {
                        using (var swatch = new SolidBrush(SeriesColor(series)))
                            g.FillRectangle(swatch, x, y + (rowHeight - 10) / 2, 12, 10);
                        g.DrawString(series.Name, font, textBrush, x + 16, y + (rowHeight - Measure(series.Name, font).Height) / 2);
                        x += LegendEntryWidth(series, font);
                    }
                    y += rowHeight;
                }
            }
        }

        private void DrawArea(Graphics g, AreaFrame frame)
        {
            ChartArea area = frame.Area;
            RectangleF plot = frame.Plot;
            g.FillRectangle(Brushes.White, plot);
            DrawGridAndLabels(g, frame);

            // Axis titles: the X title under the labels, the Y title turned upwards at the left.
            using (var titleBrush = new SolidBrush(ForeColor))
            using (var centred = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Near })
            {
                if (!string.IsNullOrEmpty(area.AxisX.Title))
                {
                    string text = TitleText(area.AxisX);
                    float height = Measure(text, TitleFont(area.AxisX)).Height;
                    var box = new RectangleF(plot.Left, frame.Band.Bottom - Pad - height, plot.Width, height + 2);
                    g.DrawString(text, TitleFont(area.AxisX), titleBrush, box, centred);
                }
                if (!string.IsNullOrEmpty(area.AxisY.Title))
                {
                    GraphicsState state = g.Save();
                    g.TranslateTransform(frame.Band.Left + Pad, plot.Top + plot.Height / 2);
                    g.RotateTransform(-90);
                    string text = TitleText(area.AxisY);
                    g.DrawString(text, TitleFont(area.AxisY), titleBrush, new RectangleF(-plot.Height / 2, 0, plot.Height, Measure(text, TitleFont(area.AxisY)).Height + 2), centred);
                    g.Restore(state);
                }
            }

            GraphicsState clipState = g.Save();
            g.SetClip(RectangleF.Inflate(plot, 1, 1));
            foreach (Series series in area.PlottedSeries())
                DrawSeries(g, frame, series);
            DrawCrossing(g, frame, area.AxisX, true);
            DrawCrossing(g, frame, area.AxisY, false);
            DrawCursor(g, frame, area.CursorX, true);
            DrawCursor(g, frame, area.CursorY, false);
            g.Restore(clipState);

            using (var axisPen = new Pen(Color.DimGray))
            {
                g.DrawLine(axisPen, plot.Left, plot.Top, plot.Left, plot.Bottom);
                g.DrawLine(axisPen, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
            }
        }

        private void DrawGridAndLabels(Graphics g, AreaFrame frame)
        {
            ChartArea area = frame.Area;
            RectangleF plot = frame.Plot;
            Font xFont = area.AxisX.LabelStyle.Font ?? StandardFont;
            Font yFont = area.AxisY.LabelStyle.Font ?? StandardFont;
            using (var xGrid = new Pen(area.AxisX.MajorGrid.LineColor))
            using (var yGrid = new Pen(area.AxisY.MajorGrid.LineColor))
            using (var tickPen = new Pen(Color.DimGray))
            using (var labelBrush = new SolidBrush(ForeColor))
            {
                foreach (double tick in frame.XRange.Ticks())
                {
                    float x = frame.X(tick);
                    g.DrawLine(xGrid, x, plot.Top, x, plot.Bottom);
                    g.DrawLine(tickPen, x, plot.Bottom, x, plot.Bottom + TickLength);
                    string label = area.AxisX.FormatLabel(tick);
                    SizeF size = Measure(label, xFont);
                    g.DrawString(label, xFont, labelBrush, x - size.Width / 2, plot.Bottom + TickLength);
                }
                foreach (double tick in frame.YRange.Ticks())
                {
                    float y = frame.Y(tick);
                    g.DrawLine(yGrid, plot.Left, y, plot.Right, y);
                    g.DrawLine(tickPen, plot.Left - TickLength, y, plot.Left, y);
                    string label = area.AxisY.FormatLabel(tick);
                    SizeF size = Measure(label, yFont);
                    g.DrawString(label, yFont, labelBrush, plot.Left - TickLength - size.Width, y - size.Height / 2);
                }
            }
        }

        private void DrawSeries(Graphics g, AreaFrame frame, Series series)
        {
            Color seriesColor = SeriesColor(series);
            DataPointCollection points = series.Points;
            // Only Column, Line and Point series are drawn; a series of any other ChartType draws
            // nothing here, although the real Chart renders many more types.
            switch (series.ChartType)
            {
                case SeriesChartType.Column:
                {
                    float width = ColumnWidth(frame, series);
                    float baseline = ColumnBaseline(frame);
                    for (int i = 0; i < points.Count; i++)
                    {
                        if (!TryGetPixel(frame, series, i, out PointF pixel))
                            continue;
                        float top = Math.Min(pixel.Y, baseline);
                        float height = Math.Max(1, Math.Abs(pixel.Y - baseline));
                        using (var brush = new SolidBrush(PointColor(points[i], seriesColor)))
                            g.FillRectangle(brush, pixel.X - width / 2, top, width, height);
                    }
                    break;
                }
                case SeriesChartType.Line:
                {
                    if (series.BorderWidth > 0)
                    {
                        using (var pen = new Pen(seriesColor, series.BorderWidth))
                        {
                            bool hasPrevious = false;
                            PointF previous = PointF.Empty;
                            for (int i = 0; i < points.Count; i++)
                            {
                                // A NaN value leaves a gap in the line.
                                if (!TryGetPixel(frame, series, i, out PointF pixel))
                                {
                                    hasPrevious = false;
                                    continue;
                                }
                                if (hasPrevious)
                                {
                                    pen.Color = PointColor(points[i], seriesColor);
                                    g.DrawLine(pen, previous, pixel);
                                }
                                previous = pixel;
                                hasPrevious = true;
                            }
                        }
                    }
                    if (series.MarkerStyle != MarkerStyle.None)
                        DrawMarkers(g, frame, series, seriesColor);
                    break;
                }
                case SeriesChartType.Point:
                    DrawMarkers(g, frame, series, seriesColor);
                    break;
            }
        }

        private void DrawMarkers(Graphics g, AreaFrame frame, Series series, Color seriesColor)
        {
            float size = Math.Max(2, series.MarkerSize);
            float half = size / 2;
            for (int i = 0; i < series.Points.Count; i++)
            {
                if (!TryGetPixel(frame, series, i, out PointF p))
                    continue;
                using (var brush = new SolidBrush(PointColor(series.Points[i], seriesColor)))
                {
                    switch (series.MarkerStyle)
                    {
                        case MarkerStyle.Cross:
                            g.FillRectangle(brush, p.X - half, p.Y - size / 6, size, size / 3);
                            g.FillRectangle(brush, p.X - size / 6, p.Y - half, size / 3, size);
                            break;
                        case MarkerStyle.Diamond:
                            g.FillPolygon(brush, new[] { new PointF(p.X, p.Y - half), new PointF(p.X + half, p.Y), new PointF(p.X, p.Y + half), new PointF(p.X - half, p.Y) });
                            break;
                        case MarkerStyle.Triangle:
                            g.FillPolygon(brush, new[] { new PointF(p.X, p.Y - half), new PointF(p.X + half, p.Y + half), new PointF(p.X - half, p.Y + half) });
                            break;
                        default:
                            g.FillEllipse(brush, p.X - half, p.Y - half, size, size);
                            break;
                    }
                }
            }
        }

        /// <summary>Draws the line of the other axis at this axis' Crossing value (AxisY.Crossing = 0: a line along Y = 0).</summary>
        private static void DrawCrossing(Graphics g, AreaFrame frame, Axis axis, bool isX)
        {
            double value = axis.Crossing;
            AxisRange range = isX ? frame.XRange : frame.YRange;
            if (double.IsNaN(value) || value < range.Min || value > range.Max)
                return;
            // Only a black line is drawn at the crossing value. The axis line and its labels stay
            // at the plot's left and bottom edges, where the real Chart moves the axis itself to
            // the crossing value.
            using (var pen = new Pen(Color.Black))
            {
                if (isX)
                    g.DrawLine(pen, frame.X(value), frame.Plot.Top, frame.X(value), frame.Plot.Bottom);
                else
                    g.DrawLine(pen, frame.Plot.Left, frame.Y(value), frame.Plot.Right, frame.Y(value));
            }
        }

        private static void DrawCursor(Graphics g, AreaFrame frame, Cursor cursor, bool isX)
        {
            if (!cursor.IsUserEnabled || cursor.LineWidth <= 0 || double.IsNaN(cursor.Position))
                return;
            // The cursor line is always red and uses only LineWidth. It is drawn only while
            // IsUserEnabled is set. The real Chart takes the cursor's color from Cursor.LineColor.
            using (var pen = new Pen(Color.Red, cursor.LineWidth))
            {
                if (isX)
                    g.DrawLine(pen, frame.X(cursor.Position), frame.Plot.Top, frame.X(cursor.Position), frame.Plot.Bottom);
                else
                    g.DrawLine(pen, frame.Plot.Left, frame.Y(cursor.Position), frame.Plot.Right, frame.Y(cursor.Position));
            }
        }

        private void DrawAnnotations(Graphics g, List<AreaFrame> frames)
        {
            foreach (TextAnnotation annotation in Annotations)
            {
                if (string.IsNullOrEmpty(annotation.Text))
                    continue;
                double xValue = double.IsNaN(annotation.X) ? annotation.AnchorX : annotation.X;
                double yValue = double.IsNaN(annotation.Y) ? annotation.AnchorY : annotation.Y;
                if (double.IsNaN(xValue) || double.IsNaN(yValue))
                    continue;
                AreaFrame xFrame = annotation.AxisX == null ? null : frames.FirstOrDefault(f => f.Area == annotation.AxisX.Area);
                AreaFrame yFrame = annotation.AxisY == null ? null : frames.FirstOrDefault(f => f.Area == annotation.AxisY.Area);
                if ((annotation.AxisX != null && xFrame == null) || (annotation.AxisY != null && yFrame == null))
                    continue;
                float x = xFrame == null ? (float)(ClientSize.Width * xValue / 100) : xFrame.X(xValue);
                float y = yFrame == null ? (float)(ClientSize.Height * yValue / 100) : yFrame.Y(yValue);

                string text = annotation.Text.Replace("\r\n", "\n");
                Font font = annotation.Font ?? StandardFont;
                SizeF size = Measure(text, font);
                RectangleF box = PlaceBox(x, y, size, annotation.AnchorAlignment);
                // The box is moved, if need be, to lie inside its area so the text stays readable.
                RectangleF bounds = (yFrame ?? xFrame)?.Band ?? new RectangleF(0, 0, ClientSize.Width, ClientSize.Height);
                box.X = Math.Max(bounds.Left, Math.Min(box.X, bounds.Right - box.Width));
                box.Y = Math.Max(bounds.Top, Math.Min(box.Y, bounds.Bottom - box.Height));

                if (!annotation.BackColor.IsEmpty)
                {
                    using (var back = new SolidBrush(annotation.BackColor))
                        g.FillRectangle(back, box);
                }
                using (var brush = new SolidBrush(annotation.ForeColor))
                    g.DrawString(text, font, brush, box);
            }
        }

        /// <summary>The text box whose point named by the alignment sits at (x, y).</summary>
        private static RectangleF PlaceBox(float x, float y, SizeF size, ContentAlignment alignment)
        {
            float left = x, top = y;
            switch (alignment)
            {
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    left = x - size.Width / 2;
                    break;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    left = x - size.Width;
                    break;
            }
            switch (alignment)
            {
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    top = y - size.Height / 2;
                    break;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    top = y - size.Height;
                    break;
            }
            return new RectangleF(left, top, size.Width, size.Height);
        }

        private static bool TryGetPixel(AreaFrame frame, Series series, int index, out PointF pixel)
        {
            double x = series.PlotX(index);
            double[] yValues = series.Points[index].YValues;
            double y = yValues.Length > 0 ? yValues[0] : double.NaN;
            if (double.IsNaN(x) || double.IsInfinity(x) || double.IsNaN(y) || double.IsInfinity(y))
            {
                pixel = PointF.Empty;
                return false;
            }
            pixel = new PointF(frame.X(x), frame.Y(y));
            return true;
        }

        private static Color PointColor(DataPoint point, Color seriesColor) => point.Color.IsEmpty ? seriesColor : point.Color;

        /// <summary>Bar width: 80% of the smallest gap between the series' X values (1 when there is none).</summary>
        private static float ColumnWidth(AreaFrame frame, Series series)
        {
            double gap = 0;
            for (int i = 1; i < series.Points.Count; i++)
            {
                double step = Math.Abs(series.PlotX(i) - series.PlotX(i - 1));
                if (step > 0 && (gap == 0 || step < gap))
                    gap = step;
            }
            if (gap == 0)
                gap = 1;
            return Math.Max(1, Math.Abs(frame.X(frame.XRange.Min + gap) - frame.X(frame.XRange.Min)) * 0.8f);
        }

        private static float ColumnBaseline(AreaFrame frame) => frame.Y(Math.Max(frame.YRange.Min, Math.Min(0, frame.YRange.Max)));
    }
}
