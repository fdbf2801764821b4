/*
 * Declares message and yes-or-no events for a view to answer.
 */
using System;

namespace Belnedex.Revit.Presentation.ViewModels;

public class ProgressViewModel : ViewModelBase
{
    public event Action<string>? OkMessenger;

    public event Func<string, bool>? YesOrNoMessenger;
}
