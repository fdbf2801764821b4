using Belnedex.Revit.Domain.Entities;

namespace Belnedex.Revit.Domain.Services.Location;

/// <summary>An absolute elevation as an offset from the space's level.</summary>
public class HostOffsetCalculator : IHostOffsetCalculator
{
    public double Calculate(SpaceEntity space, double z) => z - space.LevelElevation;
}
