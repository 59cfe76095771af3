/*
 * Event data holding one TouchItem; only code in this assembly can construct it, but any holder
 * can replace Item afterwards.
 */
using System;
using System.Windows.Forms;

namespace TouchControls.Events
{
    public class TouchItemEventArgs : EventArgs
    {
        private TouchItem _item;

        internal TouchItemEventArgs(TouchItem ti)
        {
            Item = ti;
        }

        public TouchItem Item
        {
            get { return _item; }
            set { _item = value; }
        }
    }
}
