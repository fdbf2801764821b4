/*
 * Lists the document's spaces with their level id and elevation.
 */
using System.Collections.Generic;
using Belnedex.Revit.Domain.Entities;

namespace Belnedex.Revit.Domain.Services.Location;

public interface ISpaceFinder
{
    List<SpaceEntity> FindAll();
}
