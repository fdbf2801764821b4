/*
 * Turns the detect rows of a .blpr file into DetectSymbol requests by swapping each row's family
 * name for the Revit id of the loaded family that was mapped under that name.
 */
using System.Collections.Generic;
using System.Linq;
using Belnedex.Revit.Domain.Dto;

namespace Belnedex.Revit.Domain.Services.Queries;

public record DetectSymbolRow(string FamilyName, string SymbolName, string SpecUid);

public class DetectSymbolQuery
{
    private readonly List<DetectSymbolRow> _rows;
    /// <summary>
    /// This is the container's shared dictionary, keyed here by family name; AddMapping overwrites,
    /// so a name mapped twice resolves to the last id.
    /// </summary>
    private readonly IReadOnlyDictionary<string, long> _mappings;

    public DetectSymbolQuery(List<DetectSymbolRow> rows, IReadOnlyDictionary<string, long> mappings)
    {
        _rows = rows;
        _mappings = mappings;
    }

    /// <summary>Leaves out the rows whose family is not mapped, that is, not loaded.</summary>
    public List<DetectSymbol> GetAllDetectSymbols() =>
        _rows.Where(row => _mappings.ContainsKey(row.FamilyName))
            .Select(row => new DetectSymbol(_mappings[row.FamilyName], row.SymbolName, row.SpecUid))
            .ToList();
}
