/*
 * Turns an absolute elevation into a height relative to a given space.
 */
using Belnedex.Revit.Domain.Entities;

namespace Belnedex.Revit.Domain.Services.Location;

public interface IHostOffsetCalculator
{
    double Calculate(SpaceEntity space, double z);
}
