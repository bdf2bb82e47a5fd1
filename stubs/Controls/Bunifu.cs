// Stand-in for Bunifu's BunifuDragControl (not served by any registry here): the designer creates
// it and sets its flags, but gives it no target control, so there is nothing for it to drag.
using System.ComponentModel;

namespace Bunifu.Framework.UI
{
    public class BunifuDragControl : Component
    {
        public BunifuDragControl(IContainer container)
        {
            container.Add(this);
        }

        public bool Fixed { get; set; }
        public bool Horizontal { get; set; }
        public bool Vertical { get; set; }
    }
}
