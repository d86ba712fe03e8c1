/*
 * Walks ConfigFormHost's pages with Next and Back. The tests check that only one page panel is
 * visible at a time, that each visible panel fits in the client area above the topmost button, and
 * that Save succeeds.
 */
using System.Linq;
using Net2MgrBase.Controller;
using Xunit;

namespace Tests
{
    public class ConfigFormTests
    {
        [Fact]
        public void FormOpensWithItsSixPagesAndMovesThroughThem()
        {
            using (var config = new ConfigHost())
            {
                config.Form.Show();
                var seen = new System.Collections.Generic.List<I_Controller> { config.Form.CurrentPage };
                // Six Next calls record seven pages, of which six are distinct, so one page is
                // recorded twice.
                for (int i = 0; i < 6; i++)
                {
                    config.Form.Next();
                    seen.Add(config.Form.CurrentPage);
                }
                Assert.Equal(6, seen.Distinct().Count());
                Assert.Equal(1, config.Form.Controls.OfType<System.Windows.Forms.UserControl>().Count(panel => panel.Visible));
                config.Form.Back();
                // One Back from where the walk ended gives the page recorded fifth.
                Assert.Same(seen[4], config.Form.CurrentPage);
                Assert.True(config.Form.Save());
            }
        }

        [Fact]
        public void EveryPageLiesInsideTheWindowAboveTheButtons()
        {
            using (var config = new ConfigHost())
            {
                config.Form.Show();
                // The smallest Top among the buttons is the line every panel's bottom must stay
                // above.
                int buttonsTop = config.Form.Controls.OfType<System.Windows.Forms.Button>().Min(button => button.Top);
                for (int i = 0; i < 6; i++)
                {
                    var panel = config.Form.Controls.OfType<System.Windows.Forms.UserControl>().Single(control => control.Visible);
                    Assert.True(config.Form.ClientRectangle.Contains(panel.Bounds), panel.GetType().Name + " " + panel.Bounds);
                    Assert.True(panel.Bottom <= buttonsTop, panel.GetType().Name + " " + panel.Bounds);
                    config.Form.Next();
                }
            }
        }
    }
}
