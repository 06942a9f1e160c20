/*
 * Holds one account's id, display name, avatar image and image padding as bindable state; each
 * setter goes through SetProperty, so a change raises a property-change notification for data
 * binding and an equal value raises none.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media;

namespace ContinuityAppControlCenter.Models
{
    internal class AccountModel : ObservableObject
    {
        private string _id;

        public string Id
        {
            get { return _id; }
            set { SetProperty(ref _id, value); }
        }

        private string _name;

        public string Name
        {
            get { return _name; }
            set { SetProperty(ref _name, value); }
        }

        /// <summary>
        /// The default is a uniform -5 on all four sides rather than zero.
        /// </summary>
        private Thickness _imagePadding = new Thickness(-5);

        public Thickness ImagePadding
        {
            get { return _imagePadding; }
            set { SetProperty(ref _imagePadding, value); }
        }

        private ImageSource _avatarSource;
               

        public ImageSource AvatarSource
        {
            get { return _avatarSource; }
            set { SetProperty(ref _avatarSource, value); }
        }
    }
}
