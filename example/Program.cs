// Does the part of the page's data sources: creates an OrdersDomainContext, loads the query that
// the first argument names (GetOrders, GetProducts, GetOrder_Details, GetRelatedProducts <order id>)
// and prints one line per entity with its data members.
using System;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel.DomainServices.Client;
using SilverlightApplication6.Web;

OrdersDomainContext context = new OrdersDomainContext();
System.Reflection.MethodInfo queryMethod = typeof(OrdersDomainContext).GetMethod(args[0] + "Query");
object[] arguments = queryMethod.GetParameters().Select((p, i) => Convert.ChangeType(args[i + 1], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
dynamic query = queryMethod.Invoke(context, arguments);
foreach (Entity entity in context.Load(query).Entities)
{
    Console.WriteLine(string.Join(", ", entity.GetType().GetProperties()
        .Where(p => p.IsDefined(typeof(DataMemberAttribute), false))
        .Select(p => p.Name + "=" + Convert.ToString(p.GetValue(entity), CultureInfo.InvariantCulture))));
}
