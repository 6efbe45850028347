/*
 * Builds nested HTML from code. A container writes an optional wrapper tag, then its own encoded
 * text, then each added child in the order it was added. The Add overloads wrap their input in
 * HtmlElement instances and return the container, so calls can be chained. The tag name is the
 * generic type argument's name in lower case, and a SimpleContainer writes no wrapper tag at all.
 * The helper kept from construction is used only to resolve app-relative src values.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace WelsaTor
{
    /// <summary>
    /// Wraps a list of html tags into one
    /// </summary>
    /// <typeparam name="T">The type of the parent tag e.g. Div. For SimpleContainer no parent tag is written</typeparam>
    public class HtmlContainer<T> : IHtmlContainer, IHtmlElement, IHtmlString where T : IHtmlContainer
    {
        /// <summary>
        /// Kept only for Add&lt;E&gt;, which needs its ViewContext to build a UrlHelper.
        /// </summary>
        HtmlHelper _htmlHelper = null;
        /// <summary>
        /// Created on the first Add and null until then; ToHtmlString skips it while it is null.
        /// </summary>
        List<IHtmlElement> _attachedElements = null;

        public string InnerText { get; set; }
        public System.Web.Routing.RouteValueDictionary HtmlAttributes { get; set; }
        

        public HtmlContainer(HtmlHelper htmlHelper, string value = null, RouteValueDictionary htmlAttributes = null)
        {
            _htmlHelper = htmlHelper;
            InnerText = value;
            HtmlAttributes = htmlAttributes;
        }

        public string ToHtmlString()
        {
            Type type = typeof(T);
            // This is an exact type match, so a type derived from SimpleContainer would still get
            // a tag.
            var isSimple = typeof(SimpleContainer) == type;

            var sb = new StringBuilder();
            if (!isSimple)
            {
                // For a T named Div this opens "<div", followed by the attribute text from
                // HtmlFromAttributes.
                sb.Append("<" + type.Name.ToLower() + HtmlHelpers.BstHelperExtensions.HtmlFromAttributes(HtmlAttributes) + ">");
            }

            if (!String.IsNullOrEmpty(InnerText))
            {
                // The text is encoded, so "a<b" is written as "a&lt;b"; the container's own text
                // comes before any child.
                sb.Append(HttpUtility.HtmlEncode(InnerText));
            }

            if (_attachedElements != null)
            {
                foreach (var attachedElement in _attachedElements)
                {
                    // Each child writes itself, and since a container is also an IHtmlElement,
                    // containers can be nested inside one another.
                    sb.Append(attachedElement.ToHtmlString());
                }
            }

            if (!isSimple)
            {
                sb.Append("</" + type.Name.ToLower() + ">");
            }
            return sb.ToString();
        }
        
        public IHtmlContainer Add(IHtmlElement element)
        {
            if (_attachedElements == null)
            {
                _attachedElements = new List<IHtmlElement>();
            }
            _attachedElements.Add(element);
            return this;
        }

        public IHtmlContainer Add(string text, Object htmlAttributes = null)
        {
            if (_attachedElements == null)
            {
                _attachedElements = new List<IHtmlElement>();
            }

            RouteValueDictionary htmlFinalAttributes = null;
            if (htmlAttributes != null)
            {
                htmlFinalAttributes = HtmlHelper.AnonymousObjectToHtmlAttributes(htmlAttributes);
            }

            // Attributes decide the wrapper. With any attributes the text becomes a span that
            // carries them; without, it becomes SimpleText and is written bare, so Add("Hi") adds
            // just "Hi".
            if (htmlFinalAttributes != null)
            {
                _attachedElements.Add(new HtmlElement<Span>(text, htmlFinalAttributes));
            }
            else
            {
                _attachedElements.Add(new HtmlElement<SimpleText>(text, null)); // this way we do not wrap the text in any html tags
            }

            return this;
        }

        public IHtmlContainer Add<E>(string value = null, Object htmlAttributes = null) where E : IHtmlElement
        {
            RouteValueDictionary htmlFinalAttributes = null;
            if (htmlAttributes != null)
            {
                htmlFinalAttributes = HtmlHelper.AnonymousObjectToHtmlAttributes(htmlAttributes);
            }

            var elementType = typeof(E);
            // Elements that carry a src have their value resolved as an app-relative url, so
            // "~/img/a.png" becomes a path under the application root; no value means no src.
            if (typeof(IHtmlSrcElement).IsAssignableFrom(elementType) && !String.IsNullOrEmpty(value))
            {
                var urlHelper = new UrlHelper(_htmlHelper.ViewContext.RequestContext);
                value = urlHelper.Content(value); // a bug in MVC it does not map ~ by default
            }
            // HtmlElement stores the value in Src for src types and in InnerText for all others.
            var element = new HtmlElement<E>(value, htmlFinalAttributes);

            return Add(element);
        }
    }

    /// <summary>
    /// Every Add returns the container itself so that further Add calls can follow.
    /// </summary>
    public interface IHtmlContainer : IHtmlElement, IHtmlString
    {
        IHtmlContainer Add(IHtmlElement element);

        IHtmlContainer Add(string text, Object htmlAttributes = null);

        IHtmlContainer Add<E>(string value = null, Object htmlAttributes = null) where E : IHtmlElement;
    }
}
