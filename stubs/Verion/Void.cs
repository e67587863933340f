// Stand-in for the Verion framework's root namespace: the unit type and the task and list
// extensions that Sprayer calls.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Verion
{
    /// <summary>The value of a presenter that takes or returns nothing.</summary>
    public sealed class Void
    {
        private Void()
        {
        }

        public static Void Value { get; } = new Void();
    }

    public static class TaskExtensions
    {
        /// <summary>Awaits the task and continues on the caller's context.</summary>
        public static ConfiguredTaskAwaitable WithSync(this Task task) => task.ConfigureAwait(true);

        public static ConfiguredTaskAwaitable<T> WithSync<T>(this Task<T> task) => task.ConfigureAwait(true);

        /// <summary>Awaits the task without going back to the caller's context.</summary>
        public static ConfiguredTaskAwaitable<T> NoSync<T>(this Task<T> task) => task.ConfigureAwait(false);
    }

    public static class ListExtensions
    {
        /// <summary>The position of the first item that matches, or -1.</summary>
        public static int IndexOf<T>(this IList<T> list, Func<T, bool> predicate)
        {
            for (var i = 0; i < list.Count; i++)
            {
                if (predicate(list[i]))
                {
                    return i;
                }
            }

            return -1;
        }
    }
}
