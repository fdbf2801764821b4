/*
 * Checks the option view model's OK and Cancel paths. OK with a folder picked through the dialog
 * closes the window and saves the folder, so a new BLPR view model built from the same file reads
 * it back. OK with a folder that does not exist shows a message and stays open. Cancel closes
 * without saving.
 */
using System.IO;
using Autodesk.Revit.DB;
using Belnedex.Revit.Domain.Entities;
using Belnedex.Revit.Infrastructure;
using Belnedex.Revit.Presentation.Commands;
using Belnedex.Revit.Presentation.ViewModels;
using Xunit;

namespace Belnedex.Revit.Tests;

public class OptionTests
{
    [Fact]
    public void OkSavesTheChosenFolderForTheImport()
    {
        string folder = Directory.CreateTempSubdirectory().FullName;
        string optionPath = Path.Combine(folder, "option.json");
        var viewModel = new OptionViewModel(new OptionEntityRepository(optionPath));
        bool closed = false;
        viewModel.RequestClose += () => closed = true;
        // Stubs the dialog so ShowFileDialogCommand sets the path to the temp folder.
        viewModel.ShowFileDialogHandler += _ => folder;

        viewModel.ShowFileDialogCommand.Execute(null);
        viewModel.OkCommand.Execute(null);

        Assert.True(closed);
        // A new repository on the same file proves the folder was written to disk.
        Assert.Equal(folder, BlprCommand.CreateViewModel(new Document(), new OptionEntityRepository(optionPath)).RugFamilyDirectoryPath);
    }

    [Fact]
    public void AMissingFolderAndCancelSaveNothing()
    {
        string folder = Directory.CreateTempSubdirectory().FullName;
        var optionRepository = new OptionEntityRepository(Path.Combine(folder, "option.json"));
        optionRepository.Save(new OptionEntity(folder));
        var viewModel = new OptionViewModel(optionRepository);
        bool closed = false;
        string? message = null;
        viewModel.RequestClose += () => closed = true;
        viewModel.ShowMessage += shown => message = shown;

        // This subfolder is never created, so OK must reject it.
        viewModel.RugFamilyDirectoryPath = Path.Combine(folder, "missing");
        viewModel.OkCommand.Execute(null);
        Assert.NotNull(message);
        Assert.False(closed);

        // An existing folder is entered but then cancelled, so the stored value must stay the
        // original folder.
        viewModel.RugFamilyDirectoryPath = Path.GetTempPath();
        viewModel.CancelCommand.Execute(null);
        Assert.True(closed);
        Assert.Equal(folder, optionRepository.Find().RugFamilyDirectoryPath);
    }
}
