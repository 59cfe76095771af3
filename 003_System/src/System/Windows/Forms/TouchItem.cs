/*
 * Abstract base for entries shown by TouchHost, forming a tree in which each item owns a child
 * collection. That collection's ItemAdded handler makes this item the Parent of each added child.
 * Setting Host passes the host down through Items to every descendant. Selected compares the
 * parent collection's SelectedIndex with Index, which TouchHost assigns during layout. Click is
 * the public entry that runs OnClicked, and overrides call the base method to raise Clicked.
 */
using System;
using System.Windows.Forms;

namespace System.Windows.Forms
{
    public abstract class TouchItem
    {
        protected TouchHost host;

        public int Index { get; set; }

        public TouchItem Parent { get; private set; }

        /// <summary>
        /// Unscaled; TouchHost multiplies it by DpiFactor, and the parent collection adds it to
        /// TotalHeight only at the moment the item is added.
        /// </summary>
        public double Height { get; set; }

        public TouchItemsCollection Items { get; private set; }

        private event MouseEventHandler clicked;

        public event MouseEventHandler Clicked
        {
            add { clicked += value; }
            remove { clicked -= value; }
        }

        public void Click(MouseEventArgs e)
        {
            OnClicked(e);
        }

        protected virtual void OnClicked(MouseEventArgs e)
        {
            if (clicked != null) clicked(this, e);
        }

        public System.Drawing.Rectangle ClientRectangle { get; internal set; }

        public string Name { get; set; }

        public TouchItem()
        {
            this.Items = new TouchItemsCollection(null);
            this.Items.ItemAdded += Items_ItemAdded;
            this.Height = 40;
        }

        /// <summary>
        /// Invokes the host's invalidate method.
        /// </summary>
        public void Invalidate()
        {
            if (host != null) host.Invalidate();
        }

        void Items_ItemAdded(object sender, TouchControls.Events.TouchItemEventArgs e)
        {
            e.Item.Parent = this;
        }

        /// <summary>
        /// Renders the item.
        /// </summary>
        /// <param name="g">The graphics to render the item to.</param>
        public abstract void Paint(System.Drawing.Graphics g);

        public bool Selected
        {
            get
            {
                if (Parent != null && Parent.Items != null &&
                    Parent.Items.SelectedIndex == Index) return true;
                else return false;
            }
        }

        public virtual TouchHost Host
        {
            get { return host; }
            set
            {
                host = value;
                Items.Host = value;
            }
        }
    }
}
