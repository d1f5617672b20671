// Stands in for IIS with WCF RIA Services' server side: answers GET .../<Namespace-Name>.svc/<query>?<parameters>
// for each domain service of the site with the DataContractSerializer array of what the query returns.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel.DomainServices.Hosting;
using System.ServiceModel.DomainServices.Server;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace WebServer
{
    public static class Program
    {
        // Usage: WebServer <site.dll> --urls http://127.0.0.1:5000
        public static void Main(string[] args)
        {
            string site = Path.GetFullPath(args[0]);
            // As IIS does, the site's Web.config is the configuration file.
            AppDomain.CurrentDomain.SetData("APP_CONFIG_FILE", Path.Combine(Path.GetDirectoryName(site), "Web.config"));
            Dictionary<string, Type> services = Assembly.LoadFrom(site).GetTypes()
                .Where(t => t.IsSubclassOf(typeof(DomainService)) && t.IsDefined(typeof(EnableClientAccessAttribute)))
                .ToDictionary(t => t.FullName.Replace('.', '-') + ".svc");
            WebApplication app = WebApplication.CreateBuilder(args.Skip(1).ToArray()).Build();
            app.MapGet("/{**path}", (string path, HttpRequest request) => Answer(services, (path ?? "").Split('/'), request.Query));
            app.Run();
        }

        private static IResult Answer(Dictionary<string, Type> services, string[] path, IQueryCollection query)
        {
            int at = Array.FindIndex(path, services.ContainsKey);
            // The method is found by name among all public methods of the service, so any of them
            // answers here, whereas WCF RIA Services publishes only the methods it recognises as
            // operations, such as queries.
            MethodInfo method = at >= 0 && at + 1 < path.Length ? services[path[at]].GetMethod(path[at + 1]) : null;
            if (method == null)
                return Results.NotFound();
            try
            {
                using (DomainService service = (DomainService)Activator.CreateInstance(services[path[at]]))
                {
                    object[] values = method.GetParameters()
                        .Select(p => Convert.ChangeType((string)query[p.Name], p.ParameterType, CultureInfo.InvariantCulture))
                        .ToArray();
                    Type entity = method.ReturnType.GetGenericArguments()[0];
                    object entities = typeof(Enumerable).GetMethod("ToArray").MakeGenericMethod(entity).Invoke(null, new[] { method.Invoke(service, values) });
                    MemoryStream body = new MemoryStream();
                    new DataContractSerializer(entities.GetType()).WriteObject(body, entities);
                    return Results.Bytes(body.ToArray(), "application/xml");
                }
            }
            catch (Exception e)
            {
                return Results.Text(e.GetBaseException().Message, statusCode: 500);
            }
        }
    }
}
