/*
 * Registers this edition's Ninject bindings, pairing IAboutWindow with AboutWindowIVDR and
 * IRegexStrings with IVDRRegexStrings, which is this edition's set of regex strings.
 */
using ZALMERA.Model;
using ZALMERA.SolidOrgans.View.About;
using ZALMERA.SolidOrgans.View.About.AboutIVDR;
using Ninject;

namespace ZALMERA.SolidOrgans.Container.Editions;

public class SO200REditionConfiguration : IEditionConfiguration
{
    public void RegisterServices(IKernel container)
    {
        // Add About Window
        container.Bind<IAboutWindow>().To<AboutWindowIVDR>();
        container.Bind<IRegexStrings>().To<IVDRRegexStrings>();
    }
}
