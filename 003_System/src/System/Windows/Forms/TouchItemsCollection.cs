using System;
using System.Collections.Generic;

namespace System.Windows.Forms
{
    /// <summary>
    /// Represents a touch items collection.
    /// </summary>
    public class TouchItemsCollection : IEnumerable<TouchItem>
    {
        /// <summary>
        /// The host of this collection.
        /// </summary>
        private TouchHost host;

        /// <summary>
        /// The internal list of the collection.
        /// </summary>
        private List<TouchItem> list = new List<TouchItem>();

        /// <summary>
        /// Gets a touch item from the internal list.
        /// </summary>
        /// <param name="index">The index of the item to retreive.</param>
        /// <returns>Returns a TouchItem instance.</returns>
        public TouchItem this[int index]
        {
            get { return list[index]; }
            set { list[index] = value; }
        }

        /// <summary>
        /// Gets the Count.
        /// </summary>
        public int Count { get { return list.Count; } }

        /// <summary>
        /// Gets or sets the host of this collection. The item will inherit the host automatically after
        /// this property is changed.
        /// </summary>
        internal TouchHost Host
        {
            get { return host; }
            // Changing the host reassigns it to every item, and each item passes it on to its own
            // children.
            set { host = value;
            foreach (TouchItem ti in list)
                ti.Host = value;
            }
        }

        /// <summary>
        /// Gets or sets the Y scrolling of this collection. If the collection is hosted by a TouchHost instance,
        /// this property will be set automatically when the user scrolls for this collections host.
        /// If you need to scroll for this collection, do it from the host!</summary>
        public int Scroll { get; set; }

        /// <summary>
        /// When enabled, the Touch host supports high speed calculation of client locations.
        /// When disabled, host calculates the location of every item before drawing.
        /// </summary>
        public bool IsHeightFixed { get; set; }

        /// <summary>
        /// Written by TouchHost.UpdateLocations. RenderItems paints the inclusive range
        /// FirstVisibleItem to LastVisibleItem.
        /// </summary>
        internal int FirstVisibleItem { get; set; }

        internal int LastVisibleItem { get; set; }

        /// <summary>
        /// Gets or sets the selection index of this collection.
        /// </summary>
        public int SelectedIndex { get; set; }

        /// <summary>
        /// Gets or sets the message that will be displayed when the collection is empty.
        /// </summary>
        public string EmptyText { get; set; }

        /// <summary>
        /// Gets or sets whether to draw a bottom information message to the user.
        /// </summary>
        public bool DrawBottomMessagesInformer { get; set; }

        /// <summary>
        /// Gets the total height of the items of the collection.
        /// </summary>
        public int TotalHeight { get; set; }

        /// <summary>
        /// Initializes a new instance of the TouchItemsCollection class.
        /// </summary>
        /// <param name="host">The host TouchHost instance.</param>
        public TouchItemsCollection(TouchHost host)
        {
            // With a fixed height the host places and hit-tests every row using the first item's
            // height. A collection mixing heights has to turn this off.
            this.IsHeightFixed = true;
            // -1 means nothing is selected. Items compare their Index against this value.
            this.SelectedIndex = -1;
            this.host = host;
        }

        private event EventHandler<TouchControls.Events.TouchItemEventArgs> itemAdded;
        /// <summary>
        /// Occurs when an item is added to this collection.
        /// </summary>
        public event EventHandler<TouchControls.Events.TouchItemEventArgs> ItemAdded
        {
            add { itemAdded += value; }
            remove { itemAdded -= value; }
        }

        private event EventHandler<TouchControls.Events.TouchItemEventArgs> itemRemmoved;
        /// <summary>
        /// Occurs when an item is removed from this collection.
        /// </summary>
        public event EventHandler<TouchControls.Events.TouchItemEventArgs> ItemRemoved
        {
            add { itemRemmoved += value; }
            remove { itemRemmoved -= value; }
        }

        protected void OnItemAdded(TouchItem ti)
        {
            if (itemAdded != null)
                itemAdded(this, new TouchControls.Events.TouchItemEventArgs(ti));
        }

        protected void OnItemRemoved(TouchItem ti)
        {
            if (itemRemmoved != null)
                itemRemmoved(this, new TouchControls.Events.TouchItemEventArgs(ti));
        }

        public void Add(TouchItem item)
        {
            // The item takes this collection's host. That host may be null until the owning item
            // is itself hosted.
            item.Host = this.host;
            // TotalHeight sums unscaled heights truncated to int, and AtBottom applies DpiFactor
            // later. Items of 40 and 53 give 93.
            this.TotalHeight += (int)item.Height;
            list.Add(item);
            // Raised after the item is in the list. The owning TouchItem uses it to set Parent.
            this.OnItemAdded(item);
        }

        public bool Remove(TouchItem item)
        {
            bool ret = list.Remove(item);

            if (ret)
            {
                this.TotalHeight -= (int)item.Height;
                item.Host = null;
                OnItemRemoved(item);
            }

            return ret;
        }

        /// <summary>
        /// Removes a range of items from this collection.
        /// </summary>
        /// <param name="startIndex">The start index to remove from</param>
        /// <param name="count">The count of items to remove.</param>
        public void RemoveRange(int startIndex, int count)
        {
            // Invalid ranges are ignored without an exception. With Count 5, start 3 and count 3,
            // nothing is removed.
            if (startIndex + count <= this.Count && startIndex > -1)
            {
                // Here ItemRemoved fires before the items leave the list. Remove and RemoveAt
                // raise it afterwards.
                if (itemRemmoved != null)
                    for (int i = startIndex; i < startIndex + count; ++i)
                        this.OnItemRemoved(list[i]);
                for (int i = startIndex; i < startIndex + count; ++i)
                    this.TotalHeight -= (int)list[i].Height;
                list.RemoveRange(startIndex, count);
            }
        }

        public IEnumerator<TouchItem> GetEnumerator()
        {
            return list.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return list.GetEnumerator();
        }

        /// <summary>
        /// Clears the collection.
        /// </summary>
        public void Clear()
        {
            list.Clear();
            // Clear raises no ItemRemoved.
            this.TotalHeight = 0;
        }

        /// <summary>
        /// Removes an item from a specified point
        /// </summary>
        /// <param name="p">Index of item to remove</param>
        public void RemoveAt(int p)
        {
            // Out-of-range indexes are ignored.
            if (p >= 0 && p < list.Count) {
                TouchItem itemToRemove = list[p];
                list.RemoveAt(p);
                this.TotalHeight -= (int)itemToRemove.Height;
                itemToRemove.Host = null;
                this.OnItemRemoved(itemToRemove);
            }
        }

        /// <summary>
        /// Scrolls down to the bottom of the collection.
        /// </summary>
        public void ScrollDown()
        {
            // Scroll is zero at the top and negative when scrolled down. With TotalHeight 500 and
            // a host 300 high this sets -200. Shorter content leaves Scroll unchanged.
            if (this.Host != null && this.TotalHeight > this.Host.Height)
                this.Scroll = -(this.TotalHeight - this.Host.Height);
        }
    }
}
