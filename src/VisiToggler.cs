/*
 * Makes a link that shows, hides or toggles a section with jQuery, together with the section div
 * it acts on. VisiToggler writes the link and builds the script, and the target id is SectionId,
 * "vs_" plus Id, so the link and the section match. VisiTogglerSection opens the section div and
 * first writes the link unless the toggler was already rendered, which HadOutput records. The
 * options choose the action, its speed, and whether the section starts hidden.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace WelsaTor
{
    public class VisiToggler : IHtmlString
    {
        public string Id { get; set; }

        public string SectionId
        {
            // Both the link script and the section div use this prefixed id, which keeps it apart
            // from Id itself.
            get { return "vs_" + Id;}
        }
        public RouteValueDictionary HtmlAttributes { get; set; }

        public IHtmlString Content { get; set; }

        public VisiOptions Options { get; set; }

        /// <summary>
        /// Set by ToHtmlString so that VisiTogglerSection does not write the link a second time.
        /// </summary>
        internal bool HadOutput { get; set; }

        public VisiToggler(IHtmlString content, string id, VisiOptions options, RouteValueDictionary htmlAttributes)
        {
            Content = content;
            // Unlike the tab classes, only a null or empty id is replaced here; a whitespace id is
            // kept.
            if (String.IsNullOrEmpty(id))
            {
                Id = Guid.NewGuid().ToString("N");
            }
            else
            {
                Id = id;
            }
            this.HtmlAttributes = htmlAttributes;
            this.Options = options;
        }

        public string ToHtmlString()
        {
            HadOutput = true;
            string html = "<div" + HtmlHelpers.BstHelperExtensions.HtmlFromAttributes(this.HtmlAttributes) ;
            html += "><a href=\"#\" onclick=\"";
            // Show wins over Hide, and with neither bit set the link toggles; for example,
            // Show|Hide writes show.
            if ((this.Options & VisiOptions.Show) == VisiOptions.Show)
            {
                html += ShowJS();
            }
            else if ((this.Options & VisiOptions.Hide) == VisiOptions.Hide)
            {
                html += HideJS();
            }
            else
            {
                html += ToggleJS();
            }
            html += " return false;\">" + this.Content.ToHtmlString() + "</a></div>";
            return html;
        }

        private string GetAnimationSpeed()
        {
            // The default is 100 ms, written bare, while named speeds are quoted strings. Slow
            // wins if both Slow and Fast are set.
            string animationSpeed = "100";
            if ((this.Options & VisiOptions.Slow) == VisiOptions.Slow)
            {
                animationSpeed = "'slow'";
            }
            else if ((this.Options & VisiOptions.Fast) == VisiOptions.Fast)
            {
                animationSpeed = "'fast'";
            }
            return animationSpeed;
        }

        /// <param name="revertInMilliseconds">Number of milliseconds to show the element, after that it wil revert (does not work with animationSpeed="slow/fast", only xx ms)</param>
        public IHtmlString ShowJS(int revertInMilliseconds = -1)
        {
            string animationSpeed = GetAnimationSpeed();
 
            // Any value of zero or below, including the default of -1, gives the plain call with
            // no revert.
            if (revertInMilliseconds > 0)
            {
                var comma = animationSpeed;
                if (!String.IsNullOrEmpty(animationSpeed))
                {
                    comma = animationSpeed + ", ";
                }
                // Example: with Fast, revertInMilliseconds 2000 and Id "a" this gives
                // "$('#vs_a').show('fast',  function() { $(this).delay(2000).hide('fast'); } );
                // return false;".
                return new MvcHtmlString("$('#" + HttpUtility.HtmlAttributeEncode(this.SectionId) + "').show(" + comma + " function() { $(this).delay(" + revertInMilliseconds + ").hide(" + animationSpeed + "); } ); return false;");
            }
            return new MvcHtmlString("$('#" + HttpUtility.HtmlAttributeEncode(this.SectionId) + "').show(" + animationSpeed + "); return false;");
        }

        /// <param name="revertInMilliseconds">Number of milliseconds to hide the element, after that it wil revert (does not work with animationSpeed="slow/fast", only xx ms)</param>
        public IHtmlString HideJS(int revertInMilliseconds = -1)
        {
            string animationSpeed = GetAnimationSpeed();

            if (revertInMilliseconds > 0)
            {
                var comma = animationSpeed;
                if (!String.IsNullOrEmpty(animationSpeed))
                {
                    comma = animationSpeed + ", ";
                }
                // Mirrors ShowJS: it hides first, then shows again after the delay.
                return new MvcHtmlString("$('#" + HttpUtility.HtmlAttributeEncode(this.SectionId) + "').hide(" + comma + " function() { $(this).delay(" + revertInMilliseconds + ").show(" + animationSpeed + "); } ); return false;");
            }
            return new MvcHtmlString("$('#" + HttpUtility.HtmlAttributeEncode(this.SectionId) + "').hide(" + animationSpeed + "); return false;");
        }

        /// <param name="revertInMilliseconds">Number of milliseconds to toggle the element, after that it wil revert (does not work with animationSpeed="slow/fast", only xx ms, does neither work with SlideToggle or FadeToggle)</param>
        public IHtmlString ToggleJS(int revertInMilliseconds = -1)
        {
            var toggleType = "toggle";
            // SlideToggle wins over FadeToggle. The revert calls the same method again, which
            // brings the section back to its first state.
            if ((Options & VisiOptions.SlideToggle) == VisiOptions.SlideToggle) 
            {
                toggleType = "slideToggle";
            } else if ((Options & VisiOptions.FadeToggle) == VisiOptions.FadeToggle)
            {
                toggleType = "fadeToggle";
            }
            string animationSpeed = GetAnimationSpeed();

            if (revertInMilliseconds > 0)
            {
                var comma = animationSpeed;
                if (!String.IsNullOrEmpty(animationSpeed))
                {
                    comma = animationSpeed + ", ";
                }
                return new MvcHtmlString("$('#" + HttpUtility.HtmlAttributeEncode(this.SectionId) + "')." + toggleType + "(" + comma + " function() { $(this).delay(" + revertInMilliseconds + ")." + toggleType + "(" + animationSpeed + "); } ); return false;");
            }
            return new MvcHtmlString("$('#" + HttpUtility.HtmlAttributeEncode(this.SectionId) + "')." + toggleType + "(" + animationSpeed + "); return false;");
           
        }
    }

    public enum VisiOptions
    {
        /// <summary>
        /// Toggle is zero, meaning neither Show nor Hide is set. The values are single bits
        /// combined with |, even though the enum is not marked Flags.
        /// </summary>
        Toggle             = 0,
        Show               = 1 << 0,
        Hide               = 1 << 1,
        Slow               = 1 << 2, // is interpreted as 'slow' if this flag is set
        Fast               = 1 << 3, // is interpreted as 'fast' if this flag is set                

        SlideToggle        = 1 << 4, // 'toggle' is changed to 'slideToggle'
        FadeToggle         = 1 << 5, // 'toggle' is changed to 'fadeToggle'
        HiddenByDefault    = 1 << 6 // the section is by deafult hidden (the toggler do not require javascript to show it, otherwise the section will initially hide when the page finished loading)
    }


    public class VisiTogglerSection : BstSection
    {
        public VisiToggler VisiToggler { get; set; }

        public RouteValueDictionary HtmlAttributes { get; set; }

        public VisiTogglerSection(HtmlHelper htmlHelper, VisiToggler visiToggler, RouteValueDictionary htmlAttributes) : base(htmlHelper.ViewContext, "</div>")
        {
            this.HtmlAttributes = htmlAttributes;
            this.VisiToggler = visiToggler;
        }

        public override string StartHtml()
        {
            var html = "";

            // The link may already have been written earlier in the view, in which case it is not
            // written again here.
            if (!this.VisiToggler.HadOutput)
            {
                html += this.VisiToggler.ToHtmlString();
            }

            html += "<div id=\"" + HttpUtility.HtmlAttributeEncode(this.VisiToggler.SectionId) + "\"";
            
            // HiddenByDefault hides the section in the markup itself, so it starts hidden without
            // any script.
            if ((this.VisiToggler.Options & VisiOptions.HiddenByDefault) == VisiOptions.HiddenByDefault)
            {
                html += " style=\"display: none;\"";
            }

            if (HtmlAttributes != null)
            {
                // Extra attributes follow the id and any style.
                html += HtmlHelpers.BstHelperExtensions.HtmlFromAttributes(this.HtmlAttributes);
            }
            html += ">";

            return html;
        }
    }

}
