/*
 * Checks the BLPR import end to end: a temporary folder holds a family file and a plan file, a
 * document gets one level and two spaces, and the saved options point the import at that folder.
 * Running the import command should place only the plot rows whose family file exists, with
 * elevations measured from the level.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.Revit.DB;
using Belnedex.Revit.Domain.Entities;
using Belnedex.Revit.Infrastructure;
using Belnedex.Revit.Presentation.Commands;
using Belnedex.Revit.Presentation.ViewModels;
using Xunit;

namespace Belnedex.Revit.Tests;

public class BlprImportTests
{
    [Fact]
    public void ImportPlacesTheTypesOfTheFoundFamiliesInEverySpace()
    {
        string folder = Directory.CreateTempSubdirectory().FullName;
        // Only light.rfa is written, so fan.rfa, which symbol S3 and the last plot row need, does
        // not exist.
        File.WriteAllText(Path.Combine(folder, "light.rfa"), "family");
        string blprPath = Path.Combine(folder, "plan.blpr");
        File.WriteAllText(blprPath, """
            { "FamilyFiles": [ { "Name": "Light-A", "FileName": "light.rfa" }, { "Name": "Fan-B", "FileName": "fan.rfa" } ],
              "DetectSymbols": [ { "FamilyName": "Light-A", "SymbolName": "40W", "SpecUid": "S1" },
                                 { "FamilyName": "Light-A", "SymbolName": "Light-A", "SpecUid": "S2" },
                                 { "FamilyName": "Fan-B", "SymbolName": "Small", "SpecUid": "S3" } ],
              "PlotInstances": [ { "SpaceNumber": "1", "SpecUid": "S1", "X": 3.0, "Y": 4.0, "Z": 12.5 },
                                 { "SpaceNumber": "1", "SpecUid": "S2", "X": 5.0, "Y": 4.0, "Z": 10.0 },
                                 { "SpaceNumber": "2", "SpecUid": "S1", "X": 1.0, "Y": 1.0, "Z": 11.0 },
                                 { "SpaceNumber": "2", "SpecUid": "S3", "X": 2.0, "Y": 2.0, "Z": 11.0 } ] }
            """);
        var document = new Document();
        using (var transaction = new Transaction(document, "Test"))
        {
            transaction.Start();
            // The level sits at elevation 10, so each placed instance's elevation is its Z minus
            // 10.
            var level = Level.Create(document, 10);
            document.Create.NewSpace(level, new UV(0, 0));
            document.Create.NewSpace(level, new UV(20, 0));
            transaction.Commit();
        }
        var optionRepository = new OptionEntityRepository(Path.Combine(folder, "option.json"));
        // The saved folder is what CreateViewModel reads as the family directory, so the import
        // looks for light.rfa here.
        optionRepository.Save(new OptionEntity(folder));
        var viewModel = BlprCommand.CreateViewModel(document, optionRepository);
        string? message = null;
        viewModel.ShowMessage += shown => message = shown;

        // No BLPR file is selected yet, so the command must not be runnable.
        Assert.False(viewModel.BlprImportCommand.CanExecute(null));
        // Sets the private selected path by reflection instead of going through a file dialog.
        typeof(BlprViewModel).GetField("_selectedBlprFilePath", BindingFlags.NonPublic | BindingFlags.Instance)!.SetValue(viewModel, blprPath);
        viewModel.BlprImportCommand.Execute(null);

        // Three of the four plot rows can be placed, and the message starts with that count.
        Assert.StartsWith("3のファミリをプロットしました。", message);
        var placed = new FilteredElementCollector(document).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>()
            .Select(instance => (instance.Symbol.Name, instance.get_Parameter(BuiltInParameter.INSTANCE_ELEVATION_PARAM).AsDouble()));
        // The S3 row is dropped, and the elevations are 12.5−10=2.5, 10−10=0.0 and 11−10=1.0.
        Assert.Equal(new[] { ("40W", 2.5), ("Light-A", 0.0), ("40W", 1.0) }, placed);
    }
}
