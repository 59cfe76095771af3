/*
 * Event data carrying one Boolean, Direction, which is set at construction and can still be
 * changed afterwards through the public setter.
 */
using System;
using System.Windows.Forms;

namespace TouchControls.Events
{
    public class ScreenChangeEventArgs : EventArgs
    {
        private bool _direction;

        public ScreenChangeEventArgs(Boolean direction)
        {
            Direction = direction;
        }

        public Boolean Direction
        {
            get { return _direction; }
            set { _direction = value; }
        }
    }
}
