/*
 * Keeps a static list of open WinUI windows so code can find the window hosting a UI element;
 * windows join through CreateWindow or TrackWindow and leave when their Closed event fires.
 */
using System;
using System.Collections.Generic;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Input;
using WinRT.Interop;
using Microsoft.Windows.AppLifecycle;
using Windows.Win32;
using Windows.Win32.Foundation;
using Microsoft.UI;

namespace PrivoLor.Helper;

public class WindowHelper
{
    private static readonly List<Window> _activeWindows = new();

        public static Window CreateWindow(Type windowType)
        {
            // "as Window" yields null for a type that is not a Window; TrackWindow then ignores it
            // and null is returned.
            Window window = Activator.CreateInstance(windowType) as Window;
            TrackWindow(window);
            return window;
        }

        public static void TrackWindow(Window window)
        {
            if (window == null)
                return;

            window.Closed += (sender, args) =>
            {
                _activeWindows.Remove(window);
            };
            _activeWindows.Add(window);
        }

        public static Window? GetWindowForElement(UIElement element)
        {
            // Matches by XamlRoot, so an element not yet in a visual tree gets null.
            if (element.XamlRoot != null)
            {
                foreach (var window in _activeWindows)
                {
                    if (element.XamlRoot == window.Content.XamlRoot)
                    {
                        return window;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the live list itself, which changes as windows open and close.
        /// </summary>
        public static List<Window> ActiveWindows => _activeWindows;
}
