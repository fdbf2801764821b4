/*
 * Looks up a family type by its Revit id value, giving its id and name.
 */
using Belnedex.Revit.Domain.Entities;

namespace Belnedex.Revit.Domain.Services.FamilySymbol;

public interface IFamilySymbolFinder
{
    FamilySymbolEntity FindById(long revitId);
}
