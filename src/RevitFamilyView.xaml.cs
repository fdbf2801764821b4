/*
 * Code-behind for the Revit family window: on load it attaches to a RevitFamilyViewModel found in
 * DataContext, shows its messages as information boxes and closes on request, and it detaches the
 * same handlers on unload.
 */
using System.Windows;
using Belnedex.Revit.Presentation.ViewModels;
using Microsoft.WindowsAPICodePack.Dialogs;

namespace Belnedex.Revit.Presentation.Views
{
    /// <summary>
    /// Interaction logic for RevitFamilyView.xaml
    /// </summary>
    public partial class RevitFamilyView : Window
    {
        private RevitFamilyViewModel? _viewModel;

        public RevitFamilyView()
        {
            InitializeComponent();
        }

        private void this_Loaded(object sender, RoutedEventArgs e)
        {
            // Handlers are attached only when DataContext is a RevitFamilyViewModel; otherwise its
            // requests go unanswered.
            _viewModel = DataContext as RevitFamilyViewModel;

            if(_viewModel is not null)
            {
                _viewModel.ShowMessage += ShowOkMessage;
                _viewModel.RequestClose += WindowClosed;
            }

        }
        private void this_Unloaded(object sender, RoutedEventArgs e)
        {
            if (_viewModel is not null)
            {
                _viewModel.ShowMessage -= ShowOkMessage;
                _viewModel.RequestClose -= WindowClosed;
            }
        }


        private void ShowOkMessage(string message)
        {
            MessageBox.Show(this, message, "", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        private void WindowClosed()
        {
            // Reports true to the caller of ShowDialog before the window closes.
            this.DialogResult = true;
            Close();
        }
    }
}
