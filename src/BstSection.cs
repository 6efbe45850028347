using System;
using System.Web.Mvc;

namespace WelsaTor
{
    /// <summary>
    /// The closing markup is EndHtml() followed by the endHtml passed in.
    /// </summary>
    public class BstSection : IDisposable
    {
        // A reference to the original view context.
        private readonly ViewContext _viewContext;

        // A flag that indicates whether the section has been disposed.
        private bool _disposed;

        // The 'id' attribute of the HTML tag.
        public string Id { get; set; }

        // The HTML tag used to identify the tag that is ended by bootstrap methods.
        private string _endHtml;

        /// <summary>
        /// Constructor of a bootstrap section.
        /// </summary>
        /// <param name="viewContext">ASP.NET MVC view context containing information about the view.</param>
        /// <param name="endHtml">A string containing the end tag for the element.</param>
        public BstSection(ViewContext viewContext, string endHtml = null)
        {
            // A null endHtml adds nothing, since string concatenation treats null as empty.
            _endHtml = endHtml;

            if (viewContext == null)
            {
                throw new ArgumentNullException("viewContext");
            }

            _viewContext = viewContext;
        }

        /// <summary>
        /// Creates the HTML tag to use when opening bootstrap elements.
        /// </summary>
        public virtual string StartHtml()
        {
            return "";
        }

        /// <summary>
        /// Creates the HTML tag to use when closing bootstrap elements.
        /// </summary>
        protected virtual string EndHtml()
        {
            // The base section writes no closing markup of its own.
            return "";
        }

        #region IDisposable Methods

        /// <summary>
        /// Disposes of the bootstrap section by writing its end tags to the response stream.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Ends the bootstrap section the first time it is called.
        /// </summary>
        /// <param name="disposing">
        /// true to release both managed and unmanaged resources; 
        /// false to release only unmanaged resources.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                // The flag is set before the end markup is written, so a later Dispose or
                // EndSection call writes nothing more, even if writing throws.
                _disposed = true;

                EndBstSection();
            }
        }

        /// <summary>
        /// Ends the section by performing the same function as Dispose.
        /// </summary>
        public void EndSection()
        {
            // This shares the disposed flag with Dispose, so calling it inside a using block still
            // writes the closing markup only once.
            Dispose(true);
        }

        #endregion

        /// <summary>
        /// An instance method that handles writing end tags for the bootstrap element.
        /// </summary>
        private void EndBstSection()
        {
            // Write the closing tag for the element.
            _viewContext.Writer.Write(EndHtml() + _endHtml);
        }
    }
}
