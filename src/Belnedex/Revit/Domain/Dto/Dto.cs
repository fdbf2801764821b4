/*
 * Immutable records that carry family files, detected types and plot positions between the .blpr
 * queries, the use cases and the Revit adapters.
 */
using System.Collections.Generic;
using Belnedex.Revit.Domain.Entities;

namespace Belnedex.Revit.Domain.Dto;

public record FamilyFileInfo(string Name, string FilePath);

public record DParameter(string Name, double Value);

public record FamilyFile(string Name, string FileName);

public record DetectSymbol(long FamilyId, string SymbolSelector, string SpecUid);

public record PlotInstance(long SymbolId, double X, double Y, double Z);

public record ProcessedFamily(string Name, string SourceFilePath);

public record SymbolPlotGroup(FamilySymbolEntity Symbol, SpaceEntity Space, List<PlotLocation> Locations);

/// <summary>
/// HostOffset is the height above the space's level as HostOffsetCalculator gives it, so a Z of 13
/// on a level at 10 gives 3; X and Y are kept as read.
/// </summary>
public record PlotLocation(double X, double Y, double HostOffset);
