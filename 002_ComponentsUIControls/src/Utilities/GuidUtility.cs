/*
 * Static wrappers over Guid that make random identifiers and parse one from a string; an
 * unparseable string throws.
 */
namespace Components.UI.Controls.Utilities;

public class GuidUtility {
    public static string GenerateUUIDString() {
        return Guid.NewGuid().ToString();
    }

    public static Guid GenerateUUID() {
        return Guid.NewGuid();
    }

    public static Guid StrUUIDToGUID(string myuuidAsString) {
        return new Guid(myuuidAsString);
    }
}
