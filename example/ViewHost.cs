/*
 * Gives HtmlHelper the minimal request, response and context it needs to run outside a web server.
 * Everything a helper writes ends up in Writer, which the callers read back as a string.
 */
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace WelsaTor.Example
{
    /// <summary>
    /// Plays the view's host: an HtmlHelper over a ViewContext that writes to Writer, in an
    /// application whose path is ApplicationPath.
    /// </summary>
    public class ViewHost : IViewDataContainer
    {
        /// <summary>
        /// "~/" paths resolve against this value, so "~/img/a.png" becomes "/app/img/a.png".
        /// </summary>
        public const string ApplicationPath = "/app";

        /// <summary>
        /// This same writer becomes the ViewContext's writer, so section output and direct writes
        /// land in one string in order.
        /// </summary>
        public readonly StringWriter Writer = new StringWriter();
        public readonly HtmlHelper Html;
        public ViewDataDictionary ViewData { get; set; }

        public ViewHost()
        {
            // ViewData is created before the ViewContext, so the context and this container share
            // one dictionary.
            ViewData = new ViewDataDictionary();
            var httpContext = new HostContext();
            var viewContext = new ViewContext
            {
                RequestContext = new RequestContext(httpContext, new RouteData()),
                ViewData = ViewData,
                TempData = new TempDataDictionary(),
                Writer = Writer
            };
            // The host passes itself as the IViewDataContainer, tying the helper's view data to
            // ViewData.
            Html = new HtmlHelper(viewContext, this);
        }

        /// <summary>
        /// Overrides only Request, Response and Items; other members keep HttpContextBase's base
        /// behaviour.
        /// </summary>
        class HostContext : HttpContextBase
        {
            readonly HttpRequestBase _request = new HostRequest();
            readonly HttpResponseBase _response = new HostResponse();
            /// <summary>
            /// Items is a plain Hashtable, giving helpers a per-request store.
            /// </summary>
            readonly IDictionary _items = new Hashtable();

            public override HttpRequestBase Request { get { return _request; } }
            public override HttpResponseBase Response { get { return _response; } }
            public override IDictionary Items { get { return _items; } }
        }

        class HostRequest : HttpRequestBase
        {
            readonly NameValueCollection _serverVariables = new NameValueCollection();

            public override string ApplicationPath { get { return ViewHost.ApplicationPath; } }
            public override NameValueCollection ServerVariables { get { return _serverVariables; } }
        }

        class HostResponse : HttpResponseBase
        {
            /// <summary>
            /// Returns the path unchanged, so a resolved URL is just the application path plus the
            /// relative part.
            /// </summary>
            public override string ApplyAppPathModifier(string virtualPath)
            {
                return virtualPath;
            }
        }
    }
}
