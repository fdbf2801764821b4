/*
 * Reads a family element by id and copies its id value and name. A missing id fails on the null
 * element, and another element kind makes the cast throw.
 */
using Autodesk.Revit.DB;
using Belnedex.Revit.Domain.Entities;
using Belnedex.Revit.Domain.Services.Family;

namespace Belnedex.Revit.Infrastructure;

public class FamilyFinder : IFamilyFinder
{
    private readonly Document _document;

    public FamilyFinder(Document document)
    {
        _document = document;
    }

    public FamilyEntity FindById(long revitId)
    {
        var family = (Family)_document.GetElement(new ElementId(revitId));
        return new FamilyEntity(family.Id.Value, family.Name);
    }
}
