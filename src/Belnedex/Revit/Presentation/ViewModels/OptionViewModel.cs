using System;

namespace Belnedex.Revit.Presentation.ViewModels;

public class OptionViewModel : ViewModelBase
{
    public event Func<string, string>? ShowFileDialogHandler;
}
