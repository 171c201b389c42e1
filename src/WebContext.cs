namespace SilverlightApplication6
{
    using System.Windows;
    using System.ServiceModel.DomainServices.Client.ApplicationServices;

    /// <summary>
    /// Context object for application and user information.
    /// </summary>
    public sealed class WebContext : WebContextBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WebContext"/> class.
        /// </summary>
        public WebContext()
        {
        }

        /// <summary>
        /// Gets the current Web context instance.
        /// </summary>
        public static new WebContext Current
        {
            // Returns null when no context is current, and throws if the current context is some
            // other WebContextBase type.
            get { return ((WebContext)(WebContextBase.Current)); }
        }
    }
}
