/*
 * Wraps every registered settings object at construction and later saves or disposes them through
 * those wrappers. The constructor walks all ApplicationSettings the provider yields, so every
 * settings type must be registered before this service is resolved. It gives each wrapper a logger
 * typed to that settings class. Save<T> selects entries by exact runtime type, so settings whose
 * class only derives from T are not saved.
 */
using TORRALIX.Logger;
using ReactiveUI;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reactive.Linq;
using System.Reflection;
using System.Text.Json;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace Application.TORRALIX.Common
{
    public class ApplicationSettingsService : ReactiveObjectBase
    {
        public static readonly string _BASE_PATH = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "NDI");
        /// <summary>
        /// Keeps only the text before the first comma of the assembly's full name, i.e. its simple
        /// name, so "MyApp, Version=..., Culture=..." yields a folder named "MyApp".
        /// </summary>
        public static readonly string _FULL_PATH = Path.Combine(_BASE_PATH, Assembly.GetExecutingAssembly().FullName.Split(',')[0]);
        private readonly Dictionary<ApplicationSettings, SettingsWrapper> m_wrappers = new Dictionary<ApplicationSettings, SettingsWrapper>();

        public ApplicationSettingsService(IServiceProvider serviceProvider)
        {
            foreach (ApplicationSettings settings in serviceProvider.GetServices<ApplicationSettings>())
            {
                Type settingsType = settings.GetType();
                // Closes ILogger<> over the runtime settings type so each wrapper logs under that
                // class's category; GetRequiredService throws if no such logger is registered.
                Type loggerType = typeof(ILogger<>).MakeGenericType(settingsType);
                SettingsWrapper wrapper = new SettingsWrapper((ILogger)serviceProvider.GetRequiredService(loggerType), settings);
                // Keyed by instance, so Add throws if the provider yields the same settings object
                // twice.
                m_wrappers.Add(settings, wrapper);
            }            
        }

        public void Save<T>()
        {
            foreach (KeyValuePair<ApplicationSettings, SettingsWrapper> wrapper in m_wrappers.Where(x => x.Key.GetType() == typeof(T)))
            {
                wrapper.Value.SaveSettings();
            }
        }

        /// <summary>
        /// Disposes each settings object together with its wrapper before the base disposal.
        /// </summary>
        public override void Dispose()
        {
            foreach (KeyValuePair<ApplicationSettings, SettingsWrapper> wrapper in m_wrappers)
            {
                wrapper.Key.Dispose();
                wrapper.Value.Dispose();
            }
            base.Dispose();
            GC.SuppressFinalize(this);
        }
    }
}
