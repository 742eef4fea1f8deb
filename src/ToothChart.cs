/*
 * Draws a 32-tooth chart as two mirrored half-ellipse arches and turns mouse input into a
 * selection that callers read through SelectedTeeth and follow through SelectionChanged.
 * LayoutTeeth works out each tooth's centre, rotation and size into the slots array whenever the
 * control is resized, and both hit testing and painting read only from that array. Selection,
 * hover and externally marked teeth are kept apart, and each change ends in Invalidate so that
 * OnPaint redraws from the current state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DentistApplication
{
    /// <summary>
    /// Tooth selection chart: upper/lower arches of rounded teeth laid out
    /// along two half-ellipses, numbered 1-32 using the dental convention.
    /// Click a tooth to select or deselect it.
    /// </summary>
    internal class ToothChart : Control
    {
        /// <summary>
        /// Raised after a click toggles a tooth, and by Clear only when something was actually
        /// selected.
        /// </summary>
        public event EventHandler SelectionChanged;

        // tooth size depends on its position counted from the back of the arch
        private static int Position(int n)
        {
            // Folds the lower arch onto the upper one and then measures from the nearer end, so
            // the result runs 1 to 8: n=1 gives 1, n=9 gives min(9,8)=8, and n=20 gives q=13 and
            // then min(13,4)=4.
            int q = n <= 16 ? n : 33 - n;
            return Math.Min(q, 17 - q);
        }

        /// <summary>
        /// Back teeth (positions 1-3) are widest at 30, and the front two positions (7-8) are
        /// narrowest at 20; LayoutTeeth scales these widths to fit the arch.
        /// </summary>
        private static float BaseWidth(int q)
        {
            if (q <= 3) return 30;
            if (q <= 5) return 24;
            return q == 6 ? 22 : 20;
        }

        private static float Depth(int q)
        {
            if (q <= 3) return 32;
            return q <= 6 ? 29 : 25;
        }

        /// <summary>
        /// Placement of one tooth: C is its centre in control pixels, Angle is its rotation in
        /// degrees along the arch, W is its scaled width and D is its unscaled depth.
        /// </summary>
        private struct Slot
        {
            public PointF C;
            public float Angle;
            public float W;
            public float D;
        }

        /// <summary>
        /// Horizontal centre, the baselines of the upper and lower arches, and the vertical radius
        /// of both arches; LayoutTeeth sets these and OnPaint uses them for guides and labels.
        /// </summary>
        private float cx;
        private float cyU;
        private float cyL;
        private float archB;

        /// <summary>
        /// Indexed by tooth number, so index 0 is never filled, and 0 can mean "no tooth" for hover
        /// and HitTest.
        /// </summary>
        private readonly Slot[] slots = new Slot[33];
        private readonly SortedSet<int> selected = new SortedSet<int>();
        private readonly HashSet<int> marked = new HashSet<int>();  // teeth highlighted via SetMarked
        private int hover;

        // SingleSelect (default) = at most one tooth is selected at a time.
        // With it off several teeth can be selected.
        private bool singleSelect = true;
        public bool SingleSelect
        {
            get { return singleSelect; }
            // Changing the mode drops the current selection, which fires SelectionChanged if any
            // tooth was selected.
            set { singleSelect = value; Clear(); }
        }

        public ToothChart()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw |
                     ControlStyles.Selectable |
                     ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            BackColor = Color.White;
            Size = new Size(486, 270);
            LayoutTeeth();
        }

        public IList<int> SelectedTeeth
        {
            // Returns a copy in ascending order, so callers cannot change the internal set.
            get { return new List<int>(selected); }
        }

        /// <summary>Highlights the given teeth (numbers outside 1-32 are ignored).</summary>
        public void SetMarked(IEnumerable<int> teeth)
        {
            marked.Clear();
            foreach (int t in teeth)
                if (t >= 1 && t <= 32) marked.Add(t);
            Invalidate();
        }

        public void Clear()
        {
            // When nothing is selected it repaints without raising SelectionChanged.
            if (selected.Count == 0) { Invalidate(); return; }
            selected.Clear();
            Invalidate();
            if (SelectionChanged != null) SelectionChanged(this, EventArgs.Empty);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutTeeth();
            Invalidate();
        }

        private void LayoutTeeth()
        {
            // When the control is too small the slots keep their previous layout; OnPaint skips
            // drawing at the same size.
            if (Width < 100 || Height < 100) return;
            cx = Width / 2f;
            float margin = 46f;
            float radiusX = Width / 2f - margin;
            float topPad = 38f;
            float midGap = 34f;
            // With the default 486x270 size this gives archB=(270-76-34)/2=80, cyU=118 and
            // cyL=152.
            archB = (Height - 2f * topPad - midGap) / 2f;
            cyU = topPad + archB;
            cyL = cyU + midGap;

            const int N = 600;
            PointF[] pts = new PointF[N + 1];
            float[] arc = new float[N + 1];
            for (int i = 0; i <= N; i++)
            {
                // Angle runs from pi to 0, so points go from the left end across the top to the
                // right end; y is negative, meaning above the baseline.
                double th = Math.PI * (1.0 - i / (double)N);
                pts[i] = new PointF((float)(cx + radiusX * Math.Cos(th)),
                                    (float)(-archB * Math.Sin(th)));
                if (i > 0)
                {
                    float dx = pts[i].X - pts[i - 1].X, dy = pts[i].Y - pts[i - 1].Y;
                    // Cumulative polyline length, which lets a tooth centre be placed by distance
                    // along the curve instead of by angle.
                    arc[i] = arc[i - 1] + (float)Math.Sqrt(dx * dx + dy * dy);
                }
            }
            float length = arc[N];

            float[] ws = new float[16];
            float totalW = 0;
            for (int i = 0; i < 16; i++)
            {
                ws[i] = BaseWidth(Position(i + 1));
                totalW += ws[i];
            }
            float gap = 3f;
            // The 16 base widths add up to 400, so an arc of 461 gives (461-45-16)/400 = 1.0; the
            // extra 16 leaves 8 px spare at each end.
            float scale = (length - 15f * gap - 16f) / totalW;
            if (scale > 1.6f) scale = 1.6f;   // cap the tooth size on wide controls
            float span = totalW * scale + 15f * gap;
            // Centres the row of teeth on the arc, which only matters when the scale cap leaves
            // spare length.
            float start = (length - span) / 2f;

            for (int i = 0; i < 16; i++)
            {
                float w = ws[i] * scale;
                float c = start + w / 2f;
                start += w + gap;

                int j = 1;
                while (j < N && arc[j] < c) j++;
                // Linear interpolation inside the segment that contains the centre; the Max guard
                // avoids dividing by zero on a zero-length segment.
                float t = (c - arc[j - 1]) / Math.Max(1e-4f, arc[j] - arc[j - 1]);
                PointF p = new PointF(
                    pts[j - 1].X + (pts[j].X - pts[j - 1].X) * t,
                    pts[j - 1].Y + (pts[j].Y - pts[j - 1].Y) * t);
                float dx = pts[j].X - pts[j - 1].X, dy = pts[j].Y - pts[j - 1].Y;
                float ang = (float)(Math.Atan2(dy, dx) * 180.0 / Math.PI);  // tangent direction of the arch

                int q = Position(i + 1);
                // Tooth i+1 goes on the upper arch, and its mirror 32-i goes on the lower one with
                // y flipped and the angle negated. This numbers the upper arch 1-16 from left to
                // right and the lower arch 32-17 from left to right.
                slots[i + 1] = new Slot { C = new PointF(p.X, cyU + p.Y), Angle = ang, W = w, D = Depth(q) };
                slots[33 - 1 - i] = new Slot { C = new PointF(p.X, cyL - p.Y), Angle = -ang, W = w, D = Depth(q) };
            }
        }

        private int HitTest(Point pt)
        {
            for (int n = 1; n <= 32; n++)
            {
                Slot s = slots[n];
                // Rotates the point by the opposite of the tooth's angle into the tooth's own
                // frame, so an axis-aligned box test (with 2-3 px of slack) fits the rotated
                // tooth; the lowest-numbered match wins.
                double a = -s.Angle * Math.PI / 180.0;
                double dx = pt.X - s.C.X, dy = pt.Y - s.C.Y;
                double lx = dx * Math.Cos(a) - dy * Math.Sin(a);
                double ly = dx * Math.Sin(a) + dy * Math.Cos(a);
                if (Math.Abs(lx) <= s.W / 2f + 2 && Math.Abs(ly) <= s.D / 2f + 3) return n;
            }
            return 0;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int n = HitTest(e.Location);
            // Repaints only when the tooth under the cursor changes, not on every mouse move.
            if (n != hover) { hover = n; Cursor = n > 0 ? Cursors.Hand : Cursors.Default; Invalidate(); }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            hover = 0; Cursor = Cursors.Default; Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left) return;
            int n = HitTest(e.Location);
            if (n == 0) return;
            if (selected.Contains(n)) selected.Remove(n);
            else
            {
                // In single-select mode selecting a new tooth replaces the old one, while clicking
                // the selected tooth deselects it.
                if (singleSelect) selected.Clear();
                selected.Add(n);
            }
            Invalidate();
            if (SelectionChanged != null) SelectionChanged(this, EventArgs.Empty);
        }

        private static GraphicsPath RoundRect(float w, float d)
        {
            // Centred on the origin so that OnPaint can translate and rotate to the slot; for
            // example w=30 and d=32 give a corner radius of 12.
            float r = Math.Min(w, d) * 0.4f;
            float x = -w / 2, y = -d / 2;
            GraphicsPath path = new GraphicsPath();
            path.AddArc(x, y, 2 * r, 2 * r, 180, 90);
            path.AddArc(x + w - 2 * r, y, 2 * r, 2 * r, 270, 90);
            path.AddArc(x + w - 2 * r, y + d - 2 * r, 2 * r, 2 * r, 0, 90);
            path.AddArc(x, y + d - 2 * r, 2 * r, 2 * r, 90, 90);
            path.CloseFigure();
            return path;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            g.Clear(BackColor);
            // Under the LayoutTeeth size limit only the background is painted.
            if (Width < 100 || Height < 100) return;

            using (Font cap = Theme.GetFont(8f, FontStyle.Bold))
            using (Font arch = Theme.GetFont(11f, FontStyle.Bold))
            using (Font num = Theme.GetFont(7.5f, FontStyle.Bold))
            using (Pen dash = new Pen(Theme.Border) { DashStyle = DashStyle.Dash })
            using (Brush muted = new SolidBrush(Theme.TextMuted))
            using (Brush faint = new SolidBrush(Color.FromArgb(203, 213, 225)))
            using (StringFormat centre = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            using (StringFormat right = new StringFormat { Alignment = StringAlignment.Far })
            {
                float mid = (cyU + cyL) / 2f;
                g.DrawLine(dash, cx, 4, cx, Height - 4);
                g.DrawLine(dash, 4, mid, Width - 4, mid);

                g.DrawString("UPPER", arch, faint, cx, cyU - archB * 0.45f, centre);
                g.DrawString("LOWER", arch, faint, cx, cyL + archB * 0.45f, centre);
                g.DrawString("RIGHT", cap, muted, 4, mid - 22);
                // The left half of the control is labelled RIGHT, matching tooth 1 at the left end
                // of the upper arch.
                g.DrawString("LEFT", cap, muted, Width - 4, mid - 22, right);

                for (int n = 1; n <= 32; n++)
                {
                    Slot s = slots[n];
                    bool sel = selected.Contains(n), hot = hover == n, mk = marked.Contains(n);
                    // Selected beats hover and marked; hover and marked share the tint, but only
                    // hover also thickens the outline.
                    Color fill = sel ? Theme.Primary : (hot || mk) ? Theme.PrimaryTint : Color.White;
                    Color line = sel ? Theme.PrimaryDark : (hot || mk) ? Theme.Primary : Color.FromArgb(180, 192, 207);
                    Color text = sel ? Color.White : (hot || mk) ? Theme.Primary : Theme.TextMuted;

                    GraphicsState st = g.Save();
                    g.TranslateTransform(s.C.X, s.C.Y);
                    g.RotateTransform(s.Angle);
                    using (GraphicsPath path = RoundRect(s.W, s.D))
                    using (Brush b = new SolidBrush(fill))
                    using (Pen p = new Pen(line, sel || hot ? 1.8f : 1.2f))
                    {
                        g.FillPath(b, path);
                        g.DrawPath(p, path);
                    }
                    // Restoring here stops each tooth's translate and rotate from adding onto the
                    // next, and the number is drawn upright at the centre afterwards.
                    g.Restore(st);

                    using (Brush b = new SolidBrush(text))
                        g.DrawString(n.ToString(), num, b, s.C.X, s.C.Y, centre);
                }
            }
        }
    }
}
