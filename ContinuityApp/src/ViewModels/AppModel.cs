/*
 * Plain data holders: one app entry with id, name, path and icon, and a list of objects grouped
 * under one Key.
 */
using System.Collections.Generic;
using Microsoft.UI.Xaml.Media;

namespace ContinuityApp.ViewModels
{
    public class AppModel
    {
        public string AppId { get; set; }
        public string AppName { get; set; }
        public string AppPath { get; set; }
        public ImageSource AppIcon { get; set; }
    }

    public class GroupInfoList : List<object>
    {
        public GroupInfoList(IEnumerable<object> items) : base(items)
        {
        }

        /// <summary>
        /// The group label. It can hold any object and is set apart from the list's items.
        /// </summary>
        public object Key { get; set; }
    }
}
