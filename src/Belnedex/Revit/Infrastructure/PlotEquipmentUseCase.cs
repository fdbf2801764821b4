/*
 * Places the instances of plot groups in one transaction, activating each type first. It returns
 * the new instances' ids in group order, then location order.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Belnedex.Revit.Domain.Dto;
using Belnedex.Revit.Domain.Entities;
using Belnedex.Revit.Domain.UseCases;

namespace Belnedex.Revit.Infrastructure;

public class PlotEquipmentUseCase : IPlotEquipmentUseCase
{
    private readonly Document _document;

    public PlotEquipmentUseCase(Document document)
    {
        _document = document;
    }

    /// <summary>Places each location on its space's level, at the host offset from it.</summary>
    public List<FamilyInstanceEntity> Execute(List<SymbolPlotGroup> plotGroups)
    {
        var instances = new List<FamilyInstanceEntity>();
        using var transaction = new Transaction(_document, "Plot equipment");
        transaction.Start();
        foreach (var plotGroup in plotGroups)
        {
            var symbol = (FamilySymbol)_document.GetElement(new ElementId(plotGroup.Symbol.RevitId));
            // Revit refuses to place a type that is not active, and Activate itself needs the open
            // transaction.
            if (!symbol.IsActive) symbol.Activate();
            var level = (Level)_document.GetElement(new ElementId(plotGroup.Space.LevelId));
            foreach (var location in plotGroup.Locations)
            {
                // The point's Z is 0 because the height comes from the elevation parameter set
                // next, measured from the space's level rather than as an absolute value.
                var instance = _document.Create.NewFamilyInstance(new XYZ(location.X, location.Y, 0), symbol, level, StructuralType.NonStructural);
                instance.get_Parameter(BuiltInParameter.INSTANCE_ELEVATION_PARAM).Set(location.HostOffset);
                instances.Add(new FamilyInstanceEntity(instance.Id.Value));
            }
        }
        transaction.Commit();
        return instances;
    }
}
