/*
 * Checks how TabNavSection placement options shape the markup. Below puts the pane content first
 * and writes the tab list at EndSection, and Left, Right or None choose the wrapper's class.
 */
using System.Web.Routing;
using WelsaTor.Example;
using Xunit;

namespace WelsaTor.Tests
{
    public class TabNavTests
    {
        [Fact]
        public void BelowWithFadeWritesListAfterContent()
        {
            var host = new ViewHost();
            // The passed class "wide" is appended after the placement classes, giving "tabbable
            // tabs-below wide".
            var section = new TabNavSection(host.Html, null, "nav", TabNavOptions.Below | TabNavOptions.Fade,
                new RouteValueDictionary { { "class", "wide" } });
            var first = section.TabNav.CreateTabPane("One", TabPaneOptions.Active, null, "p1");
            var menu = section.TabNav.CreateTabPane("Menu", TabPaneOptions.Dropdown | TabPaneOptions.Caret, null, "menu");
            // Giving menu as the parent nests Child in menu's dropdown-menu list; the menu link
            // gets the caret and no pane of its own.
            var child = section.TabNav.CreateTabPane("Child", TabPaneOptions.None, menu, "child");

            // With Below, StartHtml returns only the wrapper and the tab-content opening; the list
            // follows the panes.
            host.Writer.Write(section.StartHtml());
            using (section.TabPane(first))
            {
                host.Writer.Write("one");
            }
            using (section.TabPane(child))
            {
                host.Writer.Write("child");
            }
            section.EndSection();

            // With Fade, the active pane gets "active fade in" and the others just "fade", while
            // the active link's li gets class "active".
            Assert.Equal(
                "<div class=\"tabbable tabs-below wide\" id=\"nav\" >\r\n"
                + "<div class=\"tab-content\">"
                + "<div class=\"tab-pane active fade in\" id=\"p1\" >\r\none</div>\r\n"
                + "<div class=\"tab-pane fade\" id=\"child\" >\r\nchild</div>\r\n"
                + "</div>\r\n"
                + "<ul class=\"nav nav-tabs\">\r\n"
                + "<li class=\"active\"><a href=\"#p1\" data-toggle=\"tab\">One</a></li>\r\n"
                + "<li class=\" dropdown\"><a href=\"#menu\" data-toggle=\"dropdown\">Menu<b class=\"caret\"></b></a>"
                + "<ul class=\"dropdown-menu\">\r\n<li><a href=\"#child\" data-toggle=\"tab\">Child</a></li>\r\n</ul>\r\n</li>\r\n"
                + "</ul>\r\n"
                + "</div>\r\n",
                host.Writer.ToString());
        }

        [Theory]
        [InlineData(TabNavOptions.Left, "tabbable tabs-left")]
        [InlineData(TabNavOptions.Right | TabNavOptions.Fade, "tabbable tabs-right")]
        [InlineData(TabNavOptions.None, "tabbable")]
        public void PlacementGivesItsClass(TabNavOptions options, string cssClass)
        {
            var section = new TabNavSection(new ViewHost().Html, null, "nav", options, null);

            // Fade does not change the wrapper class, so Right | Fade yields only "tabbable
            // tabs-right". StartHtml returns the string instead of writing it.
            Assert.Equal("<div class=\"" + cssClass + "\" id=\"nav\" >\r\n<div class=\"tab-content\">", section.StartHtml());
        }
    }
}
