/*
 * Holds one shared instance of T for each closed generic type, built by reflection through T's
 * parameterless constructor.
 */
using System;

namespace DRAREREX.Misc
{
    public class Singleton<T> where T : class
    {
        private sealed class SingletonCreator
        {
            /// <summary>
            /// Passing true lets Activator use a non-public constructor. If that constructor fails,
            /// the failure surfaces as a TypeInitializationException.
            /// </summary>
            private static readonly T instance = (T)Activator.CreateInstance(typeof(T), true);

            public static T CreatorInstance
            {
                get { return instance; }
            }
        }

        public static T Instance
        {
            get { return SingletonCreator.CreatorInstance; }
        }
    }
}
