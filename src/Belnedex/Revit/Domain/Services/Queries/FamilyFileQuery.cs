/*
 * Hands back the family file rows of a .blpr file as they were read, with no filtering or mapping.
 */
using System.Collections.Generic;
using Belnedex.Revit.Domain.Dto;

namespace Belnedex.Revit.Domain.Services.Queries;

public class FamilyFileQuery
{
    private readonly List<FamilyFile> _rows;

    public FamilyFileQuery(List<FamilyFile> rows)
    {
        _rows = rows;
    }

    public List<FamilyFile> GetAllFamilyFiles() => _rows;
}
