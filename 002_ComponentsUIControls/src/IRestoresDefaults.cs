/*
 * Contract to record per-property defaults and restore all of them, or one chosen by name or
 * descriptor.
 */
using System.ComponentModel;

namespace Components.UI.Controls;

public interface IRestoresDefaults
{
    void RestoreDefaults(bool isNewViewModel = false);

    bool SetDefault(string propertyName, object newDefault);

    bool RestoreDefault(string propertyName, bool isNewViewModel = false);

    bool RestoreDefault(PropertyDescriptor normalProp, bool isNewViewModel = false);
}
