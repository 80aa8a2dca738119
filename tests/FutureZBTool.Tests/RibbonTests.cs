/*
 * Drives the main window's ribbon as a mouse would. A helper calls Control's protected mouse-down
 * and mouse-up handlers through reflection. The test clicks the centre of one panel on an open
 * project, then checks three things: the panel's only button is checked, the matching tab page is
 * selected and the state object has moved to the matching state.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BelleTix;
using Xunit;

namespace FutureZBTool.Tests
{
    public class RibbonTests
    {
        /// <summary>Presses and releases the left button at p, as the mouse does.</summary>
        private static void ClickAt(Control control, Point p)
        {
            // One click with a wheel delta of 0, and the same arguments for press and release, so
            // both land on the same point.
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0);
            BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
            // OnMouseDown and OnMouseUp are protected, hence the NonPublic lookup on Control;
            // invoking them directly needs no real input device or focus.
            typeof(Control).GetMethod("OnMouseDown", flags).Invoke(control, new object[] { e });
            typeof(Control).GetMethod("OnMouseUp", flags).Invoke(control, new object[] { e });
        }

        [Fact]
        public void ClickOnAStepButtonOfTheMainWindowRunsItsStep()
        {
            ZBMainForm form = StepTests.NewProject(); // the step tabs are there only while a project is open
            try
            {
                // The tab is made active before the panel's bounds are read, so the point is taken
                // on the tab the ribbon shows.
                form.ribbon1.ActiveTab = form.ZbInfoTab;
                Rectangle r = form.flszPanel.ContentBounds;

                // Integer centre of the bounds: a panel at X=100 with Width=60 is clicked at
                // X=130.
                ClickAt(form.ribbon1, new Point(r.X + r.Width / 2, r.Y + r.Height / 2));

                RibbonButton flszButton = (RibbonButton)form.flszPanel.Items.Single();
                Assert.Equal("招标费率查看", flszButton.Text);
                Assert.True(flszButton.Checked);
                Assert.Same(form.ZBFLTAB, form.MainTab.SelectedTab);
                Assert.Equal(SysState.ZBFL, form.State_obj.CurrentState);
            }
            finally
            {
                // Disposed in finally so the window goes away even when an assert fails.
                form.Dispose();
            }
        }
    }
}
