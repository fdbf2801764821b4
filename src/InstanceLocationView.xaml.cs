/*
 * Code-behind for the instance location window: on load it attaches to an
 * InstanceLocationViewModel in DataContext, answers its file-dialog, message and close requests,
 * and detaches on unload.
 */
using System.Windows;
using Belnedex.Revit.Presentation.ViewModels;
using Microsoft.WindowsAPICodePack.Dialogs;
using System.IO;

namespace Belnedex.Revit.Presentation.Views;

public partial class InstanceLocationView
{
    private InstanceLocationViewModel? _viewModel;

    public InstanceLocationView()
    {
        InitializeComponent();
    }
    private void this_Loaded(object sender, RoutedEventArgs e)
    {
        // A DataContext of any other type leaves every handler detached, so the view model's
        // requests go unanswered.
        _viewModel = DataContext as InstanceLocationViewModel;

        if (_viewModel is not null)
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
    /// Starts in the folder of the given path when one is set, offers .blpr files and then all
    /// files, and returns the given path unchanged if the dialog is cancelled.
    /// </summary>
    private string ShowOpenFileDialog(string initFilePath)
    {
        string selectedFile = initFilePath;

        using (CommonOpenFileDialog dialog = new CommonOpenFileDialog())
        {
            if (!string.IsNullOrWhiteSpace(initFilePath))
            {
                dialog.InitialDirectory = Path.GetDirectoryName(initFilePath);
            }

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
        // The message box is owned by this window, so it stays modal to it.
        MessageBox.Show(this, message, "", MessageBoxButton.OK, MessageBoxImage.Information);
    }

    private void WindowClosed()
    {
        // The caller that opened this window with ShowDialog receives true.
        this.DialogResult = true;
        Close();
    }

}
