/*
 * Renders one HTML element whose tag is the lower-cased name of its type argument, for example
 * <span> for Span, while SimpleText writes only the encoded text. The constructor routes its value
 * to Src for IHtmlSrcElement types and to InnerText otherwise.
 */
using System;
using System.Web;
using System.Web.Routing;

namespace WelsaTor
{
    public class HtmlElement<T> : IHtmlElement, IHtmlString where T : IHtmlElement
    {
        public string Src { get; set; }
        public string InnerText { get; set; }
        public System.Web.Routing.RouteValueDictionary HtmlAttributes { get; set; }

        public HtmlElement(string value = null, RouteValueDictionary htmlAttributes = null)
        {
            this.HtmlAttributes = htmlAttributes;
            var type = typeof(T);
            if (typeof(IHtmlSrcElement).IsAssignableFrom(type))
            {
                this.Src = value;
            }
            else
            {
                this.InnerText = value;
            }
        }

        public string ToHtmlString()
        {
            Type type = typeof(T);
            var isSimple = typeof(SimpleText) == type;

            var html = "";
            if (!isSimple)
            {
                html += "<" + type.Name.ToLower();
                if (!String.IsNullOrEmpty(Src))
                {
                    // Src is written first, attribute-encoded and ahead of the other attributes;
                    // an empty Src writes no src attribute.
                    html += " src=\"" + HttpUtility.HtmlAttributeEncode(Src) + "\"";
                }
                html += HtmlHelpers.BstHelperExtensions.HtmlFromAttributes(HtmlAttributes) + ">";
            }

            // For a src element InnerText is null and adds nothing, so only the open and close
            // tags are written.
            html += HttpUtility.HtmlEncode(InnerText);

            if (!isSimple)
            {
                html += "</" + type.Name.ToLower() + ">";
            }
            return html;
        }
    }
}
