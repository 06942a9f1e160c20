using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Markup;

namespace ContinuityAppControlCenter.Helper
{
    /// <summary>
    /// The x:Bind part of the generated page code (*.g.i.cs; the XAML compiler that writes it runs on
    /// Windows only). Each binding sets its target from its source path when the root element first
    /// loads, or on Update(); a OneWay binding follows PropertyChanged on each object of its path. A
    /// null step on the path leaves the target as it is, as x:Bind does.
    /// </summary>
    public sealed class XamlBindings
    {
        private readonly List<Binding> _bindings = new();
        private FrameworkElement? _root;
        private bool _initialized;

        /// <summary>
        /// Adds one binding: set writes the source value to the target; follow gives, for OneWay,
        /// each object on the source path with the property read from it.
        /// </summary>
        public void Add(Action set, params (Func<object?> source, string property)[] follow)
        {
            _bindings.Add(new Binding(set, follow));
        }

        /// <summary>
        /// The root whose resources come before the application's for converters, and whose
        /// first Loading runs the bindings.
        /// </summary>
        public void Attach(FrameworkElement root)
        {
            _root = root;
            root.Loading += (s, e) =>
            {
                if (!_initialized)
                {
                    Update();
                }
            };
        }

        public void Update()
        {
            _initialized = true;
            foreach (var binding in _bindings)
            {
                binding.Run();
            }
        }

        public void StopTracking()
        {
            foreach (var binding in _bindings)
            {
                binding.Unhook();
            }
        }

        /// <summary>
        /// Converter={StaticResource key}: the root's resources first, then the application's.
        /// </summary>
        public T Convert<T>(string key, object? value, string? parameter = null)
        {
            object? converter = null;
            if (_root?.Resources.TryGetValue(key, out converter) != true)
            {
                converter = Application.Current.Resources[key];
            }
            return To<T>(((IValueConverter)converter!).Convert(value!, typeof(T), parameter!, null!));
        }

        /// <summary>
        /// The conversions x:Bind makes between a source value and the target property's type.
        /// </summary>
        public static T To<T>(object? value)
        {
            return value switch
            {
                null => default!,
                T same => same,
                bool b when typeof(T) == typeof(Visibility) => (T)(object)(b ? Visibility.Visible : Visibility.Collapsed),
                IConvertible when typeof(T).IsPrimitive => (T)System.Convert.ChangeType(value, typeof(T)),
                _ => (T)XamlBindingHelper.ConvertValue(typeof(T), value),
            };
        }

        /// <summary>
        /// x:Bind inside a DataTemplate: the item is the element's DataContext, and each time it
        /// changes (a new or recycled item) the element's bindings are made anew on it.
        /// </summary>
        public static void ForItem<TItem>(FrameworkElement root, FrameworkElement element, Action<XamlBindings, TItem> add)
            where TItem : class
        {
            XamlBindings? bindings = null;
            element.DataContextChanged += (s, e) =>
            {
                bindings?.StopTracking();
                bindings = null;
                if (e.NewValue is TItem item)
                {
                    bindings = new XamlBindings { _root = root };
                    add(bindings, item);
                    bindings.Update();
                }
            };
        }

        private sealed class Binding
        {
            private readonly Action _set;
            private readonly (Func<object?> source, string property)[] _follow;
            private readonly List<(INotifyPropertyChanged source, PropertyChangedEventHandler handler)> _hooks = new();

            public Binding(Action set, (Func<object?> source, string property)[] follow)
            {
                _set = set;
                _follow = follow;
            }

            public void Run()
            {
                Unhook();
                try
                {
                    _set();
                }
                catch (NullReferenceException)
                {
                }
                foreach (var (source, property) in _follow)
                {
                    object? owner;
                    try
                    {
                        owner = source();
                    }
                    catch (NullReferenceException)
                    {
                        owner = null;
                    }
                    if (owner is INotifyPropertyChanged notifier)
                    {
                        PropertyChangedEventHandler handler = (s, e) =>
                        {
                            if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == property)
                            {
                                Run();
                            }
                        };
                        notifier.PropertyChanged += handler;
                        _hooks.Add((notifier, handler));
                    }
                }
            }

            public void Unhook()
            {
                foreach (var (source, handler) in _hooks)
                {
                    source.PropertyChanged -= handler;
                }
                _hooks.Clear();
            }
        }
    }
}
