// Stand-in for Castle.Core.Internal.CollectionExtensions (dropped from Castle.Core 5, which Windsor 6 needs),
// written from its caller: IsNullOrEmpty of any sequence.
using System.Collections;

namespace Castle.Core.Internal
{
    public static class CollectionExtensions
    {
        public static bool IsNullOrEmpty(this IEnumerable collection)
        {
            return collection == null || !collection.GetEnumerator().MoveNext();
        }
    }
}
