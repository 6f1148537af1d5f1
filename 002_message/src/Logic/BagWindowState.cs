/*
 * A style-state item whose state names come from BagWindow.State.
 */
using System;
using Logic;

namespace Logic
{
    public class BagWindowState : UIStyleStateItem
    {
        protected override Type stateType
        {
            get { return typeof(BagWindow.State); }
        }
    }
}
