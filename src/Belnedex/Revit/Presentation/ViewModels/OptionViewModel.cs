/*
 * Edits the saved rug family folder. The path is loaded from the repository at construction and
 * can be picked through a folder dialog the view supplies. OK saves it only when the folder exists
 * and then asks the view to close. Cancel closes without saving, so the file keeps its previous
 * value.
 */
using System;
using System.IO;
using System.Windows.Input;
using Belnedex.Revit.Domain.Entities;
using Belnedex.Revit.Domain.Repositories;
using Belnedex.Revit.Presentation.Models;

namespace Belnedex.Revit.Presentation.ViewModels;

public class OptionViewModel : ViewModelBase
{
    private readonly IOptionEntityRepository _optionRepository;
    private string _rugFamilyDirectoryPath;

    public OptionViewModel(IOptionEntityRepository optionRepository)
    {
        _optionRepository = optionRepository;
        _rugFamilyDirectoryPath = optionRepository.Find().RugFamilyDirectoryPath;

        ShowFileDialogCommand = new DelegateCommand(() => true, ShowFileDialog);
        OkCommand = new DelegateCommand(() => true, Ok);
        CancelCommand = new DelegateCommand(() => true, RaiseRequestClose);
    }

    /// <summary>A folder picker: given the current folder, returns the chosen one.</summary>
    public event Func<string, string>? ShowFileDialogHandler;

    public string RugFamilyDirectoryPath
    {
        get => _rugFamilyDirectoryPath;
        set => SetProperty(ref _rugFamilyDirectoryPath, value);
    }

    public ICommand ShowFileDialogCommand { get; }

    public ICommand OkCommand { get; }

    public ICommand CancelCommand { get; }

    private void ShowFileDialog()
    {
        // With no handler attached, or a handler that returns null, the path stays as it was.
        RugFamilyDirectoryPath = ShowFileDialogHandler?.Invoke(RugFamilyDirectoryPath) ?? RugFamilyDirectoryPath;
    }

    private void Ok()
    {
        // A missing folder, including the empty path, is reported through ShowMessage; nothing is
        // saved and the view stays open.
        if (!Directory.Exists(RugFamilyDirectoryPath))
        {
            RaiseShowMessage($"フォルダが見つかりません: {RugFamilyDirectoryPath}");
            return;
        }
        _optionRepository.Save(new OptionEntity(RugFamilyDirectoryPath));
        RaiseRequestClose();
    }
}
