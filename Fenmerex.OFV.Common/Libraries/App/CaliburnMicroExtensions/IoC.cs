/*
 * Builds the client's objects from a Unity container that the host hands over once through
 * Initialise. Both Get overloads end in Build. Build resolves an IEnumerable<T> request into an
 * array of every named registration. It leaves abstract, primitive, open-generic and non-transient
 * types to the container, with the given arguments as parameter overrides. For any other type it
 * picks a constructor itself and builds the remaining parameters recursively, passing the same
 * arguments down. ConcreteType and Registration look up the container's default mapping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Practices.Unity;

namespace Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions
{
    /// <summary>
    ///     Resolves the client's objects from the Unity container. The named-argument form takes
    ///     constructor parameter name/value pairs and builds with the constructor those names fit.
    /// </summary>
    public static class IoC
    {
        /// <summary>
        /// Null until Initialise runs, so any Get before that fails on the null container.
        /// </summary>
        internal static IUnityContainer Container { get; private set; }

        /// <summary>
        ///     Hands the application's container to the helpers (called once by the host's bootstrapper).
        /// </summary>
        public static void Initialise(IUnityContainer container)
        {
            Container = container;
        }

        public static T Get<T>()
        {
            return (T)Build(typeof(T), new Dictionary<string, object>());
        }

        public static T Get<T>(params object[] ctorParamNameValuePairs)
        {
            var args = new Dictionary<string, object>();
            // Reads the array as name, value, name, value. An odd trailing element is ignored, a
            // repeated name keeps its last value, and a name that is not a string throws
            // InvalidCastException.
            for (var i = 0; i + 1 < ctorParamNameValuePairs.Length; i += 2)
            {
                args[(string)ctorParamNameValuePairs[i]] = ctorParamNameValuePairs[i + 1];
            }
            return (T)Build(typeof(T), args);
        }

        /// <summary>
        ///     The type the container maps the given type to.
        /// </summary>
        internal static Type ConcreteType(Type type)
        {
            var registration = Registration(type);
            // Falls back to an open-generic registration. For example, with IRepo<> mapped to
            // Repo<> and no mapping for IRepo<Driver>, the result is Repo<Driver>. A type with no
            // registration maps to itself.
            if (registration == null && type.IsGenericType && (registration = Registration(type.GetGenericTypeDefinition())) != null)
            {
                return registration.MappedToType.MakeGenericType(type.GetGenericArguments());
            }
            return registration != null ? registration.MappedToType : type;
        }

        private static ContainerRegistration Registration(Type type)
        {
            // Only the default, unnamed registration counts; named registrations are ignored here.
            return Container.Registrations.FirstOrDefault(r => r.RegisteredType == type && r.Name == null);
        }

        internal static object Build(Type type, IDictionary<string, object> args)
        {
            // Returned as a typed array, which satisfies the IEnumerable<T> cast in Get.
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IEnumerable<>))
            {
                // all the named registrations of the element type
                var element = type.GetGenericArguments()[0];
                var all = Container.ResolveAll(element).ToList();
                var result = Array.CreateInstance(element, all.Count);
                for (var i = 0; i < all.Count; i++)
                {
                    result.SetValue(all[i], i);
                }
                return result;
            }

            var registration = Registration(type);
            var target = ConcreteType(type);
            // These types cannot be, or should not be, constructed here. Singleton-like lifetimes
            // must go through the container so that it can return its shared instance.
            if (target.IsAbstract || target.IsInterface || target.IsPrimitive || target == typeof(string) || target.ContainsGenericParameters ||
                (registration != null && registration.LifetimeManagerType != typeof(TransientLifetimeManager)))
            {
                return Container.Resolve(type, args.Select(a => (ResolverOverride)new ParameterOverride(a.Key, a.Value)).ToArray());
            }

            // the constructor that takes the most given names, then the longest whose other parameters can be resolved
            var ctor = target.GetConstructors()
                .Where(c => c.GetParameters().All(p => args.ContainsKey(p.Name) || p.IsOptional || IsResolvable(p.ParameterType)))
                .OrderByDescending(c => c.GetParameters().Count(p => args.ContainsKey(p.Name)))
                .ThenByDescending(c => c.GetParameters().Length)
                .FirstOrDefault();
            // Reached when no constructor has every parameter given, optional or resolvable. An
            // example is an int parameter whose name was not passed.
            if (ctor == null)
            {
                throw new InvalidOperationException(string.Format("No constructor of {0} fits the arguments {1}", target, string.Join(", ", args.Keys)));
            }
            // For Get<Foo>("id", 5) with constructors Foo(IBar) and Foo(int id, IBar), the second
            // one wins with one given name. Its IBar is then built through Build with the same
            // arguments, so an IBar constructor parameter named id also receives 5.
            return ctor.Invoke(ctor.GetParameters()
                .Select(p => args.ContainsKey(p.Name) ? args[p.Name] : p.IsOptional ? p.DefaultValue : Build(p.ParameterType, args))
                .ToArray());
        }

        private static bool IsResolvable(Type type)
        {
            // Reference types other than string and arrays count as resolvable. Interfaces such as
            // IEnumerable<T> are included and end in the array branch of Build.
            return !type.IsValueType && type != typeof(string) && !type.IsArray;
        }
    }
}
