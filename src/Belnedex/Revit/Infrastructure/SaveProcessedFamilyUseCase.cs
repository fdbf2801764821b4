/*
 * Copies a processed family file into a working folder, creating the folder as needed and
 * overwriting any copy of the same name left from an earlier run.
 */
using System.IO;
using Belnedex.Revit.Domain.Dto;
using Belnedex.Revit.Domain.UseCases;

namespace Belnedex.Revit.Infrastructure;

public class SaveProcessedFamilyUseCase : ISaveProcessedFamilyUseCase
{
    private readonly string _directory;

    public SaveProcessedFamilyUseCase(string directory)
    {
        _directory = directory;
    }

    /// <summary>Saved as Name.rfa, since Revit names a loaded family after its file.</summary>
    public FamilyFileInfo Execute(ProcessedFamily family)
    {
        Directory.CreateDirectory(_directory);
        // For example, Name "Rug A" gives "Rug A.rfa" in the folder, whatever the source file was
        // called.
        string filePath = Path.Combine(_directory, family.Name + ".rfa");
        File.Copy(family.SourceFilePath, filePath, true);
        return new FamilyFileInfo(family.Name, filePath);
    }
}
