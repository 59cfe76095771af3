/*
 * Tests for how TouchHost reads mouse presses as taps, holds, swipes and drags over a
 * MenuTouchItem tree, and for its scroll layout. Ui.Call and Ui.Touch invoke the protected mouse
 * handlers through reflection, so positions are client coordinates and no real input is needed.
 * Each item is 40 px high, and Show builds a 300 by 300 host with three rows at Y 0, 40 and 80.
 * Holds, slides and gravity run on timers, so their results are awaited with Ui.WaitFor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace NineteenTouch.Tests
{
    public class TouchTests
    {
        /// <summary>
        /// A host showing three menu items of 40 px, one a row.
        /// </summary>
        private static TouchHost Show(out MenuTouchItem root)
        {
            Form form = new Form();
            form.ClientSize = new System.Drawing.Size(300, 300);
            TouchHost host = new TouchHost();
            host.Dock = DockStyle.Fill;
            form.Controls.Add(host);
            root = new MenuTouchItem();
            foreach (string text in new[] { "a", "b", "c" })
                root.Items.Add(new MenuTouchItem(text));
            host.DisplayItem = root;
            form.Show();
            // Refresh lays the items out before the tests read their rectangles or touch them.
            host.Refresh();
            return host;
        }

        [Fact]
        public void ATapRaisesItemClickedWithTheIndexAndTheItemsClicked()
        {
            Ui.Run(delegate
            {
                // A host shown before it has anything to display lives through its timer and a
                // touch.
                Form bare = new Form();
                TouchHost empty = new TouchHost();
                bare.Controls.Add(empty);
                bare.Show();
                DateTime until = DateTime.Now.AddMilliseconds(100);
                Ui.WaitFor(() => DateTime.Now > until);
                Ui.Touch(empty, 10, 10, 10, 10);
                MenuTouchItem root;
                TouchHost host = Show(out root);
                int index = -1;
                MouseButtons button = MouseButtons.None;
                host.ItemClicked += (sender, e) => index = e.ItemIndex;
                root.Items[1].Clicked += (sender, e) => button = e.Button;
                // Y 60 lies in the second row, which spans 40 to 79, so the index is 1. The item's
                // own Clicked sees a Left button for a tap.
                Ui.Touch(host, 10, 60, 10, 60);
                Assert.Equal(1, index);
                Assert.Equal(MouseButtons.Left, button);
                // A drag that starts on an item leaves nothing for a later tap below the items.
                index = -1;
                // A press at Y 20 is on item 0 and the move is a 40 px drag. Afterwards Y 250 is
                // still below all three rows, even shifted by that drag.
                Ui.Call(host, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 10, 20, 0));
                Ui.Call(host, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 1, 10, 60, 0));
                Ui.Call(host, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 10, 60, 0));
                Ui.Touch(host, 10, 250, 10, 250);
                Assert.Equal(-1, index);
                // In two columns, six rows scrolled past are twelve items, the last row shows in
                // part, and a tap takes the row from Y and the column from X.
                host.Columns = 2;
                for (int i = 3; i < 30; i++)
                    root.Items.Add(new MenuTouchItem());
                // -270 is six full rows (240 px) plus 30 px. In two columns, six rows are items 0
                // to 11, so item 12 starts at Y -30 in a 150 px wide column.
                host.Scroll = -270;
                host.Refresh();
                Assert.Equal(new System.Drawing.Rectangle(0, -30, 150, 40), root.Items[12].ClientRectangle);
                // Item 29 is in row 14 and the right column: Y is 14*40-270 = 290, so 10 of its 40
                // px show.
                Assert.Equal(new System.Drawing.Rectangle(150, 290, 150, 40), root.Items[29].ClientRectangle);
                // Y 20 plus the 270 scrolled gives 290, which is row 7 (280 to 319). X 200 is
                // column 1, so the index is 7*2+1 = 15.
                Ui.Touch(host, 200, 20, 200, 20);
                Assert.Equal(15, index);
            });
        }

        [Fact]
        public void AHoldReachesTheItemAsARightButtonClickOnly()
        {
            Ui.Run(delegate
            {
                MenuTouchItem root;
                TouchHost host = Show(out root);
                int taps = 0;
                MouseButtons button = MouseButtons.None;
                host.ItemClicked += (sender, e) => taps++;
                root.Items[2].Clicked += (sender, e) => button = e.Button;
                // Y 100 is on item 2. The press is held without release until Clicked arrives with
                // the Right button, and the release that follows raises no ItemClicked.
                Ui.Call(host, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 10, 100, 0));
                Ui.WaitFor(() => button == MouseButtons.Right);
                Ui.Call(host, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 10, 100, 0));
                Assert.Equal(0, taps);
            });
        }

        [Fact]
        public void ASidewaysSwipeRaisesScreenChangeWithItsDirection()
        {
            Ui.Run(delegate
            {
                MenuTouchItem root;
                TouchHost host = Show(out root);
                List<bool> directions = new List<bool>();
                int taps = 0;
                host.ScreenChange += (sender, e) => directions.Add(e.Direction);
                host.ItemClicked += (sender, e) => taps++;
                // A drag of 180 px to the right with 10 px of rise gives true, and the same drag
                // back gives false.
                Ui.Touch(host, 20, 50, 200, 60);
                Ui.Touch(host, 200, 50, 20, 60);
                // Too short, and too steep, to be a swipe: these two are taps.
                Ui.Touch(host, 20, 50, 90, 50);
                Ui.Touch(host, 20, 10, 200, 100);
                Assert.Equal(new[] { true, false }, directions);
                // Both touches that are not swipes raise ItemClicked as taps.
                Assert.Equal(2, taps);
            });
        }

        [Fact]
        public void AMenuItemWithChildrenSlidesToThem()
        {
            Ui.Run(delegate
            {
                MenuTouchItem root;
                TouchHost host = Show(out root);
                root.Items[0].Items.Add(new MenuTouchItem("child"));
                // Tapping item 0, which now has a child, makes the host display it once a slide
                // finishes, hence the wait.
                Ui.Touch(host, 10, 20, 10, 20);
                Ui.WaitFor(() => host.DisplayItem == root.Items[0]);
            });
        }

        [Fact]
        public void ContentPastTheBottomEdgeComesBackToItAndStays()
        {
            Ui.Run(delegate
            {
                MenuTouchItem root;
                TouchHost host = Show(out root);
                // Waits for Scroll to reach the value, then pumps 300 ms more and checks it has
                // not moved on.
                Action<int> rests = delegate(int scroll)
                {
                    Ui.WaitFor(() => host.Scroll == scroll);
                    DateTime until = DateTime.Now.AddMilliseconds(300);
                    Ui.WaitFor(() => DateTime.Now > until);
                    Assert.Equal(scroll, host.Scroll);
                };
                // Under Down gravity, the three rows dragged down come back to rest on the bottom.
                host.GravityDirection = GravityDirection.Down;
                Ui.Call(host, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 10, 20, 0));
                Ui.Call(host, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 1, 10, 275, 0));
                Ui.Call(host, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 10, 275, 0));
                // The three rows total 120 px, so a scroll of 180 puts them flush with the 300 px
                // bottom edge.
                rests(300 - 120);
                // SlideDown on thirteen rows, 520 px, stops with the last row on the bottom edge.
                host = Show(out root);
                for (int i = 3; i < 13; i++)
                    root.Items.Add(new MenuTouchItem());
                host.Refresh();
                // Thirteen rows are 520 px, so a scroll of -220 puts the bottom of the last row at
                // Y 300.
                host.SlideDown();
                rests(300 - 520);
                Assert.True(host.AtBottom);
            });
        }

        [Fact]
        public void RemoveRangeAndRemoveAtIgnoreBadRangesAndKeepTotalHeight()
        {
            // A standalone items collection with no host; each new item counts 40 px toward
            // TotalHeight.
            TouchItemsCollection items = new MenuTouchItem().Items;
            for (int i = 0; i < 5; i++)
                items.Add(new MenuTouchItem());
            // Each of these four calls is out of range: one runs past the end of five items, one
            // starts below zero, and the two indexes lie outside 0 to 4. None of them removes
            // anything or throws.
            items.RemoveRange(3, 3);
            items.RemoveRange(-1, 1);
            items.RemoveAt(5);
            items.RemoveAt(-1);
            Assert.Equal(5, items.Count);
            Assert.Equal(200, items.TotalHeight);
            items.RemoveRange(1, 2);
            items.RemoveAt(0);
            Assert.Equal(2, items.Count);
            // Removing two items and then one more leaves two, which is 2*40 = 80 px.
            Assert.Equal(80, items.TotalHeight);
        }
    }
}
