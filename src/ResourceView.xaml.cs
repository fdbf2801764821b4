/*
 * Code-behind for the resource window, which only answers the ResourceViewModel's request to
 * close: it attaches on load when DataContext is that view model and detaches on unload.
 */
using System.Windows;
using Belnedex.Revit.Presentation.ViewModels;
using Microsoft.WindowsAPICodePack.Dialogs;

namespace Belnedex.Revit.Presentation.Views
{
    /// <summary>
    /// Interaction logic for ResourceView.xaml
    /// </summary>
    public partial class ResourceView : Window
    {
        private ResourceViewModel? _viewModel;

        public ResourceView()
        {
            InitializeComponent();
        }

        private void this_Loaded(object sender, RoutedEventArgs e)
        {
            _viewModel = DataContext as ResourceViewModel;

            if (_viewModel is not null)
            {
                _viewModel.RequestClose += WindowClosed;
            }

        }
        private void this_Unloaded(object sender, RoutedEventArgs e)
        {
            if (_viewModel is not null)
            {
                _viewModel.RequestClose -= WindowClosed;
            }
        }

        private void WindowClosed()
        {
            // Closing through the view model reports true to the ShowDialog caller.
            this.DialogResult = true;
            Close();
        }
    }
}
