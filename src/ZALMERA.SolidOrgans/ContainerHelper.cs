/*
 * Builds one process-wide Ninject kernel in the static constructor and resolves objects from it
 * through GetIt. The kernel is filled in a fixed order: the settings repository singleton, then
 * shared services, then services from the configured edition. The edition's configuration class is
 * found by reflection over the loaded assemblies and passed to EditionCache. If no regex-strings
 * binding exists after that, a default is bound, and the resolved instance initializes
 * RegexProvider.
 */
using System;
using System.Linq;
using System.Reflection;
using ZALMERA.DataServices;
using ZALMERA.DataServices.Converter;
using ZALMERA.DataServices.IO;
using ZALMERA.DataServices.Kit;
using ZALMERA.Model;
using ZALMERA.Model.Interface;
using ZALMERA.SolidOrgans.Container;
using ZALMERA.SolidOrgans.Container.Editions;
using ZALMERA.SolidOrgans.Converters.ToIconColor;
using ZALMERA.SolidOrgans.Dialog;
using ZALMERA.SolidOrgans.ProjectManagement;
using ZALMERA.SolidOrgans.Services;
using ZALMERA.SolidOrgans.View.Notices.Resources;
using ZALMERA.Traceability.Services;
using ALLETRO.UI.WPF.Notification;
using HybridAuth;
using HybridAuth.Provider;
using Ninject;
using Ninject.Parameters;

namespace ZALMERA.SolidOrgans;

public static class ContainerHelper
{
    private static readonly IKernel Kernel;
    private static readonly TypeCache<IEditionConfiguration> EditionCache = new();

    static ContainerHelper()
    {
        Kernel = new StandardKernel();

        InitializeKernel();
        RegisterBaseServices();
        // Edition services are registered after the base ones, so the regex fallback check below
        // sees any IRegexStrings binding the edition added.
        RegisterEditionSpecificServices();
    }

    private static void InitializeKernel()
    {
        // Singleton scope returns the same repository instance on every resolve for the kernel's
        // lifetime, so all consumers share one settings object.
        Kernel.Bind<ISettingsRepositorySO>().To<SettingsRepositorySO>().InSingletonScope();
    }

    private static void RegisterBaseServices()
    {
        Kernel.Bind<IMainWindowViewModel>().To<MainWindowViewModel>();
        Kernel.Bind<IDialogService>().To<DialogService>();
        Kernel.Bind<IProjectRepository>().To<ProjectRepository>();
        Kernel.Bind<IProjectLockService>().To<ProjectLockService>();
        Kernel.Bind<IProjectManagementService>().To<ProjectManagementService>();
        Kernel.Bind<IKitRepository>().To<KitRepository>();
        Kernel.Bind<IConversionReportRepository>().To<ConversionReportRepository>();
        Kernel.Bind<IFileServiceNonStatic>().To<FileServiceNonStatic>();
        Kernel.Bind<IViewModelFactory>().To<ViewModelFactory>();
        Kernel.Bind<INotificationService>().To<NotificationService>();
        Kernel.Bind<IDirectorYService>().To<DirectorYService>();
        Kernel.Bind<INoticesFileParserService>().To<NoticesFileParserService>();
        // The lambda reads HybridAuthEntryPoint.LoginManager on each resolve instead of letting
        // the kernel construct a login manager.
        Kernel.Bind<ILoginManager>().ToMethod(_ => HybridAuthEntryPoint.LoginManager);
        Kernel.Bind<ITraceLogService>().To<TraceLogService>();
    }

    private static void RegisterEditionSpecificServices()
    {
        var editionId = EditionDeterminer.DetermineEdition();
        var editionConfig = EditionCache.GetOrCreate(editionId, () => CreateEditionConfiguration(editionId));
        // Null when no matching type was found; then only the base services and the fallback regex
        // strings are registered.
        if (editionConfig != null)
        {
            editionConfig.RegisterServices(Kernel);
        }

        // TryGet returns null instead of throwing when nothing can resolve the service.
        var regexStrings = Kernel.TryGet<IRegexStrings>();
        if (regexStrings == null)
        {
            Kernel.Bind<IRegexStrings>().To<RUORegexStringsSO>();
            regexStrings = Kernel.Get<IRegexStrings>();
        }

        RegexProvider.Initialize(regexStrings);
    }

    private static IEditionConfiguration CreateEditionConfiguration(string editionId)
    {
        var assemblies = AppDomain.CurrentDomain.GetAssemblies();
        var test = assemblies.SelectMany(a => a.GetTypes());
        // The first matching type in enumeration order wins, and the name only has to start with
        // the id, ignoring case: id "ruo" matches a type named "RuoEditionConfiguration".
        var type = test.FirstOrDefault(t =>
            typeof(IEditionConfiguration).IsAssignableFrom(t) &&
            t.Name.StartsWith(editionId, StringComparison.OrdinalIgnoreCase));

        // Activator.CreateInstance needs a public parameterless constructor on the matched type.
        return type != null ? Activator.CreateInstance(type) as IEditionConfiguration : null;
    }

    /// <summary>
    /// Parameters go straight to Ninject, for example a ConstructorArgument that overrides one
    /// constructor argument of T.
    /// </summary>
    public static T GetIt<T>(params IParameter[] parameters)
    {
        return Kernel.Get<T>(parameters);
    }
}
