/*
 * A Revit command that builds the .blpr view model from the active document and shows it as a
 * modal dialog. It returns Succeeded once the dialog closes.
 */
using System.IO;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Belnedex.Revit.Domain.Repositories;
using Belnedex.Revit.Domain.Services.Family;
using Belnedex.Revit.Domain.Services.Location;
using Belnedex.Revit.Domain.Services.Queries;
using Belnedex.Revit.Infrastructure;
using Belnedex.Revit.Presentation.ViewModels;
using Belnedex.Revit.Presentation.Views;

namespace Belnedex.Revit.Presentation.Commands;

/// <summary>
/// In manual mode Revit opens no transaction for the command, so each use case starts and commits
/// its own.
/// </summary>
[Transaction(TransactionMode.Manual)]
public class BlprCommand : IExternalCommand
{
    public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
    {
        var viewModel = CreateViewModel(commandData.Application.ActiveUIDocument.Document, new OptionEntityRepository(OptionEntityRepository.DefaultFilePath));
        new BlprView { DataContext = viewModel }.ShowDialog();
        return Result.Succeeded;
    }

    /// <summary>
    /// The rug family folder is read from the option file once, here, and kept in the factory's
    /// readonly field. The copied families go to a Families folder under the temp path.
    /// </summary>
    public static BlprViewModel CreateViewModel(Document document, IOptionEntityRepository optionRepository) =>
        new BlprViewModel(new BlprQueryContainer(), new FamilyFileFactory(optionRepository.Find().RugFamilyDirectoryPath),
            new SaveProcessedFamilyUseCase(Path.Combine(Path.GetTempPath(), "Belnedex", "Families")),
            new LoadProcessedFamilyUseCase(document), new FamilyFinder(document), new FamilySymbolFinder(document),
            new DetectNewFamilySymbolUseCase(document), new SpaceFinder(document), new HostOffsetCalculator(),
            new PlotEquipmentUseCase(document), optionRepository);
}
