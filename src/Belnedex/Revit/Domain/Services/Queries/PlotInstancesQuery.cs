/*
 * Picks out a space's plot rows from a .blpr file and swaps each row's SpecUid for the Revit type
 * id mapped to it. The rows come out as PlotInstance values, still holding absolute X, Y and Z.
 */
using System.Collections.Generic;
using System.Linq;
using Belnedex.Revit.Domain.Dto;

namespace Belnedex.Revit.Domain.Services.Queries;

/// <summary>
/// SpaceNumber is compared with the space's Number by exact string equality, so "101" and "0101" do
/// not match.
/// </summary>
public record PlotInstanceRow(string SpaceNumber, string SpecUid, double X, double Y, double Z);

public class PlotInstancesQuery
{
    private readonly List<PlotInstanceRow> _rows;
    private readonly IReadOnlyDictionary<string, long> _mappings;

    public PlotInstancesQuery(List<PlotInstanceRow> rows, IReadOnlyDictionary<string, long> mappings)
    {
        _rows = rows;
        _mappings = mappings;
    }

    /// <summary>Leaves out the rows whose SpecUid is not mapped to a family type.</summary>
    public List<PlotInstance> GetBySpace(string spaceNumber) =>
        _rows.Where(row => row.SpaceNumber == spaceNumber && _mappings.ContainsKey(row.SpecUid))
            .Select(row => new PlotInstance(_mappings[row.SpecUid], row.X, row.Y, row.Z))
            .ToList();
}
