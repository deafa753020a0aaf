/*
 * Keeps one shared instance that turns an Uma's past race records plus its current entry into a
 * line chart drawn on an off-screen Bitmap. Set builds the Hassou-sorted point list and fixes the
 * Bataiju and date ranges, Resize allocates the Bitmap and the plot rectangle, and Draw paints the
 * header, grid, line and markers into it. Draw needs Resize to have run first so that Image
 * exists. BataijuToY and DateToX map values into the plot rectangle using the ranges Set stored,
 * and MouseMove uses the same mapping to hit-test the markers and show or hide the info window.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BtjGraph
{
    /// <summary>
    /// グラフ領域を管理するクラスです。
    /// </summary>
    class GraphArea
    {
        /// <summary>
        /// 馬
        /// </summary>
        public Uma Uma;
        /// <summary>
        /// イメージ
        /// </summary>
        public Bitmap Image;
        // 馬体重・最大値
        private int m_BataijuHigh;
        // 馬体重・最小値
        private int m_BataijuLow;
        // 日付・最小値
        private long m_DateLow;
        // 日付・最大値
        private long m_DateHigh;
        // グラフ領域
        private Rectangle m_GraphArea;
        // グラフポイントのリスト
        private List<GraphPoint> Points = new List<GraphPoint>();
        // 唯一のインスタンス
        private static GraphArea m_Instance = new GraphArea();

        /// <summary>
        /// インスタンスを取得する
        /// </summary>
        public static GraphArea GetInstance()
        {
            // The instance is created when the class is first used, and the same one is returned
            // to every caller, so the chart state held here is shared across the program.
            return m_Instance;
        }

        /// <summary>
        /// 外部からはインスタンスを生成できない。
        /// </summary>
        private GraphArea() { }

        /// <summary>
        /// 馬情報を設定する。
        /// </summary>
        /// <param name="uma"></param>
        public void Set(Uma uma)
        {
            // Draw only checks Uma before indexing Points, which works because the current entry
            // is always appended below, so Points has at least one element once Uma is set.
            Uma = uma;
            // Earlier points are dropped so that repeated calls do not mix records of different
            // Uma.
            Points.Clear();
            foreach (JVData_Struct_C.CJV_SE_RACE_UMA his in uma.History)
            {
                GraphPoint point = new GraphPoint(his);
                Points.Add(point);
            }
            // The current entry gets Ninki and BaTaijyu passed in explicitly; a zero for either
            // makes GraphPoint read that value from the record instead.
            GraphPoint current = new GraphPoint(uma.Current, uma.Ninki, uma.BaTaijyu);
            Points.Add(current);
            // Sorting by Hassou puts the earliest race first and the latest last. DrawGraph relies
            // on this order for the year range and the red line, and the polyline is drawn in this
            // order.
            Points.Sort((a, b) => a.Hassou.CompareTo(b.Hassou));

            // Y軸範囲を調べる
            m_BataijuHigh = Int32.MinValue;
            // Starting from the opposite extremes lets the first point examined set both bounds.
            m_BataijuLow = Int32.MaxValue;
            m_DateHigh = Int64.MinValue;
            m_DateLow = Int64.MaxValue;
            foreach (GraphPoint point in Points)
            {
                // Invalid points are kept out of the Bataiju range but still widen the date range
                // below, so they keep their place on the time axis.
                if (point.IsInvalid == false)
                {
                    if (point.Bataiju > m_BataijuHigh)
                    {
                        m_BataijuHigh = point.Bataiju;
                    }
                    if (point.Bataiju < m_BataijuLow)
                    {
                        m_BataijuLow = point.Bataiju;
                    }
                }
                if (point.Hassou.ToBinary() > m_DateHigh)
                {
                    m_DateHigh = point.Hassou.ToBinary();
                }
                if (point.Hassou.ToBinary() < m_DateLow)
                {
                    m_DateLow = point.Hassou.ToBinary();
                }
            }
            // The padding depends on how wide the spread is. A spread up to 8 adds 20 on each
            // side, up to 18 adds 20 above and 10 below, up to 28 adds 10 on each side, up to 38
            // adds 10 above only, and wider spreads are left as they are. For example, 480 and 486
            // give a spread of 6 and a range of 460 to 506.
            int diff = m_BataijuHigh - m_BataijuLow;
            if (diff <= 8)
            {
                m_BataijuHigh += 20;
                m_BataijuLow -= 20;
            }
            else if (diff <= 18)
            {
                m_BataijuHigh += 20;
                m_BataijuLow -= 10;
            }
            else if (diff <= 28)
            {
                m_BataijuHigh += 10;
                m_BataijuLow -= 10;
            }
            else if (diff <= 38)
            {
                m_BataijuHigh += 10;
            }
        }

        /// <summary>
        /// サイズを再設定する
        /// </summary>
        public void Resize(int width, int height)
        {
            // A zero or negative size returns early and keeps the previous Bitmap and plot
            // rectangle, since a Bitmap of that size cannot be created.
            if (width <= 0 || height <= 0)
            {
                return;
            }
            // The old Bitmap is disposed before it is replaced so that its GDI+ memory is
            // released.
            if (Image != null)
            {
                Image.Dispose();
            }
            Image = new Bitmap(width, height);
            // The plot rectangle leaves 40 pixels at the left and top for axis labels and the
            // header, and 20 at the right and bottom. A 600 by 400 Bitmap gives a rectangle at
            // (40, 40) sized 540 by 340.
            m_GraphArea.X = 40;
            m_GraphArea.Y = 40;
            m_GraphArea.Width = Image.Width - m_GraphArea.X - 20;
            m_GraphArea.Height = Image.Height - m_GraphArea.Y - 20;
        }

        /// <summary>
        /// グラフ領域を描く
        /// </summary>
        public void Draw()
        {
            // Nothing is drawn before Set has supplied an Uma. Image is used without a null check,
            // so Resize must already have created it.
            if (Uma == null)
            {
                return;
            }

            using (Graphics g = Graphics.FromImage(Image))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                // The whole Bitmap is cleared to black first, so each Draw repaints from scratch.
                g.FillRectangle(Brushes.Black, 0, 0, Image.Width, Image.Height);
                DrawHeader(g);
                DrawGraph(g);
            }
        }

        /// <summary>
        /// ヘッダを描く
        /// </summary>
        private void DrawHeader(Graphics g)
        {
            // The background and text colours for the Wakuban come back through out parameters and
            // are used for the number box.
            Common.GetWakuColor(Uma.Wakuban, out Color back, out Color fore);

            using (Font font16 = new Font("MS UI Gothic", 16))
            {
                using (Font font9 = new Font("MS UI Gothic", 9))
                {
                    using (Brush back_br = new SolidBrush(back))
                    {
                        using (Brush fore_br = new SolidBrush(fore))
                        {

                            int y = 5;
                            int r = 10;
                            int marginRight = 160;
                            int space = 45;

                            // 枠と馬番
                            g.FillRectangle(back_br, 5, y, 28, 20);
                            if (back == Color.Black)
                            {
                                g.DrawRectangle(Pens.White, 5, y, 28, 20); // 黒枠は引き立ちにくいので。
                            }
                            // PadLeft(2) right-aligns a single-digit Umaban inside the 28-pixel
                            // box.
                            g.DrawString(Uma.Umaban.ToString().PadLeft(2), font16, fore_br, 5, y);

                            // 馬名など
                            string title = $"{Uma.Name}  {Uma.Sex}{Uma.Barei}  {Uma.RaceCount}戦 {Uma.WinCount}勝 {Uma.TaijuZogen(true)}";
                            // The title starts at x 40, just to the right of the number box.
                            g.DrawString(title, font16, Brushes.White, 40, y);

                            // 着順の形
                            int x = m_GraphArea.X + m_GraphArea.Width - marginRight;
                            // The legend starts 160 pixels left of the plot rectangle's right
                            // edge, with entries 45 pixels apart. Its colours match the markers
                            // DrawGraph uses for finish positions 1 to 3 and for today's entry.
                            g.FillRectangle(Brushes.Yellow, x, y, r, r);
                            g.DrawString("1着", font9, Brushes.White, x + 12, y);
                            x += space;
                            g.FillRectangle(Brushes.Aquamarine, x, y, r, r);
                            g.DrawString("2着", font9, Brushes.White, x + 12, y);
                            x += space;
                            g.FillRectangle(Brushes.LimeGreen, x, y, r, r);
                            g.DrawString("3着", font9, Brushes.White, x + 12, y);
                            x += space;
                            g.FillRectangle(Brushes.Red, x, y, r, r);
                            g.DrawString("今回", font9, Brushes.White, x + 12, y);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// グラフを描く
        /// </summary>
        private void DrawGraph(Graphics g)
        {
            using (Font font10 = new Font("MS UI Gothic", 10))
            {
                // グリッド
                using (Pen grid_pen = new Pen(Color.Gray, 1))
                {
                    grid_pen.DashStyle = DashStyle.Dot;

                    // 横軸グリッド
                    for (int i = m_BataijuLow; i <= m_BataijuHigh; i++)
                    {
                        // Only multiples of 10 within the padded range get a line and a label. A
                        // range of 460 to 506 gives lines at 460, 470, 480, 490 and 500.
                        if (i % 10 != 0)
                        {
                            continue;
                        }

                        float y = BataijuToY(i);
                        g.DrawLine(grid_pen, m_GraphArea.X, y, m_GraphArea.X + m_GraphArea.Width, y);
                        // The label sits 30 pixels left of the plot and 5 pixels above the line,
                        // so it lines up roughly with it.
                        g.DrawString(i.ToString(), font10, Brushes.White, m_GraphArea.X - 30, y - 5);

                    }
                    // Because Points is sorted by Hassou, the first and last elements give the
                    // earliest and latest years.
                    int first = Points[0].Hassou.Year;
                    int last = Points[Points.Count - 1].Hassou.Year;
                    for (int i = first; i <= last; i++)
                    {
                        // Each year boundary is drawn at 1 January. When that date lies before the
                        // earliest point, it maps left of the plot and is skipped.
                        DateTime date = new DateTime(i, 1, 1, 0, 0, 0);
                        float x = DateToX(date);
                        if (x < m_GraphArea.X)
                        {
                            continue;
                        }
                        g.DrawLine(grid_pen, x, m_GraphArea.Y, x, m_GraphArea.Y + m_GraphArea.Height);
                        g.DrawString(i.ToString(), font10, Brushes.White, x, m_GraphArea.Y + m_GraphArea.Height);
                    }
                    // 今日の日付線
                    {
                        // The red vertical line marks the last point after sorting. The dot style
                        // set above is kept; only the colour changes.
                        float x = DateToX(Points[Points.Count - 1].Hassou);
                        grid_pen.Color = Color.Red;
                        g.DrawLine(grid_pen, x, m_GraphArea.Y, x, m_GraphArea.Y + m_GraphArea.Height);
                    }
                }
            }

            // 折線
            using (Pen pen = new Pen(Color.White, 2))
            {
                // A prevX of 0 stands for no earlier point. The first valid point only records its
                // position, and each later valid point is joined to the previous valid one,
                // bridging over invalid points.
                float prevX = 0.0f;
                float prevY = 0.0f;
                foreach (GraphPoint point in Points)
                {
                    if (point.IsInvalid)
                    {
                        continue;
                    }
                    float currentX = DateToX(point.Hassou);
                    float currentY = BataijuToY(point.Bataiju);
                    if (prevX != 0)
                    {
                        g.DrawLine(pen, prevX, prevY, currentX, currentY);
                    }
                    prevX = currentX;
                    prevY = currentY;
                }

                // 点
                foreach (GraphPoint point in Points)
                {
                    // Markers are drawn in a second pass, after all segments, so that they cover
                    // the line ends.
                    if (point.IsInvalid)
                    {
                        continue;
                    }
                    float x = DateToX(point.Hassou);
                    float y = BataijuToY(point.Bataiju);

                    Brush brush = null;
                    // A point whose KakuteiJyuni is 0 or less and whose Hassou is today is red.
                    // Otherwise, positions 1, 2 and 3 get the legend colours and everything else
                    // is gray.
                    if (point.KakuteiJyuni <= 0 && point.IsToday)
                    {
                        brush = Brushes.Red;
                    }
                    else if (point.KakuteiJyuni == 1)
                    {
                        brush = Brushes.Yellow;
                    }
                    else if (point.KakuteiJyuni == 2)
                    {
                        brush = Brushes.Aquamarine;
                    }
                    else if (point.KakuteiJyuni == 3)
                    {
                        brush = Brushes.LimeGreen;
                    }
                    else
                    {
                        brush = Brushes.Gray;
                    }
                    // Each marker is a 10 by 10 square centred on the point, the same box
                    // MouseMove hit-tests.
                    g.FillRectangle(brush, x - 5, y - 5, 10, 10);
                }
            }
        }

        /// <summary>
        /// 体重からY座標を取得する
        /// </summary>
        private float BataijuToY(int bataiju)
        {
            // When the range is a single value, the ratio below would divide by zero, so a fixed
            // value is returned instead.
            if (m_BataijuHigh == m_BataijuLow)
            {
                return m_GraphArea.Height / 2;
            }
            // The value is mapped linearly, with the low bound at the bottom edge and the high
            // bound at the top. With Y 40, Height 340 and a range of 460 to 500, a value of 480
            // gives a rate of 0.5 and y = 40 + 340 - 170 = 210.
            int tmp = bataiju - m_BataijuLow;
            int denominator = m_BataijuHigh - m_BataijuLow;
            float rate = (float)tmp / denominator;
            return m_GraphArea.Y + m_GraphArea.Height - m_GraphArea.Height * rate;
        }

        /// <summary>
        /// 日付からX座標を取得する
        /// </summary>
        private float DateToX(DateTime hassou)
        {
            // A single date, as with only one point, is placed at the right edge of the plot.
            if (m_DateHigh == m_DateLow)
            {
                return m_GraphArea.X + m_GraphArea.Width;
            }
            // Dates are compared through ToBinary, the same values Set stored in m_DateLow and
            // m_DateHigh, so the earliest point lands on the left edge and the latest on the
            // right.
            long tmp = hassou.ToBinary() - m_DateLow;
            long denominator = m_DateHigh - m_DateLow;
            float rate = (float)tmp / denominator;
            return m_GraphArea.X + m_GraphArea.Width * rate;
        }

        /// <summary>
        /// マウス移動時
        /// </summary>
        /// <param name="x">X座標</param>
        /// <param name="y">Y座標</param>
        public void MouseMove(int x, int y)
        {
            float mouseX = x;
            float mouseY = y;
            bool isFound = false;
            // A single frmGraphPointInfo window, fetched through GetInstance, is reused for every
            // hover.
            frmGraphPointInfo info = frmGraphPointInfo.GetInstance();

            // Every point, invalid ones included, is tested against the same 10 by 10 box used for
            // the markers. If several boxes overlap, the window ends up showing the last matching
            // point in the list.
            foreach (GraphPoint point in Points)
            {
                float pointX = DateToX(point.Hassou);
                float pointY = BataijuToY(point.Bataiju);
                float left = pointX - 5;
                float right = pointX + 5;
                float top = pointY - 5;
                float bottom = pointY + 5;

                if ((left <= mouseX && mouseX <= right) && (top <= mouseY && mouseY <= bottom))
                {
                    isFound = true;

                    info.Set(point);
                    // The window is placed at the screen cursor position from Cursor.Position, not
                    // at x and y, which are compared in the graph's own coordinates.
                    info.Top = Cursor.Position.Y;
                    info.Left = Cursor.Position.X;
                    info.Show();
                }
            }
            // Moving off every marker hides the window again.
            if (isFound == false)
            {
                info.Hide();
            }
        }
    }
}
