/*
 * Builds a TOut from a DryIoc container, passing the given value to its TParam-typed parameters.
 */
using DryIoc;
using System;

namespace SybeNix.Ioc
{
    public static class DryIocNewContainer
    {

        public static TOut New<TOut, TParam>(this DryIoc.IContainer container, TParam value)
        {
            // Other constructor dependencies still come from the container's registrations.
            return container.New<TOut>(Parameters.Of.Type<TParam>(x => value), RegistrySharing.CloneButKeepCache);
        }

    }
}
