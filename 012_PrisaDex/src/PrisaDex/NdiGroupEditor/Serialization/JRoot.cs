/*
 * Builds, by reflection, a flat map from dotted paths to the IJValue fields of a derived settings
 * class and of its nested JClass objects. The class's Path attribute gives the root segment and
 * each field's Path attribute gives the last part, and nested objects add their type's Path in
 * between. Callers read the result through KeyValuePairs once construction is done.
 */
using System.Collections.ObjectModel;
using System.Reflection;

using PrisaDex.NdiGroupEditor.Attributes;

namespace PrisaDex.NdiGroupEditor.Serialization
{
    /// <summary>
    /// Alows arbitrary deserialization of data from a config file
    /// </summary>
    public abstract class JClass
    {
        protected JClass()
        {
        }
    }

    /// <summary>
    /// Alows arbitrary deserialization of data from a config file
    /// </summary>
    public abstract class JRoot
    {
        private readonly Dictionary<string, IJValue> lookup = new();

        /// <summary>
        /// This runs before the derived constructor body, but the derived field initializers have
        /// already run, so the JValue instances exist and can be read here.
        /// </summary>
        public JRoot()
        {
            var classInfo = GetType().GetMembers().Where(x => x.MemberType == MemberTypes.Field);

            string root = StringAttribute.GetValue<PathAttribute>(this);

            // Find IJValues
            var fields = GetType().GetMembers()
                .OfType<FieldInfo>()
                .Where(fi => typeof(IJValue).IsAssignableFrom(fi.FieldType));

            foreach (FieldInfo fieldInfo in fields.Cast<FieldInfo>())
            {
                IJValue? value = fieldInfo.GetValue(this) as IJValue;
                if (value != null)
                {
                    PathAttribute? path = fieldInfo.GetCustomAttribute<PathAttribute>();
                    if (path?.Value != null)
                    {
                        // With root "ndi" and field path "groups.send", the key is
                        // "ndi.groups.send". Fields that are null or lack a Path attribute are
                        // skipped, and a repeated key makes Add throw.
                        lookup.Add(root + "." + path.Value, value);
                    }
                }
            }

            //Find Sub Objects;
            var subObjects = classInfo
                .OfType<FieldInfo>()
                .Where(fi => typeof(JClass).IsAssignableFrom(fi.FieldType));

            subObjects.ToList().ForEach(x => GetPath(this, root, x));
        }

        /// <summary>
        /// Descends into one JClass field. A null instance or a field type without a Path attribute
        /// ends that branch; otherwise the type's Path is appended and the same field scan and
        /// recursion repeat on the instance.
        /// </summary>
        private void GetPath(object parent, string path, FieldInfo info)
        {
            var next = info.GetValue(parent);

            if (next == null)
            {
                return;
            }

            parent = next;

            PathAttribute? nextpath = info.FieldType.GetCustomAttribute<PathAttribute>();

            if (nextpath == null || nextpath.Value == null)
            {
                return;
            }

            // For example, a field whose type has Path("multicast") under root "ndi" gives the
            // prefix "ndi.multicast", so a field inside it with Path("ttl") becomes
            // "ndi.multicast.ttl".
            path += "." + nextpath.Value;

            var classInfo = info.FieldType.GetMembers().Where(x => x.MemberType == MemberTypes.Field);

            // Find IJValues
            var fields = info.FieldType.GetMembers()
                .OfType<FieldInfo>()
                .Where(fi => typeof(IJValue).IsAssignableFrom(fi.FieldType));

            foreach (FieldInfo fieldinfo in fields.Cast<FieldInfo>())
            {
                IJValue? value = fieldinfo.GetValue(parent) as IJValue;
                if (value != null)
                {
                    PathAttribute? x = fieldinfo.GetCustomAttribute<PathAttribute>();
                    if (x != null && x.Value != null)
                    {
                        lookup.Add(path + "." + x.Value, value);
                    }
                }
            }

            var subObjects = classInfo
                .OfType<FieldInfo>()
                .Where(fi => typeof(JClass).IsAssignableFrom(fi.FieldType));

            subObjects.ToList().ForEach(x => GetPath(parent, path, x));
        }

        /// <summary>
        /// Each call wraps the live dictionary read-only rather than copying it.
        /// </summary>
        public IReadOnlyDictionary<string, IJValue> KeyValuePairs => new ReadOnlyDictionary<string, IJValue>(lookup);
    }
}
