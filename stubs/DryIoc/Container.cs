// Stand-in for the DryIoc container: instances kept by service type, resolved by type, and objects built by reflection.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DryIoc
{
    public interface IResolver
    {
        object Resolve(Type serviceType);
    }

    public interface IContainer : IResolver
    {
    }

    /// <summary>How a container made for one <c>New</c> call shares the registrations of its parent.</summary>
    public enum RegistrySharing
    {
        CloneButKeepCache
    }

    /// <summary>What is being resolved.</summary>
    public class Request
    {
    }

    public class Container : IContainer
    {
        private readonly Dictionary<Type, object> _instances = new Dictionary<Type, object>();

        public void UseInstance(Type serviceType, object instance)
        {
            lock (_instances)
                _instances[serviceType] = instance;
        }

        public object Resolve(Type serviceType)
        {
            object instance;
            if (TryResolve(serviceType, out instance))
                return instance;
            throw new InvalidOperationException("Unable to resolve " + serviceType + ": no instance is registered.");
        }

        internal bool TryResolve(Type serviceType, out object instance)
        {
            lock (_instances)
                return _instances.TryGetValue(serviceType, out instance);
        }

        internal Container Clone()
        {
            var clone = new Container();
            lock (_instances)
                foreach (var pair in _instances)
                    clone._instances[pair.Key] = pair.Value;
            return clone;
        }
    }

    public static class Resolver
    {
        public static T Resolve<T>(this IResolver resolver)
        {
            return (T)resolver.Resolve(typeof(T));
        }

        /// <summary>
        /// Builds a <typeparamref name="T"/> with its public constructor that has the most arguments it can fill:
        /// arguments chosen by <paramref name="made"/> get their given value, the others are resolved from the
        /// container, optional ones left out take their default.
        /// </summary>
        public static T New<T>(this IContainer container, ParameterSelector made, RegistrySharing registrySharing)
        {
            var scope = container as Container;
            if (scope != null && registrySharing == RegistrySharing.CloneButKeepCache)
                scope = scope.Clone();
            var request = new Request();
            var constructors = typeof(T).GetConstructors(BindingFlags.Public | BindingFlags.Instance)
                .OrderByDescending(c => c.GetParameters().Length);
            foreach (var constructor in constructors)
            {
                var parameters = constructor.GetParameters();
                var args = new object[parameters.Length];
                var filled = true;
                for (var i = 0; i < parameters.Length && filled; i++)
                {
                    object value;
                    if (made != null && made.TryGetValue(parameters[i], request, out value))
                        args[i] = value;
                    else if (scope != null ? scope.TryResolve(parameters[i].ParameterType, out value) : TryResolve(container, parameters[i].ParameterType, out value))
                        args[i] = value;
                    else if (parameters[i].IsOptional)
                        args[i] = parameters[i].DefaultValue;
                    else
                        filled = false;
                }
                if (filled)
                    return (T)constructor.Invoke(args);
            }
            throw new InvalidOperationException("Unable to construct " + typeof(T) + ": no public constructor whose arguments can all be filled.");
        }

        private static bool TryResolve(IResolver resolver, Type type, out object value)
        {
            try
            {
                value = resolver.Resolve(type);
                return true;
            }
            catch (Exception)
            {
                value = null;
                return false;
            }
        }
    }
}
