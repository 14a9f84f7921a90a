/*
 * Event data holding one shot position as integer X and Y, both settable after construction.
 */
using System;

namespace Zaltalor.Framework.Communication
{
    public class NewShotEventArgs : EventArgs
    {
        public NewShotEventArgs(int x, int y)
        {
            X = x;
            Y = y;
        }
        public int X
        {
            get;
            set;
        }
        public int Y
        {
            get;
            set;
        }
    }
}
