/*
 * Checks that a div container writes its attributes and encoded own text, then each added element
 * in the order added.
 */
using System.Web.Routing;
using WelsaTor.Example;
using Xunit;

namespace WelsaTor.Tests
{
    public class HtmlContainerTests
    {
        [Fact]
        public void DivWritesItsTextAndElementsInOrder()
        {
            var host = new ViewHost();
            // The own text is HTML-encoded, so "<text>" comes out as "&lt;text&gt;".
            var div = new HtmlContainer<Div>(host.Html, "Own <text>", new RouteValueDictionary { { "id", "box" } });
            // Each Add returns the container for chaining; a bare string is written as plain text,
            // and a string with attributes as a span.
            div.Add(new HtmlElement<Span>("a & b", new RouteValueDictionary { { "title", "t" } }))
                .Add("plain")
                .Add("styled", new { @class = "note" })
                .Add<Img>("~/img/a.png");

            Assert.Equal(
                "<div id=\"box\">Own &lt;text&gt;<span title=\"t\">a &amp; b</span>plain<span class=\"note\">styled</span>"
                + "<img src=\"/app/img/a.png\"></img></div>",
                div.ToHtmlString());
        }
    }
}
