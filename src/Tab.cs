/*
 * Models a Bootstrap-style tab set and writes it out. A Tab collects panes through CreateTabPane,
 * each one optionally placed under a parent pane to form a dropdown. TabSection's StartHtml opens
 * an outer div, writes the nav list built from those panes and opens the tab-content div; each
 * TabPane call then writes one pane's opening div straight to the view writer. The closing markup
 * passed to the base closes both divs. The list is built when StartHtml runs, so a pane must be
 * created before then to be listed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using System.Web.Routing;

namespace WelsaTor
{
    /// <summary>
    /// Defines the Tab, its tab panes, and its other settings
    /// </summary>
    public class Tab : ITab
    {
        public HtmlHelper HtmlHelper { get; private set; }
        public string Id { get; set; }
        public TabOptions Options { get; set; }
        public RouteValueDictionary HtmlAttributes { get; set; }      

        /// <summary>
        /// Panes are kept in creation order, and TabPaneList writes them in that order, nesting
        /// each child under its parent.
        /// </summary>
        public readonly List<TabPane> TabPanes = new List<TabPane>();

        public Tab(HtmlHelper htmlHelper, TabOptions options, string id, RouteValueDictionary htmlAttributes)
        {
            this.HtmlHelper = htmlHelper;
            this.Options = options;
            this.HtmlAttributes = htmlAttributes;

            // A blank or whitespace-only id is replaced by a fresh GUID, so the tab always has a
            // usable id.
            if (String.IsNullOrWhiteSpace(id))
            {
                this.Id = Guid.NewGuid().ToString("N"); // generates a 32 digit hex. Those are valid within ids
            }
            else
            {
                this.Id = id;
            }
        }

        public bool IsFade()
        {
            // Tests bit 3 (value 8) alone, so Fade can be combined with other bits.
            return (Options & TabOptions.Fade) == TabOptions.Fade;
        }

        public TabPane CreateTabPane(string caption, TabPaneOptions options = TabPaneOptions.None, TabPane parentTabPane = null, string id = null, Object htmlAttributes = null)
        {
            // Plain-text captions are encoded here; the IHtmlString overload stores its caption as
            // given, and TabPaneList writes it unencoded.
            return CreateTabPane(new MvcHtmlString(HttpUtility.HtmlEncode(caption)), options, parentTabPane, id, htmlAttributes);
        }

        public TabPane CreateTabPane(IHtmlString caption, TabPaneOptions options = TabPaneOptions.None, TabPane parentTabPane = null,  string id = null, Object htmlAttributes = null)
        {
            RouteValueDictionary finalHtmlAttributes = null;
            if (htmlAttributes != null)
            {
               finalHtmlAttributes = HtmlHelper.AnonymousObjectToHtmlAttributes(htmlAttributes);
            }

            var tabPane = new TabPane(this, caption, options, id, finalHtmlAttributes);
            // The parent is matched by reference in TabPaneList. A null parent makes a top-level
            // tab; a pane as parent puts the new pane in that pane's dropdown menu.
            tabPane.ParentTabPane = parentTabPane;
            TabPanes.Add(tabPane);
            
            return tabPane;
        }
    }

    [Flags]
    public enum TabOptions
    {
        None = 0,

        Fade = 1 << 3
    }

    [Flags]
    public enum TabPaneOptions
    {
        None     = 0,
        Active   = 1 << 0,
        Dropdown = 1 << 1,
        Caret    = 1 << 2
    }

    public class TabSection : BstSection
    {
        HtmlHelper _htmlHelper = null;

        public Tab Tab { get; set; }

        public TabSection(HtmlHelper htmlHelper, Tab tab, string id, TabOptions options, RouteValueDictionary htmlAttributes) 
            : base(htmlHelper.ViewContext, "</div></div>\r\n")
        {
            if (tab != null)
            {
                this.Tab = tab;
                // An existing tab keeps its own attributes unless new ones are given; the id and
                // options arguments are not applied to it.
                if (htmlAttributes != null)
                {
                    this.Tab.HtmlAttributes = htmlAttributes;
                }
            }
            else
            {
                this.Tab = new Tab(htmlHelper, options, id, htmlAttributes);
            }
            
            _htmlHelper = htmlHelper;
        }

        internal static string TabPaneList(List<TabPane> tabPanes, TabPane parentTabPane = null)
        {
            // Each call scans the whole list for the direct children of parentTabPane and recurses
            // into each of them. When nothing matches, the result is an empty string rather than
            // an empty ul.
            var list = tabPanes.Where(w => w.ParentTabPane == parentTabPane);
            var result = "";

            if (list.Any())
            {
                // The top level is the tab strip, and every deeper level is a dropdown menu.
                result = "<ul class=\"" + (parentTabPane == null ? "nav nav-tabs" : "dropdown-menu" ) + "\">\r\n";

                foreach (var tabPane in list)
                {
                    var isDropdown = (tabPane.Options & TabPaneOptions.Dropdown) == TabPaneOptions.Dropdown;
                    result += "<li";

                    // Example: Active|Dropdown gives class="active dropdown", while a pane with
                    // neither flag gets no class attribute.
                    if ((tabPane.Options & TabPaneOptions.Active) == TabPaneOptions.Active || isDropdown)
                    {
                        result += " class=\"";
                        if ((tabPane.Options & TabPaneOptions.Active) == TabPaneOptions.Active)
                        {
                            result += "active";
                        }
                        if (isDropdown)
                        {
                            result += " dropdown";
                        }
                        result += "\"";
                    }
                    // The link targets the pane id; dropdown tabs toggle their menu instead of
                    // switching to a pane. The caption is written without encoding.
                    result += "><a href=\"#" + tabPane.Id + "\" data-toggle=\"" + (isDropdown ? "dropdown" : "tab") + "\">" + tabPane.Caption.ToHtmlString();
                    if ((tabPane.Options & TabPaneOptions.Caret) == TabPaneOptions.Caret)
                    {
                        result += "<b class=\"caret\"></b>";
                    }
                    result += "</a>";

                    // Child panes are listed inside this li, after the link.
                    result += TabPaneList(tabPanes, tabPane);

                    result += "</li>\r\n";
                }

                result += "</ul>\r\n";
            }
            return result;
        }

        public override string StartHtml()
        {
            // The list is built from the panes that exist at this moment.
            var html = TabPaneList(Tab.TabPanes);

            // The id and class come from AttributeOrDefault, with Tab.Id and null passed as the
            // defaults.
            return "<div " 
                + HtmlHelpers.BstHelperExtensions.AttributeOrDefault(Tab.HtmlAttributes, "id", this.Tab.Id)
                + HtmlHelpers.BstHelperExtensions.AttributeOrDefault(Tab.HtmlAttributes, "class", null) 
                + ">\r\n" 
                + html 
                + "<div class=\"tab-content\">";
        }

        /// <summary>
        /// Writes the pane's opening div to the view at once and returns the section that closes
        /// it; any attributes given here replace the pane's own.
        /// </summary>
        public TabPaneSection TabPane(TabPane tabPane, Object htmlAttributes = null)
        {
            if (htmlAttributes != null)
            {
                tabPane.HtmlAttributes = HtmlHelper.AnonymousObjectToHtmlAttributes(htmlAttributes);
            }
            TabPaneSection tabPaneSection = new TabPaneSection(Tab, _htmlHelper.ViewContext, tabPane);
            _htmlHelper.ViewContext.Writer.Write(tabPaneSection.StartHtml());
            return tabPaneSection;
        }

        public TabPane CreateTabPane(string id = null)
        {
            // The id is both the pane's id and its caption.
            return Tab.CreateTabPane(id, TabPaneOptions.None, null, id);
        }
    }
}
