/*
 * Code-behind for the .blpr import window: on load it attaches to a BlprViewModel found in
 * DataContext and serves its requests for a file dialog, an information message and closing, then
 * detaches the same handlers on unload.
 */
using System.Windows;
using Belnedex.Revit.Presentation.ViewModels;
using Microsoft.WindowsAPICodePack.Dialogs;
using System.IO;

namespace Belnedex.Revit.Presentation.Views
{
    /// <summary>
    /// Interaction logic for BlprView.xaml
    /// </summary>
    public partial class BlprView : Window
    {
        private BlprViewModel? _viewModel;

        public BlprView()
        {
            InitializeComponent();
        }

        private void this_Loaded(object sender, RoutedEventArgs e)
        {
            // If DataContext is not a BlprViewModel, no handlers are attached and the window never
            // answers the view model's requests.
            _viewModel = DataContext as BlprViewModel;

            if(_viewModel is not null)
            {
                _viewModel.ShowOpenFileDialog += ShowOpenFileDialog;
                _viewModel.ShowMessage += ShowOkMessage;
                _viewModel.RequestClose += WindowClosed;
            }

        }
        private void this_Unloaded(object sender, RoutedEventArgs e)
        {
            if (_viewModel is not null)
            {
                _viewModel.ShowOpenFileDialog -= ShowOpenFileDialog;
                _viewModel.ShowMessage -= ShowOkMessage;
                _viewModel.RequestClose -= WindowClosed;
            }
        }


        /// <summary>
        /// Returns the picked file, or the incoming path when the dialog is cancelled; a path such
        /// as dir\a.blpr makes the dialog open in dir, and a blank path leaves the dialog's own
        /// starting folder.
        /// </summary>
        private string ShowOpenFileDialog(string initFilePath)
        {
            string selectedFile = initFilePath;

            using(CommonOpenFileDialog dialog = new CommonOpenFileDialog())
            {
                if (!string.IsNullOrWhiteSpace(initFilePath))
                {
                    dialog.InitialDirectory = Path.GetDirectoryName(initFilePath);
                }

                // The .blpr filter is added before the catch-all filter, so it is listed first.
                dialog.Filters.Add(new CommonFileDialogFilter("blpr Files", "*.blpr"));
                dialog.Filters.Add(new CommonFileDialogFilter("All Files", "*.*"));
         
                if (dialog.ShowDialog() == CommonFileDialogResult.Ok)
                {
                    selectedFile = dialog.FileName;
                }
            }

            return selectedFile;
        }

        private void ShowOkMessage(string message)
        {
            MessageBox.Show(this, message, "", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        private void WindowClosed()
        {
            // Setting DialogResult needs the window to have been opened with ShowDialog; that
            // caller receives true.
            this.DialogResult = true;
            Close();
        }
    }
}
