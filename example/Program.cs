/*
 * Builds a tab section, a nav-tab section, a show/hide toggler and an image container over one
 * ViewHost, and prints the HTML they write. Each section's StartHtml string is written to the
 * host's writer, each pane's using block writes that pane's body, and EndSection writes the
 * closing markup to the same writer.
 */
using System;
using System.Web;

namespace WelsaTor.Example
{
    /// <summary>
    /// Uses the library as a view would and prints the HTML it writes.
    /// </summary>
    class Program
    {
        static void Main()
        {
            var host = new ViewHost();
            var html = host.Html;
            var writer = host.Writer;

            // Panes must be created before StartHtml, because a TabSection writes its tab list
            // ahead of the pane bodies and builds that list from the panes that exist.
            var tabSection = new TabSection(html, null, "tabs", TabOptions.Fade, null);
            var home = tabSection.Tab.CreateTabPane("Home", TabPaneOptions.Active);
            var more = tabSection.Tab.CreateTabPane("More", TabPaneOptions.Dropdown | TabPaneOptions.Caret);
            // Passing more as the parent puts News inside More's dropdown menu; More itself gets
            // no pane body.
            var news = tabSection.Tab.CreateTabPane("News", TabPaneOptions.None, more);
            writer.Write(tabSection.StartHtml());
            using (tabSection.TabPane(home)) { writer.Write("Welcome"); }
            using (tabSection.TabPane(news)) { writer.Write("No news"); }
            tabSection.EndSection();

            var tabNavSection = new TabNavSection(html, null, "nav", TabNavOptions.Left, null);
            var first = tabNavSection.TabNav.CreateTabPane("First", TabPaneOptions.Active);
            // With a single string, the pane takes "second" as both its id and its link text.
            var second = tabNavSection.CreateTabPane("second");
            writer.Write(tabNavSection.StartHtml());
            using (tabNavSection.TabPane(first)) { writer.Write("One"); }
            using (tabNavSection.TabPane(second)) { writer.Write("Two"); }
            tabNavSection.EndSection();

            var toggler = new VisiToggler(new HtmlString("Details"), "details", VisiOptions.SlideToggle | VisiOptions.HiddenByDefault, null);
            // The using block ends the section when it is disposed, instead of a call to
            // EndSection.
            using (var visiSection = new VisiTogglerSection(html, toggler, null))
            {
                // StartHtml writes the toggler's link and then opens the hidden div that holds the
                // text.
                writer.Write(visiSection.StartHtml());
                writer.Write("Hidden details");
            }

            var container = new HtmlContainer<Div>(html, "Gallery");
            // The "~/" path is resolved under ViewHost.ApplicationPath into the img's src.
            container.Add<Img>("~/img/a.png", new { alt = "A" });
            // A string added with attributes is written as a span with those attributes.
            container.Add("caption", new { @class = "caption" });
            writer.Write(container.ToHtmlString());

            Console.WriteLine(writer.ToString());
        }
    }
}
