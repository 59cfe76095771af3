/*
 * Hosts a scrollable touch list: the children of DisplayItem are laid out, drawn and hit-tested
 * here, while the scroll offset itself is stored on that child collection. Each paint runs
 * UpdateLocations to assign rectangles, indexes, the visible range and maxScroll, then RenderItems
 * draws into an off-screen bitmap that is copied to the screen. Mouse down selects an item and
 * starts a hold timer. Mouse move turns the gesture into a drag and records a fling speed in a.
 * Mouse up raises ScreenChange for a wide horizontal swipe or clicks the selected item. A 10 ms
 * timer reads and writes these same fields to run the horizontal slide between items, inertia,
 * edge bounce-back and SlideDown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace System.Windows.Forms
{
    public class TouchHost : Panel
    {
        /// <summary>
        /// Scroll before the timer applies its step, kept only to decide whether a repaint is
        /// needed.
        /// </summary>
        private int lastscroll;
        /// <summary>
        /// Per-tick scroll step that timer_Tick subtracts from Scroll: positive moves content up,
        /// negative moves it down. OnMouseMove seeds it with the drag speed, OnMouseDown zeroes it,
        /// and the bounce-back branches overwrite it.
        /// </summary>
        private int a;
        /// <summary>
        /// Content height from the latest UpdateLocations call; during a slide both pages are laid
        /// out in turn, so it ends up holding the target page's value.
        /// </summary>
        protected int maxScroll;
        /// <summary>
        /// Item pressed in the current touch; cleared when the touch becomes a drag, a swipe, a
        /// hold or a completed click.
        /// </summary>
        private TouchItem selectedItem;
        private bool mouseDown;
        private Timer timer = new Timer();
        private Timer touchAndHoldTimer = new Timer();
        /// <summary>
        /// Scroll at touch start, so each move sets an absolute position instead of adding a delta.
        /// </summary>
        private int scrollY;
        private TouchItem displayItem;
        private int columns = 1;
        private Point touchPoint = Point.Empty;
        private int itemWidth;
        /// <summary>
        /// Stays -1 until the first OnPaint reads the device DPI.
        /// </summary>
        private double dpiFactor = -1;
        private bool isSliding;
        private bool slideDirection;
        /// <summary>
        /// Pixels the slide has advanced, from 0 up to Width.
        /// </summary>
        private int slideMove;
        private TouchItem slideFrom;
        private TouchItem slideTo;
        /// <summary>
        /// Positions of the last two mouse moves; OnMouseMove estimates the fling speed from the
        /// older one.
        /// </summary>
        protected Point tracePoint = Point.Empty;
        protected Point tracePoint2 = Point.Empty;

        private event EventHandler animationStep;
        public event EventHandler AnimationStep
        {
            add { animationStep += value; }
            remove { animationStep -= value; }
        }

        protected void OnAnimationStep()
        {
            if (animationStep != null) animationStep(this, EventArgs.Empty);
        }

        private event EventHandler<TouchControls.Events.ScreenChangeEventArgs> screenChange;

        public event EventHandler<TouchControls.Events.ScreenChangeEventArgs> ScreenChange
        {
            add { screenChange += value; }
            remove { screenChange -= value; }
        }

        protected void OnScreenChange(bool direction)
        {
            if (screenChange != null) screenChange(this, new TouchControls.Events.ScreenChangeEventArgs(direction));
        }

        private event EventHandler<ItemClickedEventArgs> itemClicked;

        public event EventHandler<ItemClickedEventArgs> ItemClicked
        {
            add { itemClicked += value; }
            remove { itemClicked -= value; }
        }

        /// <summary>
        /// The index is the item's position in the displayed collection, as assigned by
        /// UpdateLocations.
        /// </summary>
        protected void OnItemClicked(int index)
        {
            if (itemClicked != null) itemClicked(this, new ItemClickedEventArgs(index));
        }

        /// <summary>
        /// Gets or sets display scrolling.
        /// </summary>
        public int Scroll
        {
            get
            {

                // Scroll lives on the displayed collection: 0 is the top, and negative values move
                // the content up. With no DisplayItem, it reads 0 and setting it does nothing.
                if (DisplayItem != null && DisplayItem.Items != null) return DisplayItem.Items.Scroll;
                return 0;
            }
            set {
                if (DisplayItem != null && DisplayItem.Items != null) DisplayItem.Items.Scroll = value;
            }
        }

        /// <summary>
        /// Gets the width of the displayed items.
        /// </summary>
        public int ItemWidth
        {
            get { return itemWidth; }
        }

        /// <summary>
        /// Gets or sets the columns count of the displayed items collection.
        /// </summary>
        public int Columns
        {
            get { return columns; }
            set { columns = value; UpdateItemWidth(); }
        }

        /// <summary>
        /// Gets or sets the items to display.
        /// </summary>
        public TouchItem DisplayItem
        {
            get
            {
                return displayItem;
            }
            set
            {
                displayItem = value;
                if (displayItem != null) displayItem.Host = this;
                this.Invalidate();
            }
        }

        protected bool scrolling;

        /// <summary>
        /// Initialzies a new instance of the TouchHost class.
        /// </summary>
        public TouchHost()
        {
            // Up makes content pulled below the top spring back to Scroll 0; any other value keeps
            // short content aligned to the host's bottom.
            this.GravityDirection = GravityDirection.Up;

            this.Columns = 1;
            this.Brushes = new TouchControls.BrushCollection();
            // The animation timer stays enabled and drives every animation, while the hold timer
            // is enabled only from mouse down until release, drag or its own tick.
            timer.Interval = 10;
            timer.Tick += new EventHandler(timer_Tick);
            timer.Enabled = true;
            touchAndHoldTimer.Interval = 1400;
            touchAndHoldTimer.Tick += touchAndHoldTimer_Tick;
            touchAndHoldTimer.Enabled = false;
        }

        /// <summary>
        /// Fires 1400 ms after a touch begins if the finger has neither lifted nor dragged. It
        /// sends the pressed item a right-button click, then clears selectedItem so the later mouse
        /// up clicks nothing more.
        /// </summary>
        void touchAndHoldTimer_Tick(object sender, EventArgs e)
        {
            if (this.selectedItem != null)
            {
                touchAndHoldTimer.Enabled = false;
                MouseEventArgs ev = new MouseEventArgs(MouseButtons.Right, 0, 0, 0, 0);
                selectedItem.Click(ev);
                selectedItem = null;
                DisplayItem.Items.SelectedIndex = -1;
                this.Invalidate();
            }
        }

        private bool _isSlidingDown;

        /// <summary>
        /// The whole authority over the scrollbar. Every 10 ms it checks
        /// where is the scroll position and changes its Y coordinates where
        /// and how it needs.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            OnAnimationStep();
            if (isSliding)
            {
                // Advances the slide by 75 px per tick, scaled by DPI; with Width 480 at factor 1
                // it finishes on the 7th tick (525 ≥ 480). The return below pauses all scroll
                // physics meanwhile.
                slideMove += (int)(75 * DpiFactor);
                if (slideMove >= Width)
                {
                    isSliding = false;
                    // Assigns the field directly, so the DisplayItem setter does not run; SlideTo
                    // already gave the target its Host if it had none.
                    displayItem = slideTo;
                    slideTo = null;
                    slideFrom = null;
                    selectedItem = null;
                    Invalidate();
                }
                else Invalidate();
                return;
            }
            // While a finger is down only OnMouseMove moves the content; the physics below runs
            // after release.
            if (!mouseDown)
            {
                //Checking if tried to scroll the bar down, and the top border is over display's.
                if (GravityDirection == GravityDirection.Up && Scroll > 0)
                {
                    // Pulls content back up by a tenth of the gap, at least 10 px per tick, and
                    // snaps to 0 once the gap is no bigger than that step: 200 steps by 20, while
                    // 8 snaps at once.
                    a = Scroll / 10;
                    if (a < 10) a = 10;
                    if ((Scroll) > a == false)
                    {
                        Scroll = 0;
                        a = 0;
                        Invalidate();
                    }

                }
                //Checking if the bottom border is under display's bottom
                else if (maxScroll <= Height)
                {
                    if (Scroll + maxScroll > Height)
                    {
                        // Steps by a tenth of how far the content's bottom hangs below the host's
                        // bottom, at least 10 px, and sets Scroll to 0 once Scroll is no larger
                        // than that step.
                        a = (Scroll + maxScroll - Height) / 10;
                        if (a < 10) a = 10;
                        if (Scroll > a == false)
                        {
                            Scroll = 0;
                            a = 0;
                            Invalidate();
                        }
                    }

                }
                else if (Scroll > 0)
                {
                    a = Scroll / 10;
                    if (a < 10) a = 10;
                    if ((Scroll) > a == false)
                    {
                        Scroll = 0;
                        a = 0;
                        Invalidate();
                    }
                }
                // Friction: with the content above its top position, a leftover fling speed
                // shrinks by 1 toward 0 before each step, so a fling of 20 moves the content 19,
                // then 18 px per tick, and so on.
                if (Scroll < 0 && a != 0)
                {
                    int sgn = 0;
                    if (a > 0) sgn = -1;
                    else sgn = 1;
                    if (sgn == 0) a = 0;
                    a += sgn;
                }
                // Content taller than the host that is scrolled past its end leaves a gap at the
                // bottom, so a turns negative to move it back down. With maxScroll 1000, Height
                // 400 and Scroll -700 the gap is 100, so Scroll steps to -690, -680 and so on,
                // then snaps from -610 to -600.
                if (maxScroll > Height && -Scroll + Height > maxScroll)
                {
                    a = -(-Scroll + Height - maxScroll) / 10;
                    if (a > -10) a = -10;
                    if ((-Scroll - maxScroll + Height) > -a == false)
                    {
                        Scroll = -maxScroll + Height;
                        a = 0;
                        Invalidate();
                    }
                }
                else if (GravityDirection == GravityDirection.Up)
                {
                    if (maxScroll <= Height && Scroll < 0)
                    {
                        a = Scroll / 10;
                        if (a > -10) a = -10;
                        if (-Scroll < -a == false)
                        {
                            Scroll = 0;
                            a = 0;
                            Invalidate();
                        }
                    }
                }
                else
                {
                    // Short content under other gravity settles with its bottom on the host's
                    // bottom, at Scroll Height - maxScroll; 300 px of content in a 400 px host
                    // settles at 100.
                    if (maxScroll <= Height && (-Scroll - maxScroll + Height) > 0)
                    {
                        a = -(-Scroll + Height - maxScroll) / 10;
                        if (a > -10) a = -10;
                        if ((-Scroll - maxScroll + Height) > -a == false)
                        {
                            Scroll = -maxScroll + Height;
                            a = 0;
                            Invalidate();
                        }
                    }
                }

                // SlideDown overrides any computed step with a steady 15 px per tick, scaled by
                // DPI, until AtBottom holds.
                if (_isSlidingDown)
                {
                    if (AtBottom)
                        _isSlidingDown = false;
                    else a = (int)(15 * DpiFactor); 
                }
                lastscroll = Scroll;
                Scroll -= a;
                // Repaints only when the position actually changed.
                if (Scroll != lastscroll) Invalidate();
            }
        }

        /// <summary>
        /// Updates the width of the items based on the number of columns.
        /// </summary>
        protected void UpdateItemWidth()
        {
            // Integer division, so columns must be nonzero; 481 px over 2 columns gives 240 px
            // items and leaves 1 px unused.
            itemWidth = Width / columns; 
        }

        /// <summary>
        /// Updates the client coordinates of the given touch item.
        /// </summary>
        /// <param name="touchItem">The touch items.</param>
        /// <param name="scroll">The scrolling down/up.</param>
        protected void UpdateLocations(TouchItem touchItem, int scroll)
        {
            // Leaves maxScroll and the visible range untouched when there is nothing to lay out.
            if (touchItem != null && touchItem.Items != null && touchItem.Items.Count > 0)
            {
                int y = scroll;
                int col = 0;

                if (touchItem.Items.IsHeightFixed)
                {
                    y = scroll;
                    // With fixed height, every row takes the first item's scaled height, which
                    // must be at least 1 px. With one column, 60 px rows, scroll -300 and a 400 px
                    // host, items 5 to 12 are laid out starting at y 0; with two columns, items 10
                    // to 25.
                    int heights = (int)(touchItem.Items[0].Height * dpiFactor);
                    touchItem.Items.FirstVisibleItem = (-scroll / heights) * columns;
                    touchItem.Items.LastVisibleItem = ((-scroll / heights + Height / heights) + 2)*
                        columns - 1;

                    if (touchItem.Items.LastVisibleItem >= touchItem.Items.Count)
                        touchItem.Items.LastVisibleItem = touchItem.Items.Count - 1;

                    if (touchItem.Items.FirstVisibleItem < 0) touchItem.Items.FirstVisibleItem = 0;
                     
                    // y jumps straight to the first visible row, so earlier items are skipped and
                    // keep whatever ClientRectangle and Index an earlier layout gave them.
                    y += heights * (touchItem.Items.FirstVisibleItem / columns);
                    for (int i = touchItem.Items.FirstVisibleItem; i <= touchItem.Items.LastVisibleItem; ++i)
                    {
                        TouchItem item = touchItem.Items[i];
                        item.ClientRectangle = new Rectangle(col * itemWidth, y, itemWidth, (int)(item.Height * dpiFactor));
                        if (columns > 1)
                        {
                            col++;
                            if (col == columns) col = 0;
                        }
                        item.Index = i;
                        // y advances only when a row completes, so items in the same row share one
                        // top.
                        if (col == 0) y += item.ClientRectangle.Height;
                    }
                }
                else
                {
                    // Variable heights are positioned one by one from the top; -1 marks both ends
                    // of the range as not yet found.
                    touchItem.Items.FirstVisibleItem = -1;
                    touchItem.Items.LastVisibleItem = -1;
                    // Rows are counted only as they complete while columns > 1, so RowsCount stays
                    // 0 for a single column.
                    RowsCount = 0;
                    for (int i = 0; i < touchItem.Items.Count; ++i)
                    {
                        TouchItem item = touchItem.Items[i];
                        item.ClientRectangle = new Rectangle(col * itemWidth, y, itemWidth, (int)(item.Height * dpiFactor));
                        if (columns > 1)
                        {
                            col++;
                            if (col == columns)
                            {
                                col = 0;
                                this.RowsCount++;
                            }
                        }
                        item.Index = i;
                        if (col == 0) y += item.ClientRectangle.Height;
                        // Item 0 already qualifies whenever scroll is 0 or below, so painting then
                        // starts from the beginning of the list.
                        if (item.ClientRectangle.Y < this.Height && touchItem.Items.FirstVisibleItem == -1)
                            touchItem.Items.FirstVisibleItem = i;
                        // The first item whose bottom reaches the host's bottom ends the visible
                        // range. A single column stops laying out there, while several columns
                        // extend the range by columns - 1 items and keep laying out the rest.
                        if (item.ClientRectangle.Y + item.ClientRectangle.Height >= this.Height &&
                            touchItem.Items.LastVisibleItem == -1)
                        {
                            if (this.columns == 1)
                            {
                                touchItem.Items.LastVisibleItem = i;
                                break;
                            }
                            else
                            {
                                touchItem.Items.LastVisibleItem = i + this.columns - 1;
                                if (touchItem.Items.LastVisibleItem >= touchItem.Items.Count)
                                    touchItem.Items.LastVisibleItem = touchItem.Items.Count - 1;
                            }
                        }
                    }

                    // No item reached the host's bottom, so the whole list counts as visible.
                    if (touchItem.Items.LastVisibleItem == -1) touchItem.Items.LastVisibleItem = touchItem.Items.Count - 1;
                    

                }

                // When the count is not a multiple of columns, the last row is partial and never
                // advances y, so one more row of the last item's height is added; 5 items in 2
                // columns give 3 rows.
                if (columns > 1 && touchItem.Items.Count % columns != 0)
                {
                    y += (int)(touchItem.Items[touchItem.Items.Count-1].Height * dpiFactor);
                }

                // Height from the content's top to where layout stopped; it is the full list
                // height only when the last item was laid out.
                maxScroll = y - scroll;
            }
        }

        /// <summary>
        /// Prepares the items for displaying.
        /// </summary>
        /// <param name="titem">The item whose children to prepare.</param>
        /// <returns>Returns a bitmap of the items.</returns>
        protected Bitmap RenderItems(TouchItem titem)
        {
            // Returns a new bitmap the size of the host, which the caller owns and must dispose,
            // as OnPaint does.
            Bitmap bmp = new Bitmap(Width, Height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                if (BackgroundImage != null)
                {
                    // The background is offset opposite to where OnPaint places this page's
                    // bitmap, so on screen it stays still while only the items slide: the incoming
                    // page drawn at Width - slideMove gets its background at -Width + slideMove,
                    // which sums to 0.
                    if (this.isSliding)
                    {
                        if (this.slideDirection)
                        {
                            if (titem == slideTo)
                            g.DrawImage(BackgroundImage, -Width + slideMove, 0);
                            else g.DrawImage(BackgroundImage, slideMove, 0);
                        }
                        else
                        {
                            if (titem == slideTo)
                                g.DrawImage(BackgroundImage, Width - slideMove, 0);
                            else g.DrawImage(BackgroundImage, -slideMove, 0);
                        }
                    }
                    else
                        g.DrawImage(BackgroundImage, 0, 0);
                }
                else g.Clear(this.BackColor);

                if (titem != null && titem.Items != null && titem.Items.Count > 0)
                {
                    // Only the range chosen by UpdateLocations is painted, so layout must run
                    // first on the same item.
                    if (titem.Items.FirstVisibleItem >= 0 && titem.Items.LastVisibleItem >= 0)
                    {
                        for (int i = titem.Items.FirstVisibleItem; i <= titem.Items.LastVisibleItem; ++i)
                        {
                            titem.Items[i].Paint(g);
                        }
                    }
                }
                else if (titem != null && titem.Items != null && !string.IsNullOrEmpty(titem.Items.EmptyText))
                {
                    // Only Alignment is set, so the text is centred horizontally at the top of the
                    // host.
                    using (StringFormat fmt = new StringFormat())
                    using (Font font = new Font("Tahoma", 16, FontStyle.Regular))
                    using (SolidBrush brush = new SolidBrush(Color.Black))
                    {
                        fmt.Alignment = StringAlignment.Center;
                        RectangleF client = this.ClientRectangle;
                        g.DrawString(titem.Items.EmptyText, font, brush, client, fmt);
                    }
                }

                if (titem != null && titem.Items != null && titem.Items.DrawBottomMessagesInformer)
                {
                    // A 2 px orange strip, scaled by DPI, marks the bottom edge while content
                    // remains below.
                    if (!this.AtBottom)
                    {
                        Rectangle client = this.ClientRectangle;
                        client.Y = client.Height - (int)(2 * this.DpiFactor);
                        client.Height = (int)(2 * this.DpiFactor);
                        using (SolidBrush brush = new SolidBrush(Color.Orange))
                            g.FillRectangle(brush, client);
                    }
                }
            }
            return bmp;
        }

        /// <summary>
        /// Gets or sets the brush collection used to draw the TouchItems.
        /// </summary>
        public TouchControls.BrushCollection Brushes { get; set; }

        public double DpiFactor { get { return dpiFactor; } }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Read once on the first paint: 96 dpi gives 1.0 and 192 dpi gives 2.0. Layout, hit
            // tests and animations all scale by it.
            if (dpiFactor == -1)
                dpiFactor = e.Graphics.DpiY / 96;


            // Each page is laid out with its own scroll, rendered to its own bitmap and offset by
            // slideMove; with slideDirection true, Width 480 and slideMove 150, the old page sits
            // at -150 and the new one at 330.
            if (isSliding)
            {
                this.UpdateLocations(slideFrom, slideFrom.Items.Scroll);
                this.UpdateLocations(slideTo, slideTo.Items.Scroll);

                Bitmap bmp = this.RenderItems(slideFrom);
                Bitmap bmp2 = this.RenderItems(slideTo);

                if (slideDirection)
                {
                    e.Graphics.DrawImage(bmp, -slideMove, 0);
                    e.Graphics.DrawImage(bmp2, this.Width - slideMove, 0);
                }
                else
                {
                    e.Graphics.DrawImage(bmp, slideMove, 0);
                    e.Graphics.DrawImage(bmp2, -this.Width + slideMove, 0);
                }

                bmp.Dispose();
                bmp2.Dispose();
            }
            else
            {
                // OnPaintBackground does nothing, so this bitmap alone covers the control.
                UpdateLocations(displayItem, Scroll);
                using (Bitmap bmp = RenderItems(displayItem))
                {
                    Rectangle bmpSrc = new Rectangle(0, 0, bmp.Width, bmp.Height);
                    e.Graphics.DrawImage(bmp, 0, 0, bmpSrc, GraphicsUnit.Pixel);
                }
            }

        }


        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Zeroing the step stops any fling or bounce the moment a finger lands.
            a = 0;
            touchAndHoldTimer.Enabled = true;
            mouseDown = true;
            touchPoint = new Point(e.X, e.Y);
            scrollY = Scroll;
            scrolling = false;
            //If is there any displayed items?
            if (displayItem != null && displayItem.Items != null)
            {
                //Is the touch items collection's height fixed?
                if (displayItem.Items.IsHeightFixed)
                {
                    // The fixed-height hit test takes the row from Y and the column from X. With
                    // scroll -100, a 40 px row, one column and a touch at y 150, (150 + 100) / 40
                    // selects item 6.
                    if (displayItem.Items.Count > 0)
                    {
                        //Recieve the index by the click
                        int nIndex = (e.Y - scrollY) / (int)(displayItem.Items[0].Height * DpiFactor) * columns + e.X / itemWidth;
                        //Prevent errors: do not select an item out of range
                        if (nIndex < displayItem.Items.Count && nIndex >= 0)
                        {
                            //Select the item
                            DisplayItem.Items.SelectedIndex = nIndex;
                            //Remember the selection, to click or deselect it later
                            selectedItem = displayItem.Items[nIndex];
                        }
                    }
                }
                else
                {
                    // Variable heights need a scan over the rectangles from the last layout; the
                    // first one containing the point wins.
                    for (int i = 0; i < displayItem.Items.Count; ++i)
                    {
                        TouchItem titem = displayItem.Items[i];
                        if (titem.ClientRectangle.Contains(new Point(e.X, e.Y)))
                        {
                            DisplayItem.Items.SelectedIndex = i;
                            selectedItem = titem;
                            break;
                        }
                    }
                }

                this.Invalidate();
            }
        }


        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            mouseDown = false;
            touchAndHoldTimer.Enabled = false;

            // Both values are start minus end, so x < 0 means the finger moved right.
            int x = touchPoint.X - e.X;
            int y = touchPoint.Y - e.Y;

            // A swipe needs horizontal travel of more than three times the vertical and more than
            // 100 px scaled: moving from 300 to 100 with 20 px vertical gives x 200 and raises
            // ScreenChange(false).
            if (Math.Abs(x) > Math.Abs(y) * 3 && Math.Abs(x) > 100 * dpiFactor)
            {
                selectedItem = null;
                OnScreenChange((x < 0));
            }
            else
            {
                // A press that never became a drag is a tap: ItemClicked is raised before the
                // item's own Click, then the selection is cleared.
                if (!scrolling && selectedItem != null)
                {
                    OnItemClicked(selectedItem.Index);
                    selectedItem.Click(e);
                    selectedItem = null;
                    DisplayItem.Items.SelectedIndex = -1;
                    this.Invalidate();

                }
            }
        }


        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (mouseDown)
            {
                // A 10 px dead zone, scaled by DPI, keeps small jitters from cancelling a tap;
                // once set, scrolling stays true until the next mouse down.
                if (!scrolling && Math.Abs(touchPoint.Y - e.Y) < 10 * DpiFactor) return;
                touchAndHoldTimer.Enabled = false;
                scrolling = true;
                if (displayItem != null && displayItem.Items != null) DisplayItem.Items.SelectedIndex = -1;
                selectedItem = null;

                Scroll = scrollY + e.Y - touchPoint.Y;

                // The fling speed is the distance from the position two moves back, clamped to ±50
                // px; moving the finger up gives a positive a, which the timer keeps subtracting
                // from Scroll after release.
                a = tracePoint2.Y - e.Y;
                if (a > 50) a = 50;
                if (a < -50) a = -50;
                tracePoint2 = tracePoint;
                tracePoint = new Point(e.X, e.Y);
                Invalidate();
            }
        }
        /// <summary>
        /// This method is implemented to avoid border flickering.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {

        }

        /// <summary>
        /// Invoked when the Size of this control is changed.
        /// </summary>
        /// <param name="e">Event argument.</param>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Item width depends on Width, so it is recomputed before the repaint.
            UpdateItemWidth();
            this.Invalidate();
        }

        /// <summary>
        /// Slides to the given touch item.
        /// </summary>
        /// <param name="item">The touch item to display.</param>
        /// <param name="slideDirection">True if slides from right to left.</param>
        public void SlideTo(TouchItem item, bool slideDirection)
        {
            // Only records the slide; timer_Tick advances it and swaps the display item at the
            // end, while painting draws both items meanwhile. Starting a slide also cancels a
            // pending SlideDown.
            if (item.Host == null) item.Host = this;
            _isSlidingDown = false;
            this.isSliding = true;
            this.slideMove = 0;
            this.slideDirection = slideDirection;
            this.slideFrom = displayItem;
            this.slideTo = item;
        }


        public void SlideDown()
        {
            // On an empty list or when already at the bottom this does nothing; otherwise
            // timer_Tick moves the content up in steps until AtBottom holds.
            if (DisplayItem.Items.Count == 0 || AtBottom) return;
            _isSlidingDown = true;
        }

        /// <summary>
        /// Gets if the scroll position is at the bottom of the element
        /// </summary>
        public bool AtBottom
        {
            get
            {
                if (this.displayItem != null && displayItem.Items != null)
                {
                    // Uses the collection's TotalHeight, the sum of unscaled item heights, times
                    // DpiFactor rather than maxScroll. With TotalHeight 600, factor 1 and a 400 px
                    // host it holds once Scroll is -200 or lower, and content shorter than the
                    // host always counts as at the bottom.
                    if (displayItem.Items.TotalHeight * DpiFactor < this.Height) return true;
                    return this.displayItem.Items.Scroll + this.displayItem.Items.TotalHeight * DpiFactor <= this.Height;
                }
                return false;
            }
        }

        public GravityDirection GravityDirection { get; set; }



        /// <summary>
        /// Background image of the control
        /// </summary>
        public Image BackgroundImage { get; set; }

        /// <summary>
        /// Gets the rows count of the current display item if it's height is floating.
        /// </summary>
        public int RowsCount { get; set; }
    }

    /// <summary>
    /// Represents the touch item, which was clicked summary.
    /// </summary>
    public class ItemClickedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the index of the item.
        /// </summary>
        public int ItemIndex { get; set; }

        /// <summary>
        /// Gets or sets the click location.
        /// </summary>
        public Point Location { get; set; }

        public ItemClickedEventArgs(int index) 
        {
            this.ItemIndex = index;
        }
    }
}
