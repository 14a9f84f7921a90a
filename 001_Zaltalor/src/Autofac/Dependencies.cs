/*
 * Builds an Autofac container from the registrations in AutofacModule and returns it to the
 * caller.
 */
namespace Zaltalor.Autofac
{
    using global::Autofac;

    internal class Dependencies
    {
        public static IContainer ConfigureDependencies()
        {
            var builder = new ContainerBuilder();
            builder.RegisterModule(new AutofacModule());
            
            return builder.Build();
        }
    }
}
