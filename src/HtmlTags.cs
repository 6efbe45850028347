using System.Web.Mvc;

namespace WelsaTor
{
    /// <summary>
    /// Text with no tag of its own.
    /// </summary>
    public class SimpleText : HtmlElement<SimpleText>
    {
    }

    public class Span : HtmlElement<Span>
    {
    }

    public class Img : HtmlElement<Img>, IHtmlSrcElement
    {
    }

    /// <summary>
    /// A container that writes no tag of its own.
    /// </summary>
    public class SimpleContainer : HtmlContainer<SimpleContainer>
    {
        public SimpleContainer(HtmlHelper htmlHelper) : base(htmlHelper)
        {
        }
    }

    public class Div : HtmlContainer<Div>
    {
        public Div(HtmlHelper htmlHelper) : base(htmlHelper)
        {
        }
    }
}
