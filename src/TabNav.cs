/*
 * Uses the same model as Tab, but the tab strip can be placed above, below, left or right of its
 * content. TabNavSection opens a "tabbable" div with a placement class, writes the nav list using
 * the shared TabSection.TabPaneList, and opens the tab-content div. For Below, StartHtml leaves
 * the list out and EndHtml writes it after the content div closes. Each pane is written through
 * TabPane, which sends the pane's opening div straight to the view writer.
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
    /// Defines the navigation tab, its tabpane, and its other settings
    /// </summary>
    public class TabNav : ITab
    {
        public HtmlHelper HtmlHelper { get; private set; }
        public string Id { get; set; }
        public TabNavOptions Options { get; set; }
        public RouteValueDictionary HtmlAttributes { get; set; }      

        /// <summary>
        /// Read by TabSection.TabPaneList, which uses each pane's ParentTabPane to build the
        /// nesting.
        /// </summary>
        public readonly List<TabPane> TabPanes = new List<TabPane>();

        public TabNav(HtmlHelper htmlHelper, TabNavOptions options, string id, RouteValueDictionary htmlAttributes)
        {
            this.HtmlHelper = htmlHelper;
            this.Options = options;
            this.HtmlAttributes = htmlAttributes;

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
            // Fade is bit 5 (value 32), which lies above every placement value, so Left|Fade still
            // reads as faded.
            return (Options & TabNavOptions.Fade) == TabNavOptions.Fade;
        }

        public TabPane CreateTabPane(string caption, TabPaneOptions options = TabPaneOptions.None, TabPane parentTabPane = null,  string id = null, Object htmlAttributes = null)
        {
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
            // Follows the same rules as Tab.CreateTabPane: a null parent gives a top-level tab,
            // and a pane parent puts the new pane in that tab's dropdown menu.
            tabPane.ParentTabPane = parentTabPane;
            TabPanes.Add(tabPane);

            return tabPane;
        }
    }

    /// <summary>
    /// Not marked as flags: placements are plain values 0 to 4, and Fade is bit 5 so it stays clear
    /// of them and can be combined with a placement; TabNavSection masks it off to find the
    /// placement.
    /// </summary>
    public enum TabNavOptions
    {
        None = 0,
        Above = 1,
        Below = 2,
        Left = 3,
        Right = 4,

        Fade = 1 << 5
    }

    /// <summary>
    /// Lets TabPane and TabPaneSection work with either Tab or TabNav, since they need only the
    /// helper and the fade setting.
    /// </summary>
    public interface ITab
    {
        HtmlHelper HtmlHelper { get; }
        bool IsFade();
    }

    public class TabNavSection : BstSection
    {
        HtmlHelper _htmlHelper = null;

        public TabNav TabNav { get; set; }

        public TabNavSection(HtmlHelper htmlHelper, TabNav tabNav, string id, TabNavOptions options, RouteValueDictionary htmlAttributes) 
            : base(htmlHelper.ViewContext, "</div>\r\n")
        {
            // As in TabSection, a supplied TabNav keeps its options and id, and its attributes
            // change only when new ones are passed.
            if (tabNav != null)
            {
                this.TabNav = tabNav;
                if (htmlAttributes != null)
                {
                    this.TabNav.HtmlAttributes = htmlAttributes;
                }
            }
            else
            {
                this.TabNav = new TabNav(htmlHelper, options, id, htmlAttributes);
            }
            
            _htmlHelper = htmlHelper;
        }

        private TabNavOptions Placement
        {
            // Example: Left|Fade is 3|32 = 35, and 35 & ~32 = 3, which is Left.
            get { return TabNav.Options & ~TabNavOptions.Fade; }
        }

        /// <summary>
        /// Written as in Tab: a Dropdown pane's li gets the "dropdown" class and its link
        /// data-toggle="dropdown".
        /// </summary>
        private string TabPaneList()
        {
            return TabSection.TabPaneList(TabNav.TabPanes);
        }

        public override string StartHtml()
        {
            // For Below, EndHtml writes the list instead, so the tabs follow the content.
            var html = (Placement == TabNavOptions.Below) ? "" : TabPaneList();

            var cssClass = "tabbable";

            var htmlResult = "<div ";

            // None and Above add no placement class and keep the list on top.
            if (Placement == TabNavOptions.Below)
            {
                cssClass += " tabs-below";
            }
            else if (Placement == TabNavOptions.Left)
            {
                cssClass += " tabs-left";
            }
            else if (Placement == TabNavOptions.Right)
            {
                cssClass += " tabs-right";
            }

            // The class value is built by ValuePlusAttribute from cssClass and the tab's
            // attributes, and the id is passed TabNav.Id as its default.
            htmlResult +=
                HtmlHelpers.BstHelperExtensions.ValuePlusAttribute("class", cssClass, this.TabNav.HtmlAttributes)
                + HtmlHelpers.BstHelperExtensions.AttributeOrDefault(this.TabNav.HtmlAttributes, "id", this.TabNav.Id)
                + ">\r\n"
                + html
                + "<div class=\"tab-content\">";

            return htmlResult;
        }

        protected override string EndHtml()
        {
            // Closes the tab-content div opened by StartHtml.
            var htmlResult = "</div>\r\n";
            if (Placement == TabNavOptions.Below)
            {
                // For Below, the output looks like "</div>\r\n<ul class="nav nav-tabs">…", so the
                // tab strip comes after the content.
                htmlResult += TabPaneList();
            }
            return htmlResult;
        }

        /// <summary>
        /// Works like TabSection.TabPane; the pane's fade class comes from this TabNav.
        /// </summary>
        public TabPaneSection TabPane(TabPane tabPane, Object htmlAttributes = null)
        {
            if (htmlAttributes != null)
            {
                tabPane.HtmlAttributes = HtmlHelper.AnonymousObjectToHtmlAttributes(htmlAttributes);
            }
            TabPaneSection tabPaneSection = new TabPaneSection(TabNav, _htmlHelper.ViewContext, tabPane);
            _htmlHelper.ViewContext.Writer.Write(tabPaneSection.StartHtml());
            return tabPaneSection;
        }

        public TabPane CreateTabPane(string id = null)
        {
            // The id is both the pane's id and its caption.
            return TabNav.CreateTabPane(id, TabPaneOptions.None, null, id);
        }
    }
}
