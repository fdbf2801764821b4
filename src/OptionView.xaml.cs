/*
 * Code-behind for the options window: it attaches to an OptionViewModel in DataContext on load and
 * answers its requests with a folder picker, an error message box and closing. On unload it
 * detaches those handlers and drops the reference.
 */
using Belnedex.Revit.Presentation.ViewModels;
using Microsoft.WindowsAPICodePack.Dialogs;
using System;
using System.IO;
using System.Windows;

namespace Belnedex.Revit.Presentation.Views
{
    /// <summary>
    /// Interaction logic for OptionView.xaml
    /// </summary>
    public partial class OptionView : Window
    {
        private OptionViewModel? _viewModel;

        public OptionView()
        {
            InitializeComponent();
        }

        private void this_Loaded(object sender, RoutedEventArgs e)
        {
            // _viewModel is assigned only when DataContext is an OptionViewModel; for any other
            // type it keeps its current value.
            if (DataContext is OptionViewModel viewModel)
            {
                _viewModel = viewModel;
                _viewModel.ShowFileDialogHandler += OpenFolderDialog;
                _viewModel.RequestClose += WindowClosed;
                _viewModel.ShowMessage += ShowErrorMessage;
            }

        }

        private void this_Unloaded(object sender, RoutedEventArgs e)
        {
            if (_viewModel is not null)
            {
                _viewModel.ShowFileDialogHandler -= OpenFolderDialog;
                _viewModel.RequestClose -= WindowClosed;
                _viewModel.ShowMessage -= ShowErrorMessage;
                // Clearing the reference makes a repeated Unloaded do nothing and stops the window
                // holding on to the view model.
                _viewModel = null;
            }
        }

        /// <summary>
        /// Returns the picked folder, or the incoming directory unchanged when the dialog is
        /// cancelled.
        /// </summary>
        private string OpenFolderDialog(string initDirectory)
        {
            string selected = initDirectory;

            using (CommonOpenFileDialog dialog = new CommonOpenFileDialog())
            {
                dialog.IsFolderPicker = true;
                // A blank or non-existent directory falls back to the desktop, since
                // Directory.Exists returns false for both.
                if (Directory.Exists(initDirectory))
                {
                    dialog.InitialDirectory = initDirectory;
                }
                else
                {
                    dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                }

                if (dialog.ShowDialog() == CommonFileDialogResult.Ok)
                {
                    selected = dialog.FileName;
                }
            }

            return selected;
        }

        private void WindowClosed()
        {
            this.DialogResult = true;
            Close();
        }

        private void ShowErrorMessage(string message)
        {
            // Uses the error icon, so every message from this view model is shown as an error.
            MessageBox.Show(this, message, "", MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
}
