/*
 * Reads a family type by id for SymbolPlotGroupFactory and copies its id value and name. A missing
 * id or another element kind fails rather than giving null.
 */
using Autodesk.Revit.DB;
using Belnedex.Revit.Domain.Entities;
using Belnedex.Revit.Domain.Services.FamilySymbol;

namespace Belnedex.Revit.Infrastructure;

public class FamilySymbolFinder : IFamilySymbolFinder
{
    private readonly Document _document;

    public FamilySymbolFinder(Document document)
    {
        _document = document;
    }

    public FamilySymbolEntity FindById(long revitId)
    {
        var symbol = (FamilySymbol)_document.GetElement(new ElementId(revitId));
        return new FamilySymbolEntity(symbol.Id.Value, symbol.Name);
    }
}
