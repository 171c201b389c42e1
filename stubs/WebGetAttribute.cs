// Stand-in for System.ServiceModel.Web.WebGetAttribute, which ships with the .NET Framework only.
namespace System.ServiceModel.Web
{
    /// <summary>
    /// Marks a service operation that is called with HTTP GET.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class WebGetAttribute : Attribute
    {
    }
}
