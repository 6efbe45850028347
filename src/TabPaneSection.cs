/*
 * Writes the opening div of one tab pane, taking its classes from the pane's options and the
 * owning tab's fade setting; the closing markup passed to the base ends that div.
 */
using System.Web.Mvc;
using System.Web.Routing;

namespace WelsaTor
{
    public class TabPaneSection : BstSection
    {
        private ITab _tab;
        public TabPane TabPane { get; set; }

        public TabPaneSection(ITab tab, ViewContext viewContext, TabPane tabPane, string id = null) : base(viewContext, "</div>\r\n")
        {
            if (tab == null)
            {
                // The tab is required because StartHtml asks it whether panes fade.
                throw new System.ArgumentNullException();
            }
            _tab = tab;

            this.TabPane = tabPane;
        }

        public override string StartHtml()
        {
            var cssClass = "tab-pane";

            if ((TabPane.Options & TabPaneOptions.Active) == TabPaneOptions.Active)
            {
                cssClass += " active";
            }
            if (_tab.IsFade())
            {
                cssClass += " fade";
                if ((TabPane.Options & TabPaneOptions.Active) == TabPaneOptions.Active)
                {
                    // Example: an Active pane in a fading tab gets "tab-pane active fade in", and
                    // a pane that is not active gets "tab-pane fade".
                    cssClass += " in";
                }
            }

            var html = "<div ";
            html += HtmlHelpers.BstHelperExtensions.ValuePlusAttribute("class", cssClass, this.TabPane.HtmlAttributes);
            // The id is passed the pane's Id as its default, which is the same id the nav link's
            // href points to.
            html += HtmlHelpers.BstHelperExtensions.AttributeOrDefault(this.TabPane.HtmlAttributes, "id", this.TabPane.Id);
            html += ">\r\n";



            return html;
        }
    }
}
