/*
 * Looks up a family by its Revit id value, giving its id and name.
 */
using Belnedex.Revit.Domain.Entities;

namespace Belnedex.Revit.Domain.Services.Family;

public interface IFamilyFinder
{
    FamilyEntity FindById(long revitId);
}
