/*
 * Implements a panel that draws its own thin vertical scroll bar. Content scrolls by dragging the
 * bar, dragging the content, pressing the end zones or the track, and flicking. UpdateScrollParams
 * derives the content height, maximum offset and every hit rectangle from the panel size and
 * visible children. Each scroll then goes through ScrollPosition, which clamps the offset, moves
 * AutoScrollPosition and repositions the painted bar. A press picks a MouseMoveMode, MouseMove
 * applies it while the mouse is captured, and MouseUp stops auto-repeat and hands the last drag
 * movement to a decaying flick timer. Children other than buttons forward their press and release
 * to the panel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace DalbeRen.Util
{
    /// <summary>
    /// スクロールパネルクラス
    /// </summary>
    public class ScrollPanel : Panel
    {

        /// <summary>
        /// スクロールバーを動かしたときのマウス移動状態
        /// </summary>
        private enum MouseMoveMode
        {
            /// <summary>
            /// None is set for presses on the end zones or the track, and MouseMove ignores
            /// movement in that mode.
            /// </summary>
            None = -1,
            BarScroll = 0,
            PanelDrag = 1,
        }

        /// <summary>
        /// スクロールバーの幅
        /// </summary>
        public const int VScrollBarWidth = 5;

        /// <summary>
        /// スクロールバーのボタンの高さ
        /// </summary>
        public const int VScrollButtonHeight = 10;

        /// <summary>
        /// 内部のフルスクロール領域の幅
        /// </summary>
        private int WindowHeight;

        /// <summary>
        /// 垂直方向の最大スクロール位置
        /// </summary>
        private int MaxScrollHeight;

        /// <summary>
        /// 垂直方向が表示状態であるか
        /// </summary>
        private bool IsVisibleScroll;

        /// <summary>
        /// スクロール領域の矩形
        /// </summary>
        private RectangleF ScrollRect;

        /// <summary>
        /// 上向きスクロールボタン矩形
        /// </summary>
        private RectangleF ScrollButtonTopRect;

        /// <summary>
        /// 下向きスクロールボタン矩形
        /// </summary>
        private RectangleF ScrollButtonBottomRect;

        /// <summary>
        /// スクロールバー領域矩形
        /// </summary>
        private RectangleF ScrollBarAreaRect;

        /// <summary>
        /// スクロールバー矩形
        /// </summary>
        private RectangleF ScrollBarRect;

        /// <summary>
        /// スクロールバーの文の色
        /// </summary>
        private Brush AutoScrollBarBrush = new SolidBrush(Color.White);

        /// <summary>
        /// パネルのスクロール色
        /// </summary>
        private Color _AutoScrollBarColor = Color.White;

        /// <summary>
        /// パネルのスクロール色
        /// </summary>
        public Color AutoScrollBarColor
        {
            get
            {
                return _AutoScrollBarColor;
            }
            set
            {
                _AutoScrollBarColor = value;
                // The previous brush is disposed before being replaced, since Paint fills the bar
                // with whatever brush this field holds at that moment.
                AutoScrollBarBrush.Dispose();
                AutoScrollBarBrush = new SolidBrush(_AutoScrollBarColor);
            }
        }

        /// <summary>
        /// マウスカーソルを押した時のパネル位置
        /// </summary>
        private Point MousePosPre;

        /// <summary>
        /// マウス移動仕中の値
        /// </summary>
        private MouseMoveMode MoveMode = MouseMoveMode.None;

        /// <summary>
        /// フリック計算に参照するマウスカーソル移動履歴のサンプリング数
        /// </summary>
        private const int MoveYPosSamplingCount = 2;

        /// <summary>
        /// マウスカーソルのY位置履歴
        /// </summary>
        private List<int> MoveYPosHistory = new List<int>();

        /// <summary>
        /// フリック移動の量
        /// </summary>
        private int FlickScrollAmount;

        /// <summary>
        /// Control.AutoScrollプロパティのオーバーライド
        /// </summary>
        public override bool AutoScroll
        {
            get
            {
                return base.AutoScroll;
            }
            set
            {
                // The base is switched off first and both native bars get Maximum 0 and Visible
                // false before the requested value is applied, which resets the built-in scroll
                // bars each time the property is set.
                base.AutoScroll = false;

                VerticalScroll.Maximum = 0;
                VerticalScroll.Visible = false;
                HorizontalScroll.Maximum = 0;
                HorizontalScroll.Visible = false;

                base.AutoScroll = value;
            }
        }

        /// <summary>
        /// スクロールバーの矢印ボタン押下時にスクロールする量
        /// </summary>
        public int AutoScrollSmallChange { get; set; } = 10;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ScrollPanel()
        {
            // InitializeComponent must run first because it creates the two timers that the mouse
            // handlers use and hooks the paint, size and mouse handlers.
            InitializeComponent();

            // It only re-syncs the painted bar with the current offset.
            MouseWheel += ScrollPanel_MouseWheel;

            // ちらつき防止
            SetStyle(ControlStyles.UserPaint |
                ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            // 初回処理
            UpdateScrollParams();
        }

        /// <summary>
        /// マウス押下イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScrollPanel_MouseDown(object sender, MouseEventArgs e)
        {
            // 左クリック以外は処理しない
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            // マウスフリックタイマー停止
            MouseFlickTimer.Enabled = false;

            // マウスの位置取得
            Point MousePos = new Point(e.X, e.Y);

            // スクロールバー領域内
            if (ScrollRect.Contains(MousePos))
            {
                // バー上
                if (ScrollBarRect.Contains(MousePos))
                {
                    // Grabbing the bar itself: MouseMove will turn pointer movement into content
                    // movement scaled by the bar-to-content ratio.
                    MoveMode = MouseMoveMode.BarScroll;
                }
                // バー領域内で、バー外
                else
                {
                    // スクロールボタン上
                    if (ScrollButtonTopRect.Contains(MousePos))
                    {
                        // An end-zone press scrolls one step at once; the tick handler attached
                        // here repeats that step while the timer runs and the cursor stays over
                        // the zone, and MouseUp detaches it again.
                        ScrollPosition(-AutoScrollSmallChange);
                        MouseDownTimer.Tick += MouseDownTimer_SmallTop_Tick;
                    }
                    else if (ScrollButtonBottomRect.Contains(MousePos))
                    {
                        ScrollPosition(AutoScrollSmallChange);
                        MouseDownTimer.Tick += MouseDownTimer_SmallBottom_Tick;
                    }
                    else
                    {
                        // A press in the track pages by the full panel height toward the click:
                        // above the bar top scrolls up, anywhere else scrolls down.
                        int changeDirection = GetLargeChangeDirection(MousePos, ScrollBarRect);
                        ScrollPosition(Height * changeDirection);
                        MouseDownTimer.Tick += MouseDownTimer_Large_Tick;
                    }

                    // 以降変更なし
                    MoveMode = MouseMoveMode.None;
                    // InitializeComponent sets no Interval for MouseDownTimer, so auto-repeat runs
                    // at the Windows Forms timer default.
                    MouseDownTimer.Enabled = true;
                    // Returning here skips Capture, so MouseMove does nothing after end-zone and
                    // track presses; only the timer keeps acting.
                    return;
                }
            }
            // スクロールバー領域外
            else
            {
                // A press anywhere outside the scroll strip starts a content drag and begins
                // sampling the cursor for a possible flick.
                MoveMode = MouseMoveMode.PanelDrag;

                // フルスクロールエリア内
                MouseFlick_Prepare();
            }

            // キープ位置更新
            MousePosPre = MousePos;
            // Capture keeps MouseMove and MouseUp coming to this panel when the pointer leaves it
            // during a drag; MouseMove and the flick timer also test Capture to tell that a drag
            // is active.
            Capture = true;
        }

        /// <summary>
        /// マウス移動イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScrollPanel_MouseMove(object sender, MouseEventArgs e)
        {
            // 左クリック中
            if (Capture && e.Button == MouseButtons.Left)
            {
                // マウスの位置取得
                Point MousePos = new Point(e.X, e.Y);

                // スクロール量算出
                int scrollOffset = 0;
                // Example for BarScroll: Height 200 and WindowHeight 800 give ratio 0.25, so
                // moving the bar 10 px scrolls the content 40 px. PanelDrag moves the content
                // opposite to the pointer, so dragging up 15 px scrolls down 15 px.
                switch (MoveMode)
                {
                    // スクロールバー移動
                    case MouseMoveMode.BarScroll:
                        // 前回との差分
                        int barYDiff = MousePos.Y - MousePosPre.Y;
                        // 表示領域と内部フルスクロール領域の比率
                        float ratio = (float)Height / WindowHeight;
                        // ドラッグしたときのScrollPanelの移動差分
                        scrollOffset = (int)(barYDiff / ratio);
                        break;

                    // パネルドラッグ
                    case MouseMoveMode.PanelDrag:
                        // 前回との差分
                        scrollOffset = MousePosPre.Y - MousePos.Y;
                        break;

                    // 移動していない
                    case MouseMoveMode.None:
                    default:
                        return;
                }

                // スクロール
                ScrollPosition(scrollOffset);

                // キープ位置更新
                MousePosPre = MousePos;
            }
        }

        /// <summary>
        /// スクロール位置変更
        /// </summary>
        /// <param name="YScrollOffset"></param>
        public void ScrollPosition(int YScrollOffset)
        {
            // 移動量算出
            Point scrollPos = GetScrollPosition();
            // Works in positive offsets from the top, which is also what the AutoScrollPosition
            // setter takes; the result is clamped to 0..MaxScrollHeight, so with WindowHeight 800
            // and Height 200 a request for 650 becomes 600.
            int newYPos = scrollPos.Y + YScrollOffset;
            // 上端でのばし制限
            newYPos = Math.Max(newYPos, 0);
            // 下端でのばし制限
            newYPos = Math.Min(newYPos, MaxScrollHeight);

            // 移動量設定
            AutoScrollPosition = new Point(scrollPos.X, newYPos);
            // スクロールバー位置更新
            UpdateScrollBarPos(newYPos);
            // 再描画
            Invalidate();
        }

        /// <summary>
        /// マウス押下タイマーイベント(スクロールボタン上向き)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MouseDownTimer_SmallTop_Tick(object sender, EventArgs e)
        {
            // マウスの位置取得
            Point MousePos = PointToClient(Cursor.Position);

            // 上ボタン領域
            if (ScrollButtonTopRect.Contains(MousePos))
            {
                //　スクロール
                ScrollPosition(-AutoScrollSmallChange);
            }
        }

        /// <summary>
        /// マウス押下タイマーイベント(スクロールボタン下向き)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MouseDownTimer_SmallBottom_Tick(object sender, EventArgs e)
        {
            // マウスの位置取得
            Point MousePos = PointToClient(Cursor.Position);

            // 下ボタン領域
            if (ScrollButtonBottomRect.Contains(MousePos))
            {
                //　スクロール
                ScrollPosition(AutoScrollSmallChange);
            }
        }

        /// <summary>
        /// マウス押下タイマーイベント(バー外スクロールボタン)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MouseDownTimer_Large_Tick(object sender, EventArgs e)
        {
            // マウスの位置取得
            Point MousePos = PointToClient(Cursor.Position);

            // バー領域内で、バー外
            if (ScrollBarAreaRect.Contains(MousePos) && !ScrollBarRect.Contains(MousePos))
            {
                // Paging repeats only while the cursor stays in the track but off the bar, so it
                // stops once the bar has moved under the cursor.
                int changeDirection = GetLargeChangeDirection(MousePos, ScrollBarRect);
                ScrollPosition(Height * changeDirection);
            }
        }

        /// <summary>
        /// マウスクリック領域からの変更方向取得
        /// </summary>
        /// <param name="MousePos">マウスの位置</param>
        /// <param name="ScrollBarRect">スクロールバーの領域</param>
        /// <returns></returns>
        private int GetLargeChangeDirection(Point MousePos, RectangleF ScrollBarRect)
        {
            int changeDirection = 1;
            // Only a point strictly above the bar top returns -1; a point level with or below it
            // returns 1.
            if (MousePos.Y < ScrollBarRect.Y)
            {
                changeDirection = -1;
            }
            return changeDirection;
        }

        /// <summary>
        /// マウス開放イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScrollPanel_MouseUp(object sender, MouseEventArgs e)
        {
            // マウス押下タイマー停止
            MouseDownTimer.Enabled = false;
            // Removing all three is harmless for the two not attached on this press, since
            // removing an unsubscribed handler does nothing.
            MouseDownTimer.Tick -= MouseDownTimer_SmallTop_Tick;
            MouseDownTimer.Tick -= MouseDownTimer_SmallBottom_Tick;
            MouseDownTimer.Tick -= MouseDownTimer_Large_Tick;

            // マウスフリックタイマー開始
            MouseFlick_Start();

            // MouseFlick_Start runs before Capture is cleared, while the flick timer is still
            // sampling; once Capture is false, the timer's next tick switches from recording to
            // scrolling.
            Capture = false;
        }

        /// <summary>
        /// マウスホイールスクロールイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScrollPanel_MouseWheel(object sender, MouseEventArgs e)
        {
            // マウスフリックタイマー停止
            MouseFlickTimer.Enabled = false;

            // ScrollIndex再描画
            UpdateScrollBarPos(GetScrollPosition().Y);
            // The wheel handler does not call ScrollPosition; it stops any flick and moves the
            // painted bar to the offset as it now stands.
            Invalidate();
        }

        /// <summary>
        /// マウスフリック準備
        /// </summary>
        private void MouseFlick_Prepare()
        {
            // Each drag starts with an empty history and no flick momentum; the 20 ms interval
            // sets how often the cursor Y is sampled while Capture is on.
            MoveYPosHistory.Clear();
            FlickScrollAmount = 0;
            MouseFlickTimer.Interval = 20;
            MouseFlickTimer.Enabled = true;
        }

        /// <summary>
        /// マウスフリック開始
        /// </summary>
        private void MouseFlick_Start()
        {
            // A flick needs a content drag with at least MoveYPosSamplingCount samples; otherwise
            // FlickScrollAmount keeps the 0 set by MouseFlick_Prepare and the next tick stops the
            // timer. Example: history [300, 260] after an upward drag gives 40, which scrolls the
            // content down.
            if (MoveMode == MouseMoveMode.PanelDrag && MoveYPosHistory.Count >= MoveYPosSamplingCount)
            {
                // フルスクロールエリア内
                FlickScrollAmount = MoveYPosHistory.First() - MoveYPosHistory.Last();
                // After release the timer ticks every 50 ms to apply the decaying scroll.
                MouseFlickTimer.Interval = 50;
            }
        }

        /// <summary>
        /// マウスフリックタイマーイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MouseFlickTimer_Tick(object sender, EventArgs e)
        {
            // ドラッグ中
            if (Capture)
            {
                // マウスの位置取得
                Point MousePos = PointToClient(Cursor.Position);
                // Only the newest MoveYPosSamplingCount Y values are kept, so the flick speed is
                // the movement over the last sampling interval.
                MoveYPosHistory.Add(MousePos.Y);

                // サンプリング数を超えたら古いデータを捨てる
                if (MoveYPosHistory.Count > MoveYPosSamplingCount)
                {
                    MoveYPosHistory.RemoveAt(0);
                }
            }
            else
            {
                // スクロールバー現在位置
                Point ScrollPos = GetScrollPosition();

                // 計算量なし or スクロールバー位置上限
                if (FlickScrollAmount == 0 || ScrollPos.Y <= 0 || ScrollPos.Y >= MaxScrollHeight)
                {
                    // The flick ends when momentum reaches zero or the offset is at either limit,
                    // so a flick starting at offset 0 or MaxScrollHeight stops on its first tick
                    // whatever its direction. Each tick multiplies by 0.8 and truncates toward
                    // zero: 40 runs 32, 25, 20, 16, 12, 9, 7, 5, 4, 3, 2, 1, 0.
                    MouseFlickTimer.Enabled = false;
                    return;
                }

                // 移動
                ScrollPosition(FlickScrollAmount);
                // スクロール量を少なくしていく
                FlickScrollAmount = (int)(FlickScrollAmount * 0.8);
            }
        }

        /// <summary>
        /// 描画イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScrollPanel_Paint(object sender, PaintEventArgs e)
        {
            // スクロールバー
            if (IsVisibleScroll)
            {
                // 垂直スクロールバー
                Graphics g = e.Graphics;
                // Only the bar is painted; the end zones and track are hit areas with no drawing.
                // The radius is the bar width cast to int and then halved, so width 5 gives radius
                // 2.
                DrawRoundRect(g, ScrollBarRect, (int)ScrollBarRect.Width / 2);
            }
        }

        /// <summary>
        /// 角丸長方形描画
        /// </summary>
        /// <param name="g"></param>
        /// <param name="BarRect"></param>
        /// <param name="radius"></param>
        private void DrawRoundRect(Graphics g, RectangleF BarRect, int radius)
        {
            // The path is built for each paint and disposed right after filling; anti-aliasing
            // smooths the rounded ends.
            GraphicsPath path = GetRoundRect(BarRect, radius);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.FillPath(AutoScrollBarBrush, path);
            path.Dispose();
        }

        /// <summary>
        /// 角丸長方形の作成
        /// </summary>
        /// <param name="rect">作成する角丸長方形のサイズ</param>
        /// <param name="radius">作成する楕円の半径</param>
        /// <returns></returns>
        public System.Drawing.Drawing2D.GraphicsPath GetRoundRect(RectangleF rect, int radius)
        {
            // Builds a closed outline clockwise from the top-left, using four quarter arcs of
            // diameter 2 × radius at the corners joined by straight edges; the caller owns and
            // disposes the returned path.
            System.Drawing.Drawing2D.GraphicsPath road = new System.Drawing.Drawing2D.GraphicsPath();
            int wid = radius * 2;
            road.StartFigure();
            road.AddArc(rect.Left, rect.Top, wid, wid, 180, 90);
            road.AddLine(rect.Left + radius, rect.Top, rect.Right - radius, rect.Top);
            road.AddArc(rect.Right - wid, rect.Top, wid, wid, 270, 90);
            road.AddLine(rect.Right, rect.Top + radius, rect.Right, rect.Bottom - radius);
            road.AddArc(rect.Right - wid, rect.Bottom - wid, wid, wid, 0, 90);
            road.AddLine(rect.Right - radius, rect.Bottom, rect.Left + radius, rect.Bottom);
            road.AddArc(rect.Left, rect.Bottom - wid, wid, wid, 90, 90);
            road.AddLine(rect.Left, rect.Bottom - radius, rect.Left, rect.Top + radius);
            road.CloseFigure();
            return road;
        }

        /// <summary>
        /// パネルサイズ変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScrollPanel_SizeChanged(object sender, EventArgs e)
        {
            // Height feeds the content height, the maximum offset and every hit rectangle, so all
            // of them are recomputed before repainting; UpdateScrollParams computes WindowHeight
            // first because the visibility, limit and bar size depend on it.
            UpdateScrollParams();
            Invalidate();
        }

        /// <summary>
        /// スクロールバー矩形更新
        /// </summary>
        public void UpdateScrollParams()
        {
            // 内部のフルスクロール領域の幅
            WindowHeight = GetWindowHeight();
            // 垂直方向が表示状態であるか
            IsVisibleScroll = GetVisibleScroll(Height, WindowHeight);
            // 垂直方向の最大スクロール位置
            MaxScrollHeight = GetMaxScrollHeight(Height, WindowHeight);

            // スクロール領域
            ScrollRect = GetScrollRect(Size, VScrollBarWidth);
            // 上向きスクロールボタン領域
            ScrollButtonTopRect = GetScrollButtonTopRect(ScrollRect);
            // 下向きスクロールボタン領域
            ScrollButtonBottomRect = GetScrollButtonBottomRect(ScrollRect);
            // スクロールバー領域
            ScrollBarAreaRect = GetScrollBarAreaRect(ScrollRect);
            // スクロールバー矩形
            ScrollBarRect = GetScrollBarRect(ScrollBarAreaRect, Height, WindowHeight, MaxScrollHeight, GetScrollPosition().Y);
        }

        /// <summary>
        /// スクロールバー矩形更新
        /// </summary>
        /// <param name="ScrollBarPos">スクロールバーの位置</param>
        private void UpdateScrollBarPos(int ScrollBarPos)
        {
            // スクロールバー矩形
            ScrollBarRect = GetScrollBarRect(ScrollBarAreaRect, Height, WindowHeight, MaxScrollHeight, ScrollBarPos);
        }

        /// <summary>
        /// スクロール位置取得
        /// </summary>
        /// <returns></returns>
        private Point GetScrollPosition()
        {
            // AutoScrollPosition reports the offset as negative coordinates, so both parts are
            // negated to give the positive distance from the top used by ScrollPosition and the
            // bar calculations.
            return new Point(
                AutoScrollPosition.X * -1,
                AutoScrollPosition.Y * -1
            );
        }

        /// <summary>
        /// 垂直スクロール領域取得
        /// </summary>
        /// <returns>垂直スクロール領域</returns>
        private int GetWindowHeight()
        {
            // 表示中のコントロール
            int max = 0;
            // Content height is the lowest bottom edge among visible children; hidden children do
            // not extend the scroll range.
            foreach (Control subCtrl in Controls)
            {
                if (subCtrl.Visible)
                {
                    max = Math.Max(max, subCtrl.Location.Y + subCtrl.Size.Height);
                }
            }
            // Child locations are relative to the scrolled view, so the current offset is added
            // back: a child at Y -100 with height 500, while scrolled 100 px, ends at 500. The
            // result is never below Height, so empty or short content yields no scroll range.
            return Math.Max(max + GetScrollPosition().Y, Height);
        }

        /// <summary>
        /// スクロールバー表示状態取得
        /// </summary>
        private bool GetVisibleScroll(int PanelHeight, int WindowHeight)
        {
            // The bar shows only when the content is taller than the panel and AutoScroll is on;
            // equal heights give a ratio of 1.0 and no bar.
            return (((double)PanelHeight / WindowHeight) < 1.0) && AutoScroll;
        }

        /// <summary>
        /// 垂直スクロールの最大座標を取得する
        /// </summary>
        /// <returns>垂直スクロールの最大座標</returns>
        private int GetMaxScrollHeight(int PanelHeight, int WindowHeight)
        {
            // Content of 800 in a 200 px panel allows offsets 0..600; short content gives 0.
            return Math.Max(WindowHeight - PanelHeight, 0);
        }

        /// <summary>
        /// スクロール領域の矩形を取得する
        /// </summary>
        /// <returns>スクロール領域の矩形</returns>
        private RectangleF GetScrollRect(Size PanelSize, int BarWidth)
        {
            // The strip starts BarWidth plus VScrollButtonHeight in from the right edge, spans the
            // full height and takes its width from VScrollBarWidth; a 300 px wide panel puts it at
            // X 285, 5 px wide.
            PointF ScrollPoint = new PointF((float)(PanelSize.Width - BarWidth - VScrollButtonHeight), 0);
            SizeF ScrollSize = new SizeF(VScrollBarWidth, PanelSize.Height);
            return new RectangleF(ScrollPoint, ScrollSize);
        }

        /// <summary>
        /// スクロールボタン上のスクロール領域の矩形を取得する
        /// </summary>
        /// <returns>ボタン上のスクロール領域の矩形</returns>
        private RectangleF GetScrollButtonTopRect(RectangleF ScrollRect)
        {
            // The top end zone is the first VScrollButtonHeight px of the strip.
            return new RectangleF(
                ScrollRect.Location.X,
                ScrollRect.Location.Y,
                ScrollRect.Size.Width,
                VScrollButtonHeight);
        }

        /// <summary>
        /// スクロールボタン下のスクロール領域の矩形を取得する
        /// </summary>
        /// <returns>ボタン下のスクロール領域の矩形</returns>
        private RectangleF GetScrollButtonBottomRect(RectangleF ScrollRect)
        {
            // The bottom end zone is the last VScrollButtonHeight px of the strip.
            return new RectangleF(
                ScrollRect.Location.X,
                ScrollRect.Location.Y + ScrollRect.Size.Height - VScrollButtonHeight,
                ScrollRect.Size.Width,
                VScrollButtonHeight);
        }

        /// <summary>
        /// スクロールバー領域の矩形を取得する
        /// </summary>
        /// <returns>スクロールバー領域の矩形</returns>
        private RectangleF GetScrollBarAreaRect(RectangleF ScrollRect)
        {
            // The track lies between the two end zones; a panel height of 200 gives a 180 px track
            // starting at Y 10.
            return new RectangleF(
                ScrollRect.Location.X,
                ScrollRect.Location.Y + VScrollButtonHeight,
                ScrollRect.Size.Width,
                ScrollRect.Size.Height - VScrollButtonHeight * 2);
        }

        /// <summary>
        /// スクロールバー矩形座標を取得する
        /// </summary>
        /// <returns>スクロールバー矩形座標</returns>
        private RectangleF GetScrollBarRect(RectangleF BarAreaRect, int PanelHeight, int WindowHeight, int MaxScrollPos, int ScrollPos)
        {
            // バー高さ
            float barHeightRatio = (float)PanelHeight / WindowHeight;
            // Bar length is the visible fraction of the content applied to the track: a 180 px
            // track with Height 200 and WindowHeight 800 gives a 45 px bar.
            SizeF barSize = new SizeF(
                BarAreaRect.Width,
                barHeightRatio * BarAreaRect.Height);

            // スクロール量バー上のスクロール量
            float barMoveDistance = (BarAreaRect.Height - barSize.Height) * (ScrollPos / (float)MaxScrollPos);
            // The bar slides over the track length minus its own height, in proportion to
            // ScrollPos / MaxScrollPos; offset 300 of 600 moves it 67.5 px, placing it at Y 77.5.
            return new RectangleF(
                new PointF(BarAreaRect.X, BarAreaRect.Y + barMoveDistance),
                barSize);
        }

        /// <summary>
        /// パネルにコントロールが追加されたら呼ばれる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScrollPanel_ControlAdded(object sender, ControlEventArgs e)
        {
            // ボタンは処理外とする
            if (e.Control is Button)
            {
                // Buttons get no forwarding, so pressing one never starts a panel drag or flick.
                return;
            }

            // Other children forward their press and release, so grabbing the content anywhere
            // drags the panel.
            e.Control.MouseDown += Controls_MouseDown;
            e.Control.MouseUp += Controls_MouseUp;
        }

        /// <summary>
        /// パネルにコントロールが削除されたら呼ばれる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScrollPanel_ControlRemoved(object sender, ControlEventArgs e)
        {
            // ボタンは処理外とする
            if (e.Control is Button)
            {
                return;
            }

            // Detaches the same pair attached in ScrollPanel_ControlAdded, with the same Button
            // exclusion, so additions and removals stay symmetric.
            e.Control.MouseDown -= Controls_MouseDown;
            e.Control.MouseUp -= Controls_MouseUp;
        }

        /// <summary>
        /// 上にかさなっているコントロールにパネルとおなじマウスダウンイベントを呼ぶ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Controls_MouseDown(object sender, MouseEventArgs e)
        {
            // マウスの位置取得
            Point MousePos = PointToClient(Cursor.Position);
            // The child's e.X and e.Y are relative to the child, so the cursor is re-read in panel
            // client coordinates before the panel's own handler is called.
            MouseEventArgs NewEventArgs = new MouseEventArgs(
                e.Button,
                e.Clicks,
                MousePos.X,
                MousePos.Y,
                e.Delta);

            ScrollPanel_MouseDown(this, NewEventArgs);

            // Besides forwarding, a pressed RadioButton is set checked at press time.
            if (sender is RadioButton)
            {
                // RadioButtonもチェックが駆動するようにした
                ((RadioButton)sender).Checked = true;
            }
        }

        /// <summary>
        /// 上にかさなっているコントロールにパネルとおなじマウスアップイベントを呼ぶ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Controls_MouseUp(object sender, MouseEventArgs e)
        {
            // マウスの位置取得
            Point MousePos = PointToClient(Cursor.Position);
            MouseEventArgs NewEventArgs = new MouseEventArgs(
                e.Button,
                e.Clicks,
                MousePos.X,
                MousePos.Y,
                e.Delta);

            // Release goes through the panel's own handler, which stops auto-repeat, hands off to
            // the flick and clears Capture.
            ScrollPanel_MouseUp(this, NewEventArgs);
        }

        protected override void Dispose(bool disposing)
        {
            // components is the container both timers were created in, so disposing it also
            // disposes MouseDownTimer and MouseFlickTimer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Auto-repeat timer for end-zone and track presses; its Tick handlers are attached on each
        /// press and removed on release.
        /// </summary>
        private System.Windows.Forms.Timer MouseDownTimer;
        /// <summary>
        /// Samples the cursor during a drag and applies the decaying flick after release;
        /// MouseFlick_Prepare and MouseFlick_Start replace the interval of 30 set in
        /// InitializeComponent.
        /// </summary>
        private System.Windows.Forms.Timer MouseFlickTimer;

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.MouseDownTimer = new System.Windows.Forms.Timer(this.components);
            this.MouseFlickTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // MouseFlickTimer
            // 
            this.MouseFlickTimer.Interval = 30;
            this.MouseFlickTimer.Tick += new System.EventHandler(this.MouseFlickTimer_Tick);
            // 
            // ScrollPanel
            // 
            this.SizeChanged += new System.EventHandler(this.ScrollPanel_SizeChanged);
            this.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.ScrollPanel_ControlAdded);
            this.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.ScrollPanel_ControlRemoved);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ScrollPanel_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ScrollPanel_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ScrollPanel_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ScrollPanel_MouseUp);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
