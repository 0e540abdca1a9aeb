// Stand-in for Tobii.EyeX.Common.Extensions: ForEach and ExceptOfType over a sequence, IsNullOrEmpty on a string.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Tobii.EyeX.Common.Extensions
{
    public static class CommonExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (var item in source)
            {
                action(item);
            }
        }

        public static IEnumerable<TSource> ExceptOfType<TSource, TExcluded>(this IEnumerable<TSource> source)
        {
            return source.Where(item => !(item is TExcluded));
        }

        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }
    }
}
