using System;
using System.Web;

namespace WelsaTor
{
    /// <summary>
    /// An element that writes itself as html; ToHtmlString comes from IHtmlString.
    /// </summary>
    public interface IHtmlElement : IHtmlString
    {
    }

    /// <summary>
    /// An element whose value is written as its src attribute.
    /// </summary>
    public interface IHtmlSrcElement : IHtmlElement
    {
    }

    [Flags]
    public enum AccordionGroupOptions
    {
        None   = 0,
        /// <summary>
        /// At most one group per accordion should have In.
        /// </summary>
        In     = 1 << 0 // the group is preselected and its content visible (only one In per Accordion allowed)
    }

    [Flags]
    public enum CarouselItemOptions
    {
        None = 0,
        Active = 1 << 0 // Sets the carousel on the first item
    }
}
