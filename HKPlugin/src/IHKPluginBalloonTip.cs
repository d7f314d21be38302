/*
 * Describes balloon tips that plugins can queue. balloonTipInfo carries the icon, title, text, a
 * click callback with its argument object, and a shown flag. A plugin implementing
 * IHKPluginBalloonTip is given an AddBalloonTipFunction through AddBalloonTipList and calls it to
 * submit items.
 */
using System.Windows.Forms;

namespace HKPlugin
{
    /// <summary>
    /// Every field except the shown flag is set once in the constructor and exposed read-only.
    /// </summary>
    public class balloonTipInfo
    {
        private ToolTipIcon m_balloonTipIcon;
        private string m_balloonTipTitle = "";
        private string m_balloonTipText = "";
        private BalloonClicked m_balloonTipClicked;
        private IBalloonClickedArgs m_balloonTipClickedArgs;
        /// <summary>
        /// The only mutable state; it stays false until set through IsShown.
        /// </summary>
        private bool m_shown;

        public balloonTipInfo(ToolTipIcon icon, string title, string text, BalloonClicked clicked, IBalloonClickedArgs args)
        {
            this.m_balloonTipIcon = icon;
            this.m_balloonTipTitle = title;
            this.m_balloonTipText = text;
            this.m_balloonTipClicked = clicked;
            this.m_balloonTipClickedArgs = args;
        }

        public ToolTipIcon BalloonTipIcon
        {
            get { return m_balloonTipIcon; }
        }

        public string BalloonTitle
        {
            get { return m_balloonTipTitle; }
        }

        public string BalloonText
        {
            get { return m_balloonTipText; }
        }

        public BalloonClicked BalloonClickedFunction
        {
            get { return m_balloonTipClicked; }
        }
        public IBalloonClickedArgs BalloonClickedArgs
        {
            get { return this.m_balloonTipClickedArgs; }
        }

        public bool IsShown
        {
            get { return this.m_shown; }
            set { this.m_shown = value; }
        }
    }

    /// <summary>
    /// Called with the args object stored alongside the tip.
    /// </summary>
    public delegate void BalloonClicked(IBalloonClickedArgs args);
    public delegate void AddBalloonTipFunction(balloonTipInfo item);

    public interface IHKPluginBalloonTip : IHKPlugin
    {
        AddBalloonTipFunction AddBalloonTipList { get; set; }
    }
}
