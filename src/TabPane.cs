using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using System.Web.Routing;

namespace WelsaTor
{
    /// <summary>
    /// A single pane; its Id is used both as the element id and as the link target "#Id".
    /// </summary>
    public class TabPane
    {
        private readonly ITab _tab;
        public string Id { get; set; }
        public IHtmlString Caption { get; set; }
        public TabPaneOptions Options { get; set; }
        public TabPane ParentTabPane { get; set; }
        public RouteValueDictionary HtmlAttributes { get; set; }      

        public TabPane(ITab tab, IHtmlString caption, TabPaneOptions options, string id, RouteValueDictionary htmlAttributes)
        {
            this.Caption = caption;
            this.Options = options;
            this.HtmlAttributes = htmlAttributes;
            _tab = tab;
            // Null, empty or whitespace ids get a fresh id, so every pane always has a usable id.
            if (String.IsNullOrWhiteSpace(id))
            {
                this.Id = Guid.NewGuid().ToString("N"); // generates a 32 digit hex. Those are valid within ids
            }
            else
            {
                this.Id = id;
            }
        }

        /// <summary>
        /// The javascript to toggle this section
        /// <a href="#" onclick="@myPane.TabJS() return false;">Toggle</a>
        /// </summary>
        public MvcHtmlString TabJS(string action = "toggle")
        {
            // The action is put into the script as it is, e.g. "show", "hide" or "toggle".
            var js = "$('#" + this.Id + "').collapse('" + action + "');";
            return new MvcHtmlString(js);
        }

        public MvcHtmlString ToggleAttr()
        {
            var s = "data-toggle=\"collapse\" data-target=\"#" + this.Id + "\" ";
            return new MvcHtmlString(s);
        }

        /// <summary>
        /// Create the html of the tab pane with a partial view as its content
        /// </summary>
        public MvcHtmlString FromPartial(string partialName, Object model = null, System.Web.Mvc.ViewDataDictionary viewData = null, Object htmlAttributes = null)
        {
            // Same classes as TabPaneSection: "in" makes an active faded pane visible at once.
            var result = "<div class=\"tab-pane";
            if ((Options & TabPaneOptions.Active) == TabPaneOptions.Active)
            {
                result += " active";
            }
            if (_tab.IsFade())
            {
                result += " fade";
                if ((Options & TabPaneOptions.Active) == TabPaneOptions.Active)
                {
                    result += " in";
                }
            }
            result += "\" id=\"" + Id + "\">";
            result += _tab.HtmlHelper.Partial(partialName, model, viewData).ToHtmlString();            
            result += "</div>";

            return new MvcHtmlString(result);
        }

        /// <summary>
        /// Calls the tab show/hide action on load (will show the tab and the start)
        /// </summary>
        public MvcHtmlString ActivateTabJS(string action = "show")
        {
            // Selects the nav link that points at this pane, so the pane must have been listed in
            // a nav for this to act.
            var js = "$('a[href=\"#" + this.Id + "\"]').tab('" + action + "');";
            return new MvcHtmlString(js);
        }

        public MvcHtmlString ActivateTabAttr()
        {
            var s = "data-toggle=\"tab\" data-target=\"#" + this.Id + "\" ";
            return new MvcHtmlString(s);
        }
    }
}
