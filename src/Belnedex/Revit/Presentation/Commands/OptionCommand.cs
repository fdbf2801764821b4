/*
 * A Revit command that shows the rug family folder option dialog, backed by the default option
 * file. It returns Succeeded however the dialog closes.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Belnedex.Revit.Infrastructure;
using Belnedex.Revit.Presentation.ViewModels;
using Belnedex.Revit.Presentation.Views;

namespace Belnedex.Revit.Presentation.Commands;

[Transaction(TransactionMode.Manual)]
public class OptionCommand : IExternalCommand
{
    public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
    {
        new OptionView { DataContext = new OptionViewModel(new OptionEntityRepository(OptionEntityRepository.DefaultFilePath)) }.ShowDialog();
        return Result.Succeeded;
    }
}
