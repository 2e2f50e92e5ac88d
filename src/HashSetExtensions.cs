/*
 * Presizes a HashSet by calling its non-public Initialize method through reflection. The
 * MethodInfo is looked up once per element type, in the static constructor of the generic holder
 * class, and reused afterwards.
 */
using System;
using System.Reflection;

public static class HashSetExtensions
{
    private static class HashSetDelegateHolder<T>
    {
        public static MethodInfo InitializeMethod { get; private set; }

        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.NonPublic;

        static HashSetDelegateHolder()
        {
            InitializeMethod = typeof(System.Collections.Generic.HashSet<T>).GetMethod("Initialize", Flags);
        }
    }

    public static void SetCapacity<T>(this System.Collections.Generic.HashSet<T> hs, int capacity)
    {
        // Initialize is given the capacity as its single argument on the existing set.
        HashSetDelegateHolder<T>.InitializeMethod.Invoke(hs, new object[] { capacity });
    }

    public static System.Collections.Generic.HashSet<T> GetHashSet<T>(int capacity)
    {
        // The set is created empty, then sized, so no elements are lost by the call.
        var set = new System.Collections.Generic.HashSet<T>();
        set.SetCapacity(capacity);

        return set;
    }
}
