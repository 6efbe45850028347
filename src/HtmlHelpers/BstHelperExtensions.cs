using System;
using System.Web;
using System.Web.Routing;

namespace WelsaTor.HtmlHelpers
{
    /// <summary>
    /// Writes html attributes for the bootstrap sections. ValuePlusAttribute and AttributeOrDefault
    /// end in a space, so their results can be joined with nothing between them.
    /// </summary>
    public static class BstHelperExtensions
    {
        /// <summary>
        /// Each attribute as ' name="value"', with a leading space; empty for null.
        /// </summary>
        public static string HtmlFromAttributes(RouteValueDictionary htmlAttributes)
        {
            var html = "";
            if (htmlAttributes != null)
            {
                foreach (var attribute in htmlAttributes)
                {
                    html += " " + attribute.Key + "=\"" + HttpUtility.HtmlAttributeEncode(Convert.ToString(attribute.Value)) + "\"";
                }
            }
            return html;
        }

        /// <summary>
        /// The attribute with the given value, followed by the same-named attribute's value when
        /// htmlAttributes has one (e.g. a class passed in is added to the given classes).
        /// </summary>
        public static string ValuePlusAttribute(string name, string value, RouteValueDictionary htmlAttributes)
        {
            if (htmlAttributes != null && htmlAttributes.ContainsKey(name))
            {
                value += " " + Convert.ToString(htmlAttributes[name]);
            }
            return name + "=\"" + HttpUtility.HtmlAttributeEncode(value) + "\" ";
        }

        /// <summary>
        /// The attribute taken from htmlAttributes, else with the default value; nothing when there
        /// is neither.
        /// </summary>
        public static string AttributeOrDefault(RouteValueDictionary htmlAttributes, string name, string defaultValue)
        {
            var value = defaultValue;
            if (htmlAttributes != null && htmlAttributes.ContainsKey(name))
            {
                value = Convert.ToString(htmlAttributes[name]);
            }
            return value == null ? "" : name + "=\"" + HttpUtility.HtmlAttributeEncode(value) + "\" ";
        }
    }
}
