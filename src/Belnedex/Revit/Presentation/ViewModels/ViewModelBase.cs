using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Belnedex.Revit.Presentation.ViewModels;

/// <summary>Property change notice, and the dialogs, messages and close that a view handles for its view model.</summary>
public abstract class ViewModelBase : INotifyPropertyChanged
{
    public event PropertyChangedEventHandler? PropertyChanged;

    public event Func<string, string>? ShowOpenFileDialog;

    public event Action<string>? ShowMessage;

    public event Action? RequestClose;

    protected void SetProperty<T>(ref T field, T value, [CallerMemberName] string? propertyName = null)
    {
        field = value;
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>The path the view's dialog chose; initPath when no view handles it.</summary>
    protected string RaiseShowOpenFileDialog(string initPath) => ShowOpenFileDialog?.Invoke(initPath) ?? initPath;

    protected void RaiseShowMessage(string message) => ShowMessage?.Invoke(message);

    protected void RaiseRequestClose() => RequestClose?.Invoke();
}
