using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Syrenix.ViewModels.Common;

namespace Syrenix.Pages.Common
{
    public delegate void RemoveTagsHandler(List<TagDataViewModel> tagDataViewModels);

    /// <summary>
    /// The search filters in use, as tags; removing a tag raises RemoveTags with it, so the page
    /// can drop the filter.
    /// </summary>
    public partial class TagParts
    {
        private readonly ObservableCollection<TagDataViewModel> tags = new ObservableCollection<TagDataViewModel>();

        public event RemoveTagsHandler RemoveTags;

        public TagParts()
        {
            InitializeComponent();
            TagItems.ItemsSource = tags;
        }

        /// <summary>
        /// Adds a tag for the filter item parameter, once.
        /// </summary>
        public void AddTagByParameter(string tagName, object parameter)
        {
            if (tags.All(x => x.Parameter != parameter))
            {
                tags.Add(new TagDataViewModel { TagName = tagName, Parameter = parameter });
            }
        }

        public void RemoveTagByParameter(object parameter)
        {
            foreach (TagDataViewModel tag in tags.Where(x => x.Parameter == parameter).ToList())
            {
                tags.Remove(tag);
            }
        }

        private void BtnRemoveTag_OnClick(object sender, RoutedEventArgs e)
        {
            TagDataViewModel tag = (sender as FrameworkElement)?.DataContext as TagDataViewModel;
            if (null != tag)
            {
                tags.Remove(tag);
                RemoveTags?.Invoke(new List<TagDataViewModel> { tag });
            }
        }
    }
}
