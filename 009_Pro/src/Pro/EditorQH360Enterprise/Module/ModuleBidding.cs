using System;
using System.Windows.Controls;

namespace Pro.EditorQH360Enterprise.Module
{
    /// <summary>
    /// 竞价: the bidding library's place in the main window.
    /// </summary>
    public class ModuleBidding : UserControl
    {
        public Grid BiddingContainer { get; } = new Grid();

        /// <summary>
        /// Set by the bidding library: what it does when its module is shown.
        /// </summary>
        public Action Activated;

        public ModuleBidding()
        {
            Content = BiddingContainer;
        }

        /// <summary>
        /// 竞价模块激活: the main window shows the module and tells the bidding library.
        /// </summary>
        public void D_Bidding_Ative()
        {
            Activated?.Invoke();
        }
    }
}
