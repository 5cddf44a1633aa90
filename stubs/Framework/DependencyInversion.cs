// Stand-in for the maker's framework (Solribex.Framework.Infraestrutura.DependencyInversion and
// Solribex.Infraestrutura.Dependency), which is not available: registrations gathered by
// ImmutableContainerBuilder, and the Container that resolves a type by building it through its
// public constructor from the registered instances and types. A transient type is built anew on
// each resolution; Factory<T> is always resolvable and resolves T on each Create().
using System.Reflection;
using Solribex.Framework.Infraestrutura.DependencyInversion;
using Solribex.Infraestrutura.Dependency;
using Solribex.Presentation.View.UseCase;

namespace Solribex.Framework.Infraestrutura.DependencyInversion
{
    /// <summary>A fixed set of registrations; derive from it or give it instances for the host's part.</summary>
    public class ImmutableContainerBuilder
    {
        public ImmutableContainerBuilder(IEnumerable<ContainerRegistration> registrations)
        {
            Solribex.Validation.Requires.NotNull(registrations, nameof(registrations));
            Registrations = registrations.ToArray();
        }

        public IReadOnlyList<ContainerRegistration> Registrations { get; }

        /// <summary>T is built through its public constructor on each resolution.</summary>
        public static ContainerRegistration CreateTransient<T>() where T : class
            => new(typeof(T), container => container.Build(typeof(T)));

        /// <summary>The instance is what every resolution of T gives.</summary>
        public static ContainerRegistration CreateInstance<T>(T instance) where T : class
        {
            Solribex.Validation.Requires.NotNull(instance, nameof(instance));
            return new(typeof(T), _ => instance);
        }
    }
}

namespace Solribex.Infraestrutura.Dependency
{
    public sealed class ContainerRegistration
    {
        internal ContainerRegistration(Type type, Func<Container, object> create)
        {
            Type = type;
            Create = create;
        }

        /// <summary>The type this registration resolves.</summary>
        public Type Type { get; }

        internal Func<Container, object> Create { get; }
    }

    public sealed class Container
    {
        private static readonly MethodInfo CreateFactoryMethod =
            typeof(Container).GetMethod(nameof(CreateFactory), BindingFlags.NonPublic | BindingFlags.Instance);

        private readonly Dictionary<Type, ContainerRegistration> registrations = new();

        /// <summary>Joins the builders' registrations; a type registered twice is an error.</summary>
        public Container(params ImmutableContainerBuilder[] builders)
        {
            foreach (var registration in builders.SelectMany(b => b.Registrations))
                if (!registrations.TryAdd(registration.Type, registration))
                    throw new ArgumentException($"{registration.Type.Name} is registered twice.", nameof(builders));
        }

        public T Resolve<T>() => (T)Resolve(typeof(T));

        public object Resolve(Type type)
        {
            if (registrations.TryGetValue(type, out var registration))
                return registration.Create(this);
            if (IsFactory(type))
                return CreateFactoryMethod.MakeGenericMethod(type.GetGenericArguments()[0]).Invoke(this, null);
            throw new InvalidOperationException($"{type.Name} is not registered.");
        }

        /// <summary>Builds the type through the public constructor with the most parameters that can all be resolved.</summary>
        internal object Build(Type type)
        {
            var constructor = type.GetConstructors()
                .OrderByDescending(c => c.GetParameters().Length)
                .FirstOrDefault(c => c.GetParameters().All(p => CanResolve(p.ParameterType)));
            if (constructor is null)
            {
                var missing = type.GetConstructors().SelectMany(c => c.GetParameters())
                    .Select(p => p.ParameterType).Where(t => !CanResolve(t)).Select(t => t.Name).Distinct();
                throw new InvalidOperationException($"{type.Name} has no public constructor whose parameters are all registered (missing: {string.Join(", ", missing)}).");
            }
            return constructor.Invoke(constructor.GetParameters().Select(p => Resolve(p.ParameterType)).ToArray());
        }

        private bool CanResolve(Type type) => registrations.ContainsKey(type) || IsFactory(type);

        private static bool IsFactory(Type type) => type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Factory<>);

        private Factory<T> CreateFactory<T>() => new(() => (T)Resolve(typeof(T)));
    }
}
