/*
 * Code-behind for the progress window: on load it attaches to a ProgressViewModel in DataContext
 * and answers its OK message, yes/no question and close requests, detaching the same handlers on
 * unload.
 */
using Belnedex.Revit.Presentation.ViewModels;
using System.Windows;

namespace Belnedex.Revit.Presentation.Views;

public partial class ProgressView
{
    private ProgressViewModel? _viewModel;

    public ProgressView()
    {
        InitializeComponent();
    }

    private void this_Loaded(object sender, RoutedEventArgs e)
    {
        _viewModel = DataContext as ProgressViewModel;

        if (_viewModel is not null)
        {
            _viewModel.OkMessenger += ShowOkMessage;
            _viewModel.YesOrNoMessenger += ShowYesOrNoMessage;
            _viewModel.RequestClose += WindowClosed;
        }

    }
    private void this_Unloaded(object sender, RoutedEventArgs e)
    {
        if (_viewModel is not null)
        {
            _viewModel.OkMessenger -= ShowOkMessage;
            _viewModel.YesOrNoMessenger -= ShowYesOrNoMessage;
            _viewModel.RequestClose -= WindowClosed;
        }
    }


    private void ShowOkMessage(string message)
    {
        MessageBox.Show(this, message, "", MessageBoxButton.OK, MessageBoxImage.Information);
    }

    /// <summary>
    /// Only a Yes answer returns true; No returns false.
    /// </summary>
    private bool ShowYesOrNoMessage(string message)
    {
        var result =  MessageBox.Show(this, message, "", MessageBoxButton.YesNo, MessageBoxImage.Question);
        return result == MessageBoxResult.Yes;
    }

    private void WindowClosed()
    {
        // Reports true to the caller that opened the window with ShowDialog.
        this.DialogResult = true;
        Close();
    }

    private void Window_Unloaded(object sender, RoutedEventArgs e)
    {
    }
}
