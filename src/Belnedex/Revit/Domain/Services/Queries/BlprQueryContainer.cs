using System.IO;
using System.Text.Json;

namespace Belnedex.Revit.Domain.Services.Queries;

/// <summary>Reads a .blpr file: JSON with the arrays FamilyFiles, DetectSymbols and PlotInstances.</summary>
public class BlprQueryContainer : QueryContainerBase
{
    protected override QueryRows Read(FileInfo file) => JsonSerializer.Deserialize<QueryRows>(File.ReadAllText(file.FullName))!;
}
