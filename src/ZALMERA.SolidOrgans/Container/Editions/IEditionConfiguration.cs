/*
 * Contract for registering services into a Ninject kernel container.
 */
using Ninject;

namespace ZALMERA.SolidOrgans.Container.Editions
{
    public interface IEditionConfiguration
    {
        void RegisterServices(IKernel container);
    }
}
