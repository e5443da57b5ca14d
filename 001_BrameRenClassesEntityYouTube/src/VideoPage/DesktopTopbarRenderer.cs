/*
 * The desktop topbar model, reached from RootObject through Topbar. It holds the logo, search box,
 * country code, topbar buttons, hotkey dialog, and the back, forward and skip-navigation buttons.
 * The topbarButtons list stays null, not empty, when it is never assigned.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class DesktopTopbarRenderer
    {
        public Logo logo { get; set; }
        public Searchbox searchbox { get; set; }
        public string trackingParams { get; set; }
        public string countryCode { get; set; }
        public List<TopbarButton> topbarButtons { get; set; }
        public HotkeyDialog hotkeyDialog { get; set; }
        public BackButton3 backButton { get; set; }
        public ForwardButton forwardButton { get; set; }
        public A11ySkipNavigationButton a11ySkipNavigationButton { get; set; }
    }
}
