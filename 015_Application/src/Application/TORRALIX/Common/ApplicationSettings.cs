/*
 * Base for settings objects: a subclass supplies a file name and GetSettingsFilePath joins it onto
 * the program's settings folder.
 */
using ReactiveUI;
using System.IO;

namespace Application.TORRALIX.Common
{
    public abstract class ApplicationSettings : ReactiveObjectBase
    {
        #region Public Methods

        public abstract string GetSettingsFileName();
        
        public string GetSettingsFilePath()
        {
            return Path.Combine(ApplicationSettingsService._FULL_PATH, GetSettingsFileName());
        }
        #endregion
    }
}
