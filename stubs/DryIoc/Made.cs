// Stand-in for DryIoc's Parameters: rules that give chosen constructor arguments their values.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace DryIoc
{
    /// <summary>A list of rules, each giving a value to the arguments of one type.</summary>
    public class ParameterSelector
    {
        private readonly List<KeyValuePair<Type, Func<Request, object>>> _rules;

        internal ParameterSelector(List<KeyValuePair<Type, Func<Request, object>>> rules)
        {
            _rules = rules;
        }

        public ParameterSelector Type<T>(Func<Request, T> getValue)
        {
            var rules = new List<KeyValuePair<Type, Func<Request, object>>>(_rules);
            rules.Add(new KeyValuePair<Type, Func<Request, object>>(typeof(T), r => getValue(r)));
            return new ParameterSelector(rules);
        }

        internal bool TryGetValue(ParameterInfo parameter, Request request, out object value)
        {
            // The latest rule wins, as when rules are chained.
            for (var i = _rules.Count - 1; i >= 0; i--)
                if (parameter.ParameterType.IsAssignableFrom(_rules[i].Key))
                {
                    value = _rules[i].Value(request);
                    return true;
                }
            value = null;
            return false;
        }
    }

    public static class Parameters
    {
        /// <summary>No rule yet: every argument is resolved.</summary>
        public static ParameterSelector Of { get; } = new ParameterSelector(new List<KeyValuePair<Type, Func<Request, object>>>());
    }
}
