/*
 * Gathers every ApplicationSettings registered in the container at construction and pairs each
 * instance with a SettingsWrapper whose logger is typed to that instance's concrete class. Save<T>
 * then saves only the wrappers whose settings are exactly of type T. Dispose disposes each
 * settings object and its wrapper before the service itself.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using ReactiveUI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;

namespace Application.TORRALIX.Common
{
    public class ApplicationSettingsService : ReactiveObjectBase, ISingletonService
    {
        #region Private Fields

        /// <summary>
        /// Keyed by the settings instance itself, so each registered object has at most one
        /// wrapper.
        /// </summary>
        private readonly Dictionary<ApplicationSettings, SettingsWrapper> m_wrappers = [];

        #endregion
        #region Public Properties

        public static readonly string _BASE_PATH = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TORRALIX");
        /// <summary>
        /// The folder name is the simple name of the program's assembly, taken from the text of
        /// FullName before the first comma.
        /// </summary>
        public static readonly string _FULL_PATH = System.IO.Path.Combine(_BASE_PATH, (System.Reflection.Assembly.GetEntryAssembly() ?? System.Reflection.Assembly.GetExecutingAssembly()).FullName.Split(',')[0]);

        #endregion

        #region Constructor

        public ApplicationSettingsService(IServiceProvider serviceProvider) : base()
        {
            foreach (var service in serviceProvider.GetServices<ApplicationSettings>())
            {
                Type serviceType = service.GetType();
                // Builds ILogger<ConcreteSettings> at run time, so log categories name the
                // concrete settings class; GetRequiredService throws if no logger of that type is
                // registered.
                Type loggerType = typeof(ILogger<>).MakeGenericType(serviceType);
                ILogger logger = (ILogger)serviceProvider.GetRequiredService(loggerType);

                // Dictionary.Add throws if the container returns the same instance twice.
                m_wrappers.Add(service, new SettingsWrapper(logger, service));
            }
        }

        #endregion

        #region Public Methods

        public void Save<T>()
        {
            // Uses an exact type comparison, so subclasses of T do not match, and a call with no
            // match saves nothing.
            foreach (var w in m_wrappers.Where(x => x.Key.GetType() == typeof(T)))
            {
                w.Value.SaveSettings();
            }
        }

        public override void Dispose()
        {
            foreach (var pair in m_wrappers)
            {
                pair.Key.Dispose();
                pair.Value.Dispose();
            }

            base.Dispose();

            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
