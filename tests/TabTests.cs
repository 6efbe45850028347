/*
 * Checks TabSection's full output and the scripts and partial rendering of a single pane. The
 * first test writes the list, the panes and the end through the host's writer. The second swaps
 * the global view engines for one that renders any partial as its name and model.
 */
using System.IO;
using System.Web.Mvc;
using WelsaTor.Example;
using Xunit;

namespace WelsaTor.Tests
{
    public class TabTests
    {
        [Fact]
        public void TabSectionWritesListPanesAndEndOnce()
        {
            var host = new ViewHost();
            // A FormContext is set beforehand so the final assertion can check that the same
            // instance is still in place after the section ends.
            var form = host.Html.ViewContext.FormContext = new FormContext();
            var section = new TabSection(host.Html, null, "tabs", TabOptions.Fade, null);
            // The title is HTML-encoded in the link: "A & <B>" is written as "A &amp; &lt;B&gt;".
            var first = section.Tab.CreateTabPane("A & <B>", TabPaneOptions.Active, null, "p1");
            // The pane's own class "wide" follows the pane classes, giving "tab-pane fade wide".
            var wide = section.Tab.CreateTabPane("Two", TabPaneOptions.None, null, "p2", new { @class = "wide" });
            var menu = section.Tab.CreateTabPane("Menu", TabPaneOptions.Dropdown | TabPaneOptions.Caret, null, "menu");
            var child = section.Tab.CreateTabPane("Child", TabPaneOptions.None, menu, "child");
            var named = section.CreateTabPane("named");

            // StartHtml comes after every pane is created, since the list precedes the content and
            // is built from those panes.
            host.Writer.Write(section.StartHtml());
            // Menu is left out because a dropdown parent has a link but no pane body.
            foreach (var pane in new[] { first, wide, child, named })
            {
                using (section.TabPane(pane))
                {
                    host.Writer.Write(pane.Id);
                }
            }
            section.EndSection();
            // Dispose after EndSection; the expected output contains the closing "</div></div>"
            // only once.
            section.Dispose();

            Assert.Equal(
                "<div id=\"tabs\" >\r\n"
                + "<ul class=\"nav nav-tabs\">\r\n"
                + "<li class=\"active\"><a href=\"#p1\" data-toggle=\"tab\">A &amp; &lt;B&gt;</a></li>\r\n"
                + "<li><a href=\"#p2\" data-toggle=\"tab\">Two</a></li>\r\n"
                + "<li class=\" dropdown\"><a href=\"#menu\" data-toggle=\"dropdown\">Menu<b class=\"caret\"></b></a>"
                + "<ul class=\"dropdown-menu\">\r\n<li><a href=\"#child\" data-toggle=\"tab\">Child</a></li>\r\n</ul>\r\n</li>\r\n"
                + "<li><a href=\"#named\" data-toggle=\"tab\">named</a></li>\r\n"
                + "</ul>\r\n"
                + "<div class=\"tab-content\">"
                + "<div class=\"tab-pane active fade in\" id=\"p1\" >\r\np1</div>\r\n"
                + "<div class=\"tab-pane fade wide\" id=\"p2\" >\r\np2</div>\r\n"
                + "<div class=\"tab-pane fade\" id=\"child\" >\r\nchild</div>\r\n"
                + "<div class=\"tab-pane fade\" id=\"named\" >\r\nnamed</div>\r\n"
                + "</div></div>\r\n",
                host.Writer.ToString());
            Assert.Same(form, host.Html.ViewContext.FormContext);
        }

        [Fact]
        public void PaneWritesPartialAndScripts()
        {
            var engine = new PartialEngine();
            // ViewEngines.Engines is process-wide, so this replaces the engines for any later code
            // in the same run.
            ViewEngines.Engines.Clear();
            ViewEngines.Engines.Add(engine);
            var host = new ViewHost();
            host.Html.ViewContext.View = engine;
            // A Tab is built directly, without a section, to test a pane's own helpers.
            var tab = new Tab(host.Html, TabOptions.Fade, "tabs", null);
            var pane = tab.CreateTabPane("One", TabPaneOptions.Active, null, "p1");

            // FromPartial wraps the rendered partial, here "Card of 42", in the pane's div.
            Assert.Equal("<div class=\"tab-pane active fade in\" id=\"p1\">Card of 42</div>",
                pane.FromPartial("Card", 42).ToHtmlString());
            // TabJS toggles the pane as a collapse, while ActivateTabJS shows the tab whose link
            // points at the pane's id.
            Assert.Equal("$('#p1').collapse('toggle');", pane.TabJS().ToHtmlString());
            Assert.Equal("data-toggle=\"collapse\" data-target=\"#p1\" ", pane.ToggleAttr().ToHtmlString());
            Assert.Equal("$('a[href=\"#p1\"]').tab('show');", pane.ActivateTabJS().ToHtmlString());
            Assert.Equal("data-toggle=\"tab\" data-target=\"#p1\" ", pane.ActivateTabAttr().ToHtmlString());
        }

        /// <summary>
        /// Finds every partial view by name and renders it with its model, as the application's
        /// view engine would.
        /// </summary>
        class PartialEngine : IViewEngine, IView
        {
            /// <summary>
            /// Holds the last partial name looked up; Render reads it, so FindPartialView has to
            /// run first.
            /// </summary>
            string _name;

            public ViewEngineResult FindPartialView(ControllerContext controllerContext, string partialViewName, bool useCache)
            {
                _name = partialViewName;
                return new ViewEngineResult(this, this);
            }

            public ViewEngineResult FindView(ControllerContext controllerContext, string viewName, string masterName, bool useCache)
            {
                // Full views are never found: the result carries an empty list of searched
                // locations.
                return new ViewEngineResult(new string[0]);
            }

            public void ReleaseView(ControllerContext controllerContext, IView view)
            {
            }

            public void Render(ViewContext viewContext, TextWriter writer)
            {
                // The model comes from the view data, so a name of "Card" and a model of 42 write
                // "Card of 42".
                writer.Write(_name + " of " + viewContext.ViewData.Model);
            }
        }
    }
}
