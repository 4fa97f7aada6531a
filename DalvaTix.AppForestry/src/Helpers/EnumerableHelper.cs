/*
 * Adds a List-style ForEach to any sequence, calling action on each item in order.
 */
using System;
using System.Collections.Generic;

namespace DalvaTix.AppForestry.Helpers
{
    public static class EnumerableHelper
    {
        public static void ForEach<T>(this IEnumerable<T> @this, Action<T> action)
        {
            foreach (var item in @this)
                action(item);
        }
    }
}
