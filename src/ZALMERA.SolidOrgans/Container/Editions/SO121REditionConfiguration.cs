/*
 * Registers this edition's services in the Ninject kernel, so that requests for IAboutWindow
 * resolve to AboutWindowIVDR.
 */
using ZALMERA.SolidOrgans.View.About;
using ZALMERA.SolidOrgans.View.About.AboutIVDR;
using Ninject;

namespace ZALMERA.SolidOrgans.Container.Editions;

public class SO121REditionConfiguration : IEditionConfiguration
{
    public void RegisterServices(IKernel container)
    {
        // Add About Window
        container.Bind<IAboutWindow>().To<AboutWindowIVDR>();
    }
}
