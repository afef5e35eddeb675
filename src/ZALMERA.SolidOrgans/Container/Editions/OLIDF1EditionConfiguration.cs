/*
 * Registers this edition's services in Ninject, so that each request for IAboutWindow resolves to
 * the standard AboutWindow.
 */
using ZALMERA.SolidOrgans.View.About;
using Ninject;

namespace ZALMERA.SolidOrgans.Container.Editions;

public class OLIDF1EditionConfiguration : IEditionConfiguration
{
    public void RegisterServices(IKernel container)
    {
        // Add About Window
        container.Bind<IAboutWindow>().To<AboutWindow>();
    }
}
