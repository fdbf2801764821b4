using System.Collections.Generic;
using System.IO;
using Belnedex.Revit.Domain.Dto;

namespace Belnedex.Revit.Domain.Services.Queries;

/// <summary>The rows of one .blpr file, as the file holds them.</summary>
public record QueryRows(List<FamilyFile> FamilyFiles, List<DetectSymbolRow> DetectSymbols, List<PlotInstanceRow> PlotInstances);

/// <summary>
/// Queries over the rows of one file; a row's family name or SpecUid resolves to a Revit id once it is
/// mapped with AddMapping.
/// </summary>
public abstract class QueryContainerBase
{
    private readonly Dictionary<string, long> _mappings = new Dictionary<string, long>();
    private QueryRows _rows = new QueryRows(new List<FamilyFile>(), new List<DetectSymbolRow>(), new List<PlotInstanceRow>());

    public FamilyFileQuery FamilyFileQuery => new FamilyFileQuery(_rows.FamilyFiles);

    public DetectSymbolQuery DetectSymbolQuery => new DetectSymbolQuery(_rows.DetectSymbols, _mappings);

    public PlotInstancesQuery PlotInstancesQuery => new PlotInstancesQuery(_rows.PlotInstances, _mappings);

    public void SetFilePath(FileInfo file)
    {
        _rows = Read(file);
        _mappings.Clear();
    }

    public void AddMapping(string key, long revitId) => _mappings[key] = revitId;

    protected abstract QueryRows Read(FileInfo file);
}
