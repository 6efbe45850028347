/*
 * Checks the markup and scripts of VisiToggler and VisiTogglerSection. The section's div id is
 * "vs_" plus the toggler's id, speed options choose the jQuery argument, and HiddenByDefault adds
 * display: none.
 */
using System.Web;
using System.Web.Routing;
using WelsaTor.Example;
using Xunit;

namespace WelsaTor.Tests
{
    public class VisiTogglerTests
    {
        [Fact]
        public void SectionWritesLinkOnceAndHiddenSection()
        {
            var host = new ViewHost();
            // The link text is an HtmlString, so "<b>" is written raw, not encoded.
            var toggler = new VisiToggler(new HtmlString("More <b>"), "t1",
                VisiOptions.SlideToggle | VisiOptions.Slow | VisiOptions.HiddenByDefault,
                new RouteValueDictionary { { "class", "toggler" } });
            // The section's class goes on the hidden div after its style; the toggler's class goes
            // on the div around the link.
            var section = new VisiTogglerSection(host.Html, toggler, new RouteValueDictionary { { "class", "details" } });

            host.Writer.Write(section.StartHtml());
            host.Writer.Write("text");
            section.EndSection();

            Assert.Equal(
                "<div class=\"toggler\"><a href=\"#\" onclick=\"$('#vs_t1').slideToggle('slow'); return false; return false;\">More <b></a></div>"
                + "<div id=\"vs_t1\" style=\"display: none;\" class=\"details\">text</div>",
                host.Writer.ToString());
            // A second section over the same toggler starts without the link, since that toggler's
            // link was already written once.
            Assert.Equal("<div id=\"vs_t1\" style=\"display: none;\">", new VisiTogglerSection(host.Html, toggler, null).StartHtml());
        }

        [Fact]
        public void ScriptsFollowActionSpeedAndRevert()
        {
            // Fast gives 'fast' and Slow gives 'slow'; with no speed option the scripts use 100.
            var show = new VisiToggler(new HtmlString("Show"), "s", VisiOptions.Show | VisiOptions.Fast, null);
            var hide = new VisiToggler(new HtmlString("Hide"), "h", VisiOptions.Hide, null);
            var fade = new VisiToggler(new HtmlString("Fade"), "f", VisiOptions.FadeToggle, null);

            Assert.Equal("<div><a href=\"#\" onclick=\"$('#vs_s').show('fast'); return false; return false;\">Show</a></div>", show.ToHtmlString());
            Assert.Equal("<div><a href=\"#\" onclick=\"$('#vs_h').hide(100); return false; return false;\">Hide</a></div>", hide.ToHtmlString());
            Assert.Equal("$('#vs_f').fadeToggle(100); return false;", fade.ToggleJS().ToHtmlString());
            // HideJS(2000) hides the section, then its callback shows it again after a 2000 delay
            // at the same speed.
            Assert.Equal("$('#vs_h').hide(100,  function() { $(this).delay(2000).show(100); } ); return false;",
                hide.HideJS(2000).ToHtmlString());
        }
    }
}
