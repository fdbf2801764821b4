/*
 * Turns a family file row into a ProcessedFamily by joining its file name onto the configured rug
 * family folder, and keeps it only if that file exists on disk.
 */
using System.IO;
using Belnedex.Revit.Domain.Dto;

namespace Belnedex.Revit.Domain.Services.Family;

public class FamilyFileFactory
{
    private readonly string _rugFamilyDirectoryPath;

    public FamilyFileFactory(string rugFamilyDirectoryPath)
    {
        _rugFamilyDirectoryPath = rugFamilyDirectoryPath;
    }

    /// <summary>Null when the rug family folder does not hold the file.</summary>
    public ProcessedFamily? Create(FamilyFile file)
    {
        // An empty folder path, which the repository gives when nothing is saved, leaves just the
        // file name, a path relative to the current directory.
        string path = Path.Combine(_rugFamilyDirectoryPath, file.FileName);
        return File.Exists(path) ? new ProcessedFamily(file.Name, path) : null;
    }
}
