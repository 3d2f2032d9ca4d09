/*
 * Reflection helpers copy or bind matching properties between two objects, next to small helpers
 * for trimming a suffix, registering disposables and reading an attribute from an enum member. The
 * copy and bind methods pair a source and a target property only when both have the same name and
 * the same type. ReactiveCopy and the two bind methods consider only properties marked with the
 * ReactiveUI.Fody Reactive attribute, while CopyTo uses only properties declared on interfaces
 * that both objects share. Each bind method returns one CompositeDisposable that holds its
 * subscriptions, and the caller disposes it to stop the updates.
 */
using DynamicData.Binding;
using ReactiveUI;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reflection;

namespace Application.TORRALIX.Common
{
    public static class Extensions
    {
        /// <summary>
        /// Removes one trailing occurrence of suffix under the given comparison; for example
        /// "report.txt" with ".txt" gives "report", while a null or empty suffix, or an end that
        /// does not match, returns input unchanged.
        /// </summary>
        public static string TrimEnd(this string input, string suffix, StringComparison comparisonType = StringComparison.CurrentCulture) =>
             !string.IsNullOrEmpty(suffix) && input.EndsWith(suffix, comparisonType) ? input[..^suffix.Length] : input;

        /// <summary>
        /// Adds disposable to the Disposables collection of the given ICompositDisposable and
        /// returns the same instance, so the call can end a fluent subscription chain.
        /// </summary>
        public static IDisposable AddToDisposables(this IDisposable disposable, ICompositDisposable compositDisposable)
        {
            compositDisposable.Disposables.Add(disposable);
            return disposable;
        }

        public static IDisposable AddToDisposables(this IDisposable disposable, CompositeDisposable compositDisposable)
        {
            compositDisposable.Add(disposable);
            return disposable;
        }

        /// <summary>
        /// Finds the member by the name from value.ToString, so value must be a single named
        /// member, because an undefined or combined flags value names no member at index zero. Only
        /// attributes declared directly on that member are checked, and the first one is returned,
        /// or null if there is none.
        /// </summary>
        public static T? GetAttribute<T>(this Enum value)
            where T : Attribute
        {
            var type = value.GetType();
            var memInfo = type.GetMember(value.ToString());
            var attributes = memInfo[0].GetCustomAttributes(typeof(T), false);

            return attributes.Length == 0 ? null : (T)attributes[0];
        }

        /// <summary>
        /// Copies each readable Reactive property of from once, into the writable Reactive property
        /// of to that has the same name and type; a property with no such partner is skipped
        /// without error.
        /// </summary>
        public static void ReactiveCopy<T, Q>(this T from, Q to)
            where T : ReactiveObjectBase
            where Q : ReactiveObjectBase
        {
            var fromProperties =
                from
                .GetType()
                .GetProperties()
                .Where(x =>
                    x.GetCustomAttributes<ReactiveUI.Fody.Helpers.ReactiveAttribute>().Any() &&
                    x.GetGetMethod() != null
                    );

            var qProperties =
                to
                .GetType()
                .GetProperties()
                .Where(x =>
                    x.GetCustomAttributes<ReactiveUI.Fody.Helpers.ReactiveAttribute>().Any() &&
                    x.GetSetMethod() != null &&
                    x.GetGetMethod() != null
                    );

            var newList = fromProperties
                .Where(x => qProperties.Any(y => y.Name == x.Name && y.PropertyType == x.PropertyType));

            foreach (var tProperty in newList)
            {
                var qProperty = qProperties.Single(x => x.Name == tProperty.Name);
                var value = tProperty.GetValue(from);

                // Changing is raised before the reflective set and changed after it, so observers
                // of to still see the usual before and after pair.
                if (to is IReactiveObject reactiveObject)
                {
                    reactiveObject.RaisePropertyChanging(qProperty.Name);
                }

                qProperty.SetValue(to, value);

                if (to is IReactiveObject reactiveObject2)
                {
                    reactiveObject2.RaisePropertyChanged(qProperty.Name);
                }
            }
        }

        /// <summary>
        /// Copies only properties that both objects get through an interface derived from
        /// IDataDefinition, and throws when they share no such interface. For example, if from
        /// implements IA and IB and to implements IA and IC, and all three derive from
        /// IDataDefinition, then only the read-write properties of IA are copied.
        /// </summary>
        public static void CopyTo<T, Q>(this T from, Q to) 
            where T : IDataDefinition
            where Q : IDataDefinition
        {
            var toType = to.GetType();
            var fromtype = from.GetType();
            /* 
             * first test if the classes match have any interfaces in common and that they both inherit IDataDefinition
             */
            var toDataDefinitions = toType.GetInterfaces().Where(x => x.GetInterfaces().Contains(typeof(IDataDefinition)));
            var fromDataDefinitions = fromtype.GetInterfaces().Where(x => x.GetInterfaces().Contains(typeof(IDataDefinition)));
            if (!toDataDefinitions.Any(x => fromDataDefinitions.Contains(x)))
            {
                throw new Exception($"{toType} does not define a matching IDataDefinition from {fromtype}");
            }

            // GetProperties on an interface returns only the members that interface declares, so
            // properties are gathered from each shared interface in turn and Distinct merges the
            // duplicates.
            var sharedDataDefinitions = toDataDefinitions.Where(x => fromDataDefinitions.Contains(x));

            /* 
             * now find out exactly what properties are defined by the shared data definitions
             */
            var sharedProperties =
                sharedDataDefinitions
                .SelectMany(x =>
                    x
                    .GetProperties()
                    .Where(y =>
                        y.GetGetMethod() != null &&
                        y.GetSetMethod() != null
                        )
                    )
                .Distinct();

            /*
             * Only include properties from each set that matches the shared properties
             */
            var fromProperties =
                fromtype
                .GetProperties()
                .Where(x => sharedProperties.Any(y => y.Name == x.Name))
                #region fix for interface explicit serialized classes
                .Where(x => x.GetGetMethod() != null)
                #endregion
                ;

            // Here the match against the shared interfaces is by name only, and the exact type
            // check comes when newList pairs the two sides. GetGetMethod and GetSetMethod with no
            // arguments return only public accessors, which keeps explicitly implemented
            // properties out.
            var toProperties =
                toType
                .GetProperties()
                .Where(x => sharedProperties.Any(y => y.Name == x.Name))
                .Where(x => x.GetSetMethod() != null)
                ;

            var newList = fromProperties
                .Where(x => toProperties.Any(y => y.Name == x.Name && y.PropertyType == x.PropertyType));

            foreach (var tProperty in newList)
            {
                var qProperty = toProperties.Single(x => x.Name == tProperty.Name);
                var value = tProperty.GetValue(from);

                if (to is IReactiveObject reactiveObject)
                {
                    reactiveObject.RaisePropertyChanging(qProperty.Name);
                }

                qProperty.SetValue(to, value);

                if (to is IReactiveObject reactiveObject2)
                {
                    reactiveObject2.RaisePropertyChanged(qProperty.Name);
                }
            }
        }

        /// <summary>
        /// Pushes each change to a Reactive property of from into the Reactive property of to that
        /// has the same name and type, and first copies the current values when populateOnBinding
        /// is true. If to is null, qProperties is null and the ?? true keeps every source property,
        /// so the subscriptions are still made but every set is skipped.
        /// </summary>
        public static IDisposable ReactiveBindOneWay<T, Q>(this T from, Q to, bool populateOnBinding = true)
            where T : ReactiveObjectBase
            where Q : ReactiveObjectBase
        {
            var returnValue = new CompositeDisposable();

            var fromProperties =
                from
                .GetType()
                .GetProperties()
                .Where(x => x.GetCustomAttributes<ReactiveUI.Fody.Helpers.ReactiveAttribute>().Any() &&
                    x.GetGetMethod() != null);

            var qProperties =
                to?
                .GetType()
                .GetProperties()
                .Where(x => x.GetCustomAttributes<ReactiveUI.Fody.Helpers.ReactiveAttribute>().Any() &&
                    x.GetSetMethod() != null &&
                    x.GetGetMethod() != null
                    );

            var newList = fromProperties
                .Where(x => qProperties?.Any(y => y.Name == x.Name && y.PropertyType == x.PropertyType) ?? true);

            foreach (var tProperty in newList)
            {
                var qProperty = qProperties?.Single(x => x.Name == tProperty.Name);

                if (populateOnBinding)
                {
                    var value = tProperty.GetValue(from);
                    qProperty?.SetValue(to, value);
                }

                from
                    .WhenAnyPropertyChanged(tProperty.Name)
                    .Subscribe(x =>
                    {
                        // x is the object that raised the change, so the value is read fresh on
                        // each notification and not captured at bind time.
                        var value = tProperty.GetValue(x);
                        qProperty?.SetValue(to, value);
                    })
                    .AddToDisposables(returnValue);
            }

            return returnValue;
        }

        /// <summary>
        /// Binds in both directions without an initial copy, so the two objects can differ until
        /// one of them changes. A set on one side raises a change that sets the other side again,
        /// and this echo ends only where a setter raises nothing for an unchanged value.
        /// </summary>
        public static IDisposable ReactiveBindTwoWay<T, Q>(this T from, Q to)
            where T : ReactiveObjectBase
            where Q : ReactiveObjectBase
        {
            var returnValue = new CompositeDisposable();

            var fromProperties =
                from
                .GetType()
                .GetProperties()
                .Where(x => x.GetCustomAttributes<ReactiveUI.Fody.Helpers.ReactiveAttribute>().Any() && 
                    x.GetSetMethod() != null &&
                    x.GetGetMethod() != null
                    );

            var qProperties =
                to
                .GetType()
                .GetProperties()
                .Where(x => x.GetCustomAttributes<ReactiveUI.Fody.Helpers.ReactiveAttribute>().Any() && 
                    x.GetSetMethod() != null &&
                    x.GetGetMethod() != null
                    );

            var newList = fromProperties
                .Where(x => qProperties.Any(y => y.Name == x.Name && y.PropertyType == x.PropertyType));

            foreach (var tProperty in newList)
            {
                var qProperty = qProperties.Single(x => x.Name == tProperty.Name);

                from
                    .WhenAnyPropertyChanged(tProperty.Name)
                    .Subscribe(x =>
                    {
                        var value = tProperty.GetValue(x);
                        qProperty.SetValue(to, value);
                    })
                    .AddToDisposables(returnValue);

                // Watching to under tProperty.Name works because paired properties always have the
                // same name.
                to
                    .WhenAnyPropertyChanged(tProperty.Name)
                    .Subscribe(x =>
                    {
                        var value = qProperty.GetValue(x);
                        tProperty.SetValue(from, value);
                    })
                    .AddToDisposables(returnValue);
            }

            return returnValue;
        }        
    }
}
