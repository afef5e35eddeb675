using System;
using System.IO;
using System.Threading.Tasks;

namespace ZALMERA.DataServices
{
    /// <summary>
    /// Класс для работы с файлами и директориями приложения.
    /// </summary>
    public class ApplicationDirectoryService
    {
        // Информация о приложении.
        private static ZALMERA.Model.ApplicationConfiguration _appConfiguration;

        // Пути к различным файлам и директориям.
        private static string _dataFolderPath, _kitsFolderPath, _configFolderPath, _backupFolderPath, _logsFolderPath;
        private static string _configFileFullPath, _logsFileFullPath, _historyFileFullPath, _kitsFileFullPath;
        /// <summary>
        /// The archived settings file lives in the same config folder as the current one, not in
        /// the backup folder.
        /// </summary>
        private static string _archivedConfigFileFullPath;

        /// <summary>
        /// Статический конструктор класса.
        /// </summary>
        static ApplicationDirectoryService()
        {
            // Задаём начальные значения путей.
            _dataFolderPath = string.Empty;
            // Until CheckForPath runs, every getter returns an empty string. File.Exists on an
            // empty path returns false, so both existence checks report false in that state.
            _kitsFolderPath = string.Empty;
            _configFolderPath = string.Empty;
            _backupFolderPath = string.Empty;
            _logsFolderPath = string.Empty;
            // The log file path is empty until Initialize runs. The log folder itself exists only
            // after CheckForPath succeeds.
            _logsFileFullPath = string.Empty;
            _configFileFullPath = string.Empty;
            _historyFileFullPath = string.Empty;
            _kitsFileFullPath = string.Empty;
            _archivedConfigFileFullPath = string.Empty;
        }

        /// <summary>
        /// Конструктор класса.
        /// </summary>
        public ApplicationDirectoryService()
        {

        }

        /// <summary>
        /// Статический метод инициализации путей к файлам и директориям.
        /// </summary>
        private static void Initialize()
        {
            // Получаем путь к локальному профилю приложения.
            string _localAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

            // Задаём значения путей к файлам и директориям.
            _dataFolderPath = Path.Combine(_localAppData, _appFileInfo.AppName, _appFileInfo.DataFolderName);
            // The kits folder sits next to the executable, not under the local profile.
            // CheckForPath never creates it, so kit paths may point to a folder that does not
            // exist.
            _kitsFolderPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, _appFileInfo.KitsFolderName);
            _configFolderPath = Path.Combine(_localAppData, _appFileInfo.AppName, _appFileInfo.ConfigFolderName);
            // The backup folder is created by CheckForPath, but no file path inside it is built or
            // exposed by this class.
            _backupFolderPath = Path.Combine(_localAppData, _appFileInfo.AppName, _appFileInfo.BackupFolderName);
            _logsFolderPath = Path.Combine(_localAppData, _appFileInfo.AppName, _appFileInfo.LogFolderName);
            // The config folder must be computed before this line, because the config, archived
            // config and history file paths are built from it.
            _configFileFullPath = Path.Combine(_configFolderPath, _appFileInfo.ConfigFileName);
            _archivedConfigFileFullPath = Path.Combine(_configFolderPath, _appFileInfo.ArchivedConfigFileName);
            _logsFileFullPath = Path.Combine(_logsFolderPath, _appFileInfo.LogFileName);
            // The history file is kept in the config folder, so it shares that folder's creation
            // and failure handling.
            _historyFileFullPath = Path.Combine(_configFolderPath, _appFileInfo.HistoryFileName);
            // The kit file path depends on the kits folder above. A kit file missing from the
            // install folder is not detected here.
            _kitsFileFullPath = Path.Combine(_kitsFolderPath, _appFileInfo.KitFileName);

            // Конец метода.        
        }

        /// <summary>
        /// Статическое свойство для получения и установки информации о приложении.
        /// </summary>
        private static ZALMERA.Model.ApplicationConfiguration _appFileInfo
        {
            // Initialize reads this without a null check. A null configuration passed to
            // CheckForPath throws before the try block, so the returned task faults instead of
            // yielding false.
            get
            {
                // Возвращаем значение.
                return _appConfiguration;
            }
            // Setting this does not refresh the cached paths. Only CheckForPath both sets the
            // configuration and calls Initialize.
            set
            {
                // Устанавливаем значение.
                _appConfiguration = value;

                // Конец метода.   
            }
        }

        /// <summary>
        /// Метод порверки и создание директорий приложения.
        /// </summary>
        /// <param name="appFileInfo">Информация о файлах и директориях приложения.</param>
        /// <returns>Возвращает результат выполнения метода: true - если успешно; false - если была ошибка.</returns>
        public static async Task<bool> CheckForPath(ZALMERA.Model.ApplicationConfiguration appFileInfo)
        {
            // Переменная для возвращаемого значения. По умолчанию - true.
            bool isComplite = true;

            // Устанавливаем информацию о приложении.
            _appFileInfo = appFileInfo;

            // Вызываем метод для инициализации путей.
            Initialize();

            // Any exception here stops the remaining folder creations and the method returns
            // false. Folders created before the failure stay on disk. Directory.CreateDirectory
            // also builds missing parent folders and does nothing if the folder already exists.
            try
            {
                // Если директория данных приложения не существует - создаём её.
                if (!Directory.Exists(_dataFolderPath))
                {
                    // Создаём директорию.
                    Directory.CreateDirectory(_dataFolderPath);                    
                }

                // Если директория конфигурации приложения не существует - создаём её.
                if (!Directory.Exists(_configFolderPath))
                {
                    // Создаём директорию.
                    Directory.CreateDirectory(_configFolderPath);
                }

                // Если директория резевной копии конфигурации приложения не существует - создаём её.
                if (!Directory.Exists(_backupFolderPath))
                {
                    // Создаём директорию.
                    Directory.CreateDirectory(_backupFolderPath);
                }

                // Если директория логов приложения не существует - создаём её.
                if (!Directory.Exists(_logsFolderPath))
                {
                    // Создаём директорию.
                    Directory.CreateDirectory(_logsFolderPath);
                }                              
            }
            catch (Exception ex)
            {
                // Меняем значение на отрицательное.
                isComplite = false;
            }

            // Возвращаем результат выполнения метода.
            return isComplite;

            // Конец метода.        
        }
        
        /// <summary>
        /// Метод проверки существования файла конфигурации приложения.
        /// </summary>
        /// <returns>Возвращает результат выполнения метода: true - если файл существует; false - если файл не существует.</returns>
        public static bool CheckIfConfigFileExists()
        {
            // Переменная для возвращаемого значения.
            bool isExists = false;

            // Если путь к папке конфигурации задан.
            if (_configFolderPath != null)
            {
                // Проверяем существование файла.
                isExists = File.Exists(_configFileFullPath);
            }
            else
            {
                // Делаем проверку.
                isExists = false;
            }

            // Возвращаем результат выполнения метода.
            return isExists;

            // Конец метода.        
        }

        /// <summary>
        /// Метод получения пути к файлу конфигурации приложения.
        /// </summary>
        /// <returns>Возвращает пуь к файлу конфигурации приложения.</returns>
        public static string GetConfigFilePath()
        {
            // Получаем и возвращаем путь к файлу конфигурации приложения.
            return _configFileFullPath;

            // Конец метода.        
        }

        /// <summary>
        /// Метод проверки существования архивированного файла конфигурации приложения.
        /// </summary>
        /// <returns>Возвращает результат выполнения метода: true - если файл существует; false - если файл не существует.</returns>
        public static bool CheckIfArchivedConfigFileExists()
        {
            // Переменная для возвращаемого значения.
            bool isExists = false;

            // Если путь к папке конфигурации задан.
            if (_configFolderPath != null)
            {
                // Проверяем существование файла.
                isExists = File.Exists(_archivedConfigFileFullPath);
            }
            else
            {
                // Делаем проверку.
                isExists = false;
            }

            // Возвращаем результат выполнения метода.
            return isExists;

            // Конец метода.        
        }

        /// <summary>
        /// Метод получения пути к архивированному файлу конфигурации приложения.
        /// </summary>
        /// <returns>Возвращает пуь к архивированному файлу конфигурации приложения.</returns>
        public static string GetArchivedConfigFilePath()
        {
            // Получаем и возвращаем путь к архивированному файлу конфигурации приложения.
            return _archivedConfigFileFullPath;

            // Конец метода.        
        }

        /// <summary>
        /// Метод получения пути к папке конфигурации.
        /// </summary>
        /// <returns>Возвращает путь к папке конфигурации.</returns>
        public static string GetConfigFolderPath()
        {
            // Получаем и возвращаем путь к папке конфигурации.
            return _configFolderPath;

            // Конец метода.        
        }

        /// <summary>
        /// Метод получения пути к файлу логов.
        /// </summary>
        /// <returns>Возвращает путь к файлу логов.</returns>
        public static string GetLogFilePath()
        {
            // Получаем и возвращаем путь к файлу логов.
            return _logsFileFullPath;

            // Конец метода.        
        }

        /// <summary>
        /// Метод получения пути к файлу истории.
        /// </summary>
        /// <returns>Возвращает путь к файла истории.</returns>
        public static string GetHistoryFilePath()
        {
            // Получаем и возвращаем путь к файлу истории.
            return _historyFileFullPath;

            // Конец метода.        
        }

        /// <summary>
        /// Метод получения пути к файлу комплектов.
        /// </summary>
        /// <returns>Возвращает путь к файлу комплектов.</returns>
        public static string GetKitsFilePath()
        {
            // Получаем и возвращаем путь к файлу комплектов.
            return _kitsFileFullPath;

            // Конец метода.        
        }

        /// <summary>
        /// Метод получения пути к комплекту в папке комплектов.
        /// </summary>
        /// <returns>Возвращает путь к комплекту.</returns>
        public static string GetKitsFilePath(string kitId)
        {
            // Меременная для возвращаемого значения.
            string kitFilePath = string.Empty;

            // Получаем путь к комплекту.
            kitFilePath = Path.Combine(_kitsFolderPath, kitId);

            // Возвращаем результат.
            return kitFilePath;

            // Конец метода.        
        }
    }
}
