/*
 * Checks the layout of a TileBoardForm built with a null argument by walking its whole control
 * tree recursively.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace App.Tests
{
    public sealed class TileBoardFormTests
    {
        [Fact]
        public void EveryControlLiesInsideItsParent_AndOverlapsNoSibling()
        {
            using (var form = new TileBoardForm(null))
            {
                AssertLaidOut(form);
            }
        }

        private static void AssertLaidOut(Control parent)
        {
            Control[] children = parent.Controls.Cast<Control>().ToArray();
            foreach (Control child in children)
            {
                // A child's Bounds are in its parent's client coordinates, so the parent's client
                // area is taken from the origin.
                Assert.True(new Rectangle(Point.Empty, parent.ClientSize).Contains(child.Bounds), child.Name + " lies outside " + parent.Name);
                // IntersectsWith needs a real overlap, so siblings that only share an edge pass.
                Assert.DoesNotContain(children, other => other != child && other.Bounds.IntersectsWith(child.Bounds));
                AssertLaidOut(child);
            }
        }
    }
}
