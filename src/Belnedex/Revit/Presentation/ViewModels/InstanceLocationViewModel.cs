/*
 * A view model adding nothing to ViewModelBase's notices and events.
 */
namespace Belnedex.Revit.Presentation.ViewModels;

public class InstanceLocationViewModel : ViewModelBase
{
}
