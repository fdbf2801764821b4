/*
 * An ICommand that runs the given delegates and disregards the command parameter. WPF asks again
 * whether it can run whenever the CommandManager requeries.
 */
using System;
using System.Windows.Input;

namespace Belnedex.Revit.Presentation.Models;

public class DelegateCommand : ICommand
{
    private readonly Func<bool> _canExecute;
    private readonly Action _execute;

    public DelegateCommand(Func<bool> canExecute, Action execute)
    {
        _canExecute = canExecute;
        _execute = execute;
    }

    /// <summary>Raised when WPF requeries, as after CommandManager.InvalidateRequerySuggested.</summary>
    public event EventHandler? CanExecuteChanged
    {
        // The handler goes on the static RequerySuggested event, which holds handlers weakly, so
        // this command keeps no handler list of its own.
        add => CommandManager.RequerySuggested += value;
        remove => CommandManager.RequerySuggested -= value;
    }

    public bool CanExecute(object? parameter) => _canExecute();

    public void Execute(object? parameter) => _execute();
}
