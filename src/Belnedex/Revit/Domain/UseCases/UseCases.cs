/*
 * Contracts for the Revit-side steps: copy a processed family to a file, load it, find or create a
 * type with parameters, and place instances from plot groups.
 */
using System.Collections.Generic;
using Belnedex.Revit.Domain.Dto;
using Belnedex.Revit.Domain.Entities;

namespace Belnedex.Revit.Domain.UseCases;

public interface ISaveProcessedFamilyUseCase
{
    FamilyFileInfo Execute(ProcessedFamily family);
}

public interface ILoadProcessedFamilyUseCase
{
    FamilyEntity Execute(FamilyFileInfo fileInfo);
}

public interface IDetectNewFamilySymbolUseCase
{
    FamilySymbolEntity Execute(FamilyEntity family, string symbolSelector, List<DParameter> parameters);
}

public interface IPlotEquipmentUseCase
{
    List<FamilyInstanceEntity> Execute(List<SymbolPlotGroup> plotGroups);
}
