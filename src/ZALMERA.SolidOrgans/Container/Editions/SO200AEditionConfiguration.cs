/*
 * Registers this edition's Ninject bindings, pairing IAboutWindow with the standard AboutWindow
 * and IRegexStrings with RUORegexStringsSO.
 */
using ZALMERA.Model;
using ZALMERA.SolidOrgans.View.About;
using Ninject;

namespace ZALMERA.SolidOrgans.Container.Editions;

public class SO200AEditionConfiguration : IEditionConfiguration
{
    public void RegisterServices(IKernel container)
    {
        // Add About Window
        container.Bind<IAboutWindow>().To<AboutWindow>();
        container.Bind<IRegexStrings>().To<RUORegexStringsSO>();
    }
}
