// Stands in for WCF RIA Services' server side: the domain service types a site builds on.
using System;

namespace System.ServiceModel.DomainServices.Hosting
{
    // Marks a domain service that the server answers for.
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class EnableClientAccessAttribute : Attribute
    {
    }
}

namespace System.ServiceModel.DomainServices.Server
{
    // Its public methods are the queries; the server makes a new one for each request.
    public abstract class DomainService : IDisposable
    {
        public virtual void Dispose()
        {
        }
    }
}

namespace System.ServiceModel.DomainServices.EntityFramework
{
    using System.ServiceModel.DomainServices.Server;

    public abstract class DbDomainService<TContext> : DomainService where TContext : IDisposable, new()
    {
        protected TContext DbContext { get; } = new TContext();

        public override void Dispose()
        {
            DbContext.Dispose();
        }
    }
}
