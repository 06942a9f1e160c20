/*
 * Static lookups into the app's resource index: localized strings from two subtrees, and button
 * styles from a XAML dictionary. The static constructor resolves the context and both maps once,
 * before the first call to any method.
 */
using System;
using Windows.ApplicationModel.Resources.Core;
using Microsoft.UI.Xaml;
using ContinuityAppControlCenter.Helper;
using Style = Microsoft.UI.Xaml.Style;

namespace ContinuityAppControlCenter.Helper
{
    public class ResourcesHelper
    {
        private static ResourceContext s_resourceContext;
        private static ResourceMap s_resourceMap;
        private static ResourceMap s_MainResourceMap;

        static ResourcesHelper()
        {
            // A view-independent context lets lookups run without a window, using the app's
            // default qualifiers.
            s_resourceContext = ResourceContext.GetForViewIndependentUse();
            ResourceManager resourceManager = ResourceManager.Current;
            s_resourceMap = resourceManager.MainResourceMap.GetSubtree("ContinuityAppControlCenter/Resources");
            s_MainResourceMap = resourceManager.MainResourceMap.GetSubtree("Resources");
        }

        public static string Resources(string str)
        {
            // Returns the candidate's text, or an empty string when GetValue yields no candidate.
            if (s_resourceMap.GetValue(str, s_resourceContext) is ResourceCandidate candidate)
            {
                return candidate.ValueAsString;
            }
            return "";
        }
        /// <summary>
        /// Same lookup as Resources, but against the top-level Resources subtree.
        /// </summary>
        public static string MainResources(string str)
        {
            if (s_MainResourceMap.GetValue(str, s_resourceContext) is ResourceCandidate candidate)
            {
                return candidate.ValueAsString;
            }
            return "";
        }

        //获取按钮样式
        public static Style GetButtonStyle(string str)
        {
            // The dictionary is loaded from its XAML file on every call, so repeated calls each
            // parse it again.
            ResourceDictionary ResourceStyles = new()
            {
                Source = new Uri("ms-appx:///ContinuityAppControlCenter/Themes/Styles/ButtonStyle.xaml", UriKind.RelativeOrAbsolute)
            };
            if (ResourceStyles.ContainsKey(str))
            {
                return ResourceStyles[str] as Style;

            }
            // An unknown key returns an empty Style rather than null.
            return new Style();
        }
    }
}
