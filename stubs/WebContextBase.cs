// Stand-in for the WCF RIA Services client (System.ServiceModel.DomainServices.Client.ApplicationServices): WebContextBase.
namespace System.ServiceModel.DomainServices.Client.ApplicationServices
{
    /// <summary>
    /// Base of the application's context; the one created last is current.
    /// </summary>
    public abstract class WebContextBase
    {
        protected WebContextBase()
        {
            Current = this;
        }

        /// <summary>
        /// Gets the current context, or null when none has been created.
        /// </summary>
        public static WebContextBase Current { get; private set; }
    }
}
