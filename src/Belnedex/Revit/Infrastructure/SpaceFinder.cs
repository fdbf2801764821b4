/*
 * Collects every Space in the document and copies each one's id, number, level id and level
 * elevation into SpaceEntity.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Belnedex.Revit.Domain.Entities;
using Belnedex.Revit.Domain.Services.Location;

namespace Belnedex.Revit.Infrastructure;

public class SpaceFinder : ISpaceFinder
{
    private readonly Document _document;

    public SpaceFinder(Document document)
    {
        _document = document;
    }

    /// <summary>
    /// The class filter is given SpatialElement because Revit's class filter does not take Space
    /// itself; OfType then keeps only spaces.
    /// </summary>
    public List<SpaceEntity> FindAll() =>
        new FilteredElementCollector(_document).OfClass(typeof(SpatialElement)).OfType<Space>()
            .Select(space => new SpaceEntity(space.Id.Value, space.Number, space.Level.Id.Value, space.Level.Elevation))
            .ToList();
}
