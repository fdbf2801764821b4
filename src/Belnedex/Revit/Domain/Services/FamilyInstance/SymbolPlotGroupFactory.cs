/*
 * Builds one space's placement groups for PlotEquipmentUseCase. PlotInstancesQuery gives the plot
 * rows for the space number, already holding mapped type ids. The rows are grouped by type id, and
 * each group's type is resolved through the symbol finder. Each row's absolute Z becomes an offset
 * above the space's level. For example, three rows with type ids 7, 7 and 9 give two groups,
 * holding two locations and one.
 */
using System.Collections.Generic;
using System.Linq;
using Belnedex.Revit.Domain.Dto;
using Belnedex.Revit.Domain.Entities;
using Belnedex.Revit.Domain.Services.FamilySymbol;
using Belnedex.Revit.Domain.Services.Location;
using Belnedex.Revit.Domain.Services.Parameter;
using Belnedex.Revit.Domain.Services.Queries;

namespace Belnedex.Revit.Domain.Services.FamilyInstance;

public class SymbolPlotGroupFactory
{
    private readonly IFamilySymbolFinder _familySymbolFinder;
    /// <summary>
    /// The query keeps the rows it was built with but reads the container's mappings dictionary
    /// live, so it should be taken after SetFilePath and the AddMapping calls.
    /// </summary>
    private readonly PlotInstancesQuery _plotInstancesQuery;
    private readonly IHostOffsetCalculator _hostOffsetCalculator;

    public SymbolPlotGroupFactory(IFamilySymbolFinder familySymbolFinder, PlotInstancesQuery plotInstancesQuery,
        IHostOffsetCalculator hostOffsetCalculator, ParameterFactory? parameterFactory)
    {
        _familySymbolFinder = familySymbolFinder;
        _plotInstancesQuery = plotInstancesQuery;
        _hostOffsetCalculator = hostOffsetCalculator;
    }

    /// <summary>The space's plot instances, one group a family type.</summary>
    public List<SymbolPlotGroup> CreateBySpace(SpaceEntity space) =>
        _plotInstancesQuery.GetBySpace(space.Number)
            .GroupBy(instance => instance.SymbolId)
            .Select(group => new SymbolPlotGroup(_familySymbolFinder.FindById(group.Key), space,
                group.Select(instance => new PlotLocation(instance.X, instance.Y, _hostOffsetCalculator.Calculate(space, instance.Z))).ToList()))
            .ToList();
}
