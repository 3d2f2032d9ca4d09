/*
 * Base for reactive models that, on construction, gives every public IReactiveCommand property not
 * marked DoNotBind a ReactiveCommand. A property with no Handler name gets a no-op command;
 * otherwise it gets one wrapping the method that the Handler names. Each created command goes into
 * the Disposables collection, and Dispose releases that collection.
 */
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reflection;
using System.Text.Json.Serialization;
using Application.TORRALIX.Common.Attributes;
using ReactiveUI;

namespace Application.TORRALIX.Common;

public abstract class ReactiveObjectBase : ReactiveObject, ICompositDisposable
{
    /// <summary>
    /// Excluded from JSON, so the disposables are never serialized.
    /// </summary>
    [JsonIgnore]
    public CompositeDisposable Disposables
    {
        get
        {
            // A disposed collection is replaced by a fresh one, so commands added after Dispose
            // still have an owner.
            if (m_disposables is not null && !m_disposables.IsDisposed)
            {
                return m_disposables;
            }

            m_disposables = new CompositeDisposable();
            return m_disposables;
        }
    }
    /// <summary>
    /// A field initializer runs before the constructor body, so BindCommands can already add to
    /// this collection.
    /// </summary>
    private CompositeDisposable m_disposables = new();

    private static readonly Action _voidAction = () => { };

    public ReactiveObjectBase()
    {
        BindCommands();
    }

    /// <summary>
    /// Reflects over the runtime type, so command properties declared in derived classes are
    /// included; each needs a setter, because SetValue assigns the command.
    /// </summary>
    private void BindCommands()
    {
        var commands = GetType().GetProperties().Where(x => typeof(IReactiveCommand).IsAssignableFrom(x.PropertyType) && x.GetCustomAttribute<DoNotBindAttribute>() == null);
        foreach (var command in commands)
        {
            // True when every generic argument is Unit, as in ReactiveCommand<Unit, Unit>. A
            // command with no Handler name and a non-Unit argument matches neither branch below
            // and stays unassigned.
            var canExecute = command.PropertyType.GetGenericArguments().All(x => x == typeof(Unit));
            var methodName = command.GetCustomAttributes<HandlerAttribute>().SingleOrDefault()?.MethodName;
            dynamic? instance;
            //force the command to be a reactive command
            if (string.IsNullOrEmpty(methodName) & canExecute)
            {
                instance = ReactiveCommand.Create(_voidAction);
                Disposables.Add(instance);
                command.SetValue(this, instance);
                continue;
            }
            //get methodInfo for command based off its generic args and attribute (named method)
            if (!string.IsNullOrEmpty(methodName))
            {
                // Looks at public and non-public, instance and static methods with exactly this
                // name.
                var methodQuery = GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.FlattenHierarchy | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public).Where(x => x.Name.Equals(methodName));
                var genericArguments = command.PropertyType.GetGenericArguments();
                var paramType = genericArguments[0];
                var returnType = genericArguments[1];
                // The output must equal the return type, or be Unit for void or Task<Unit>, or be
                // T for Task<T>. A Unit input needs no parameter; any other input needs exactly
                // one parameter of that type. For ReactiveCommand<string, Unit>, void Save(string)
                // qualifies, and SingleOrDefault throws if two overloads qualify.
                var method = methodQuery.Where(x =>
                    x.ReturnType == returnType || (x.ReturnType == typeof(void) && returnType == typeof(Unit)) ||
                    (x.ReturnType == typeof(Task<Unit>) && returnType == typeof(Unit)) ||
                    (x.ReturnType.IsGenericType && x.ReturnType.GetGenericTypeDefinition() == typeof(Task<>) && x.ReturnType.GetGenericArguments().FirstOrDefault() == returnType)
                ).Where(x => paramType == typeof(Unit) && x.GetParameters().Length == 0 || paramType != typeof(Unit) && x.GetParameters().Length == 1 && x.GetParameters()[0].ParameterType == paramType).SingleOrDefault();
                // Throws inside the constructor, so a handler whose name or signature doesn't
                // match fails when the object is created.
                if(method is null)
                {
                    throw new ArgumentOutOfRangeException(nameof(method));
                }

                var hasTaskReturn = method.ReturnType.IsGenericType && method.ReturnType.GetGenericTypeDefinition() == typeof(Task<>);
                var methodParamType = method.GetParameters().FirstOrDefault()?.ParameterType;

                Type delegateType;
                // Void without a parameter gives Action, and void with one gives Action<T>.
                // Anything else gives Func<R> or Func<P,R>, where R may be a Task<T>.
                if (!hasTaskReturn && method.ReturnType == typeof(void) && methodParamType is null)
                {
                    delegateType = typeof(Action);
                }
                else if (!hasTaskReturn && method.ReturnType == typeof(void) && methodParamType is not null)
                {
                    delegateType = typeof(Action<>).MakeGenericType(methodParamType);
                }
                else if (!hasTaskReturn && method.ReturnType == typeof(void))
                {
                    delegateType = typeof(Action<>).MakeGenericType(Type.EmptyTypes);
                }
                else if(methodParamType is null)
                {
                    delegateType = typeof(Func<>).MakeGenericType(method.ReturnType);
                }
                else
                {
                    delegateType = typeof(Func<,>).MakeGenericType(methodParamType, method.ReturnType);
                }

                // Static handlers are bound without a target; instance handlers are bound to this
                // object.
                dynamic dg = method.IsStatic ? method.CreateDelegate(delegateType) : method.CreateDelegate(delegateType, this);
                dynamic createCommand;
                // Dynamic dispatch picks the ReactiveCommand overload for the delegate's runtime
                // type; Task-returning handlers use CreateFromTask.
                if (!hasTaskReturn)
                {
                    createCommand = ReactiveCommand.Create(dg);
                }
                else
                {
                    createCommand = ReactiveCommand.CreateFromTask(dg);
                }

                instance = createCommand;
                Disposables.Add(instance);
                command.SetValue(this, instance);
            }
        }
    }

    /// <summary>
    /// Called by the woven setters of [Reactive] properties, so that ReactiveUI observers see the change.
    /// </summary>
    protected void OnPropertyChanged(string propertyName) => this.RaisePropertyChanged(propertyName);

    /// <summary>
    /// Disposes every command created in BindCommands; a later read of Disposables creates a new,
    /// empty collection.
    /// </summary>
    public virtual void Dispose()
    {
        m_disposables?.Dispose();
        GC.SuppressFinalize(this);
    }
}
