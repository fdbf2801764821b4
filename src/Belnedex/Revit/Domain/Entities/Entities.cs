/*
 * Records that stand for Revit elements by their id value, plus the saved rug family folder
 * option; a space keeps its level's id and elevation.
 */
namespace Belnedex.Revit.Domain.Entities;

public record OptionEntity(string RugFamilyDirectoryPath);

public record FamilyEntity(long RevitId, string Name);

public record FamilySymbolEntity(long RevitId, string Name);

public record FamilyInstanceEntity(long RevitId);

public record SpaceEntity(long RevitId, string Number, long LevelId, double LevelElevation);
