/*
 * Gives each class T one lazily created, thread-safe shared instance, built on first access of
 * Instance through Activator with non-public constructors allowed.
 */
using System;

namespace ContinuityAppControlCenter.Helper
{
    public class Singleton<T> where T : class
    {
        static readonly Lazy<T> instance =
            new(() => Singleton<T>.CreateInstanceOfT());
        public static T Instance
        {
            get
            {
                return instance.Value;
            }
        }

        protected Singleton() { }
        private static T CreateInstanceOfT()
        {
            return Activator.CreateInstance(
                typeof(T), true) as T;
        }
    }
}
