/*
 * Declares an empty service class with only a parameterless constructor.
 */
namespace Zaltalor.Framework.Communication
{
    public class DartControllerDiscoveryService
    {
        public DartControllerDiscoveryService() { }

    }
}
