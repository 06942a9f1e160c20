/*
 * Hosts a frame of sub-pages and routes navigation into it. Navigate skips a request for the page
 * type already shown and otherwise picks a transition. It then hands the sub-page this host and
 * its shared view model through NavigationRootPageArgs and resets the view model's help command
 * and back-button flag. It also stores a one-shot callback that the frame's Navigated event runs
 * and clears. Failures in Navigate are logged, not rethrown.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using ContinuityAppControlCenter.ViewModels;
using ContinuityAppControlCenter.Views.SubViews;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media.Animation;
using System;

namespace ContinuityAppControlCenter.Views;

/// <summary>
/// Sent as the navigation parameter so a sub-page can reach its host page and view model, while
/// Parameter carries the caller's own argument.
/// </summary>
public class NavigationRootPageArgs
{
    public Page NavigationRootPage;
    public ObservableObject NavigationRootViewModel;
    public object? Parameter;
}

public sealed partial class SubViewPage : Page
{
    private SubViewModel _viewModel;
    public Type CurrentPageType => SubViewFrame?.CurrentSourcePageType;
    /// <summary>
    /// Holds only one pending callback, so a later Navigate replaces one that has not run yet.
    /// </summary>
    private Action _onNavigated;

    public SubViewPage()
    {
        InitializeComponent();
        _viewModel = new SubViewModel();

        SubViewFrame.Navigated += SubViewFrame_Navigated;
    }

    private void SubViewFrame_Navigated(object sender, Microsoft.UI.Xaml.Navigation.NavigationEventArgs e)
    {
        _onNavigated?.Invoke();
        // Cleared after running so later navigations, such as GoBack, do not run it again.
        _onNavigated = null;
    }

    public void Navigate(Type pageType, Action onNavigated = null, object? targetArguments = null, NavigationTransitionInfo? navigationTransitionInfo = null)
    {
        try
        {
            if (SubViewFrame.CurrentSourcePageType == pageType)
            {
                // Returning here leaves onNavigated unused, and any earlier pending callback stays
                // in place.
                return;
            }

            // Leaving BlankPage without a given transition keeps it null, while every other case
            // slides in from the bottom.
            if (navigationTransitionInfo == null && SubViewFrame.CurrentSourcePageType != typeof(BlankPage))
            {
                navigationTransitionInfo = new SlideNavigationTransitionInfo()
                {
                    Effect = SlideNavigationTransitionEffect.FromBottom
                };
            }

            var args = new NavigationRootPageArgs()
            {
                NavigationRootPage = this,
                NavigationRootViewModel = _viewModel,
                Parameter = targetArguments,
            };

            // Stored before the frame navigates so the Navigated handler finds it.
            _onNavigated = onNavigated;

            // 由Page发起导航，清除现有的HelpButtonCommand和ShowBackButton
            _viewModel.HelpButtonCommand = null;
            _viewModel.ShowBackButton = true;
            SubViewFrame.Navigate(pageType, args, navigationTransitionInfo);
        }
        catch (Exception ex)
        {
            ContinuityAppSharedLib.LogHelper.Error(nameof(SubViewPage), ex.Message, nameof(Navigate));
        }
    }

    public void GoBack()
    {
        // Back to the previous sub-page of this page's frame; the first one has nothing behind it.
        if (SubViewFrame.CanGoBack)
        {
            SubViewFrame.GoBack();
        }
    }

    private void BackButton_Click(object sender, RoutedEventArgs e)
    {
        GoBack();
    }
}
