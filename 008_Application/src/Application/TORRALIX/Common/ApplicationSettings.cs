/*
 * Base class for settings objects: each subclass supplies a file name, and the full path joins
 * that name onto the settings service's shared per-user folder.
 */
using ReactiveUI;
using System.IO;
using System.Reactive;
using System.Reactive.Linq;

namespace Application.TORRALIX.Common
{
    public abstract class ApplicationSettings : ReactiveObjectBase
    {
        public abstract string GetSettingsFileName();

        public string GetSettingsFilePath() => Path.Combine(ApplicationSettingsService._FULL_PATH, GetSettingsFileName());
    }
}
