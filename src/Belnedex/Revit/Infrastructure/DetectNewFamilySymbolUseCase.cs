/*
 * Finds the family type a detect row asks for, or creates it, and sets its parameters, all in one
 * transaction.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Belnedex.Revit.Domain.Dto;
using Belnedex.Revit.Domain.Entities;
using Belnedex.Revit.Domain.UseCases;

namespace Belnedex.Revit.Infrastructure;

public class DetectNewFamilySymbolUseCase : IDetectNewFamilySymbolUseCase
{
    private readonly Document _document;

    public DetectNewFamilySymbolUseCase(Document document)
    {
        _document = document;
    }

    /// <summary>The family's type named symbolSelector, else a duplicate of its first type under that name.</summary>
    public FamilySymbolEntity Execute(FamilyEntity family, string symbolSelector, List<DParameter> parameters)
    {
        // The id must be a family: a missing element gives null and fails on the call, and any
        // other element kind makes the cast throw.
        var symbols = ((Family)_document.GetElement(new ElementId(family.RevitId))).GetFamilySymbolIds()
            .Select(id => (FamilySymbol)_document.GetElement(id)).ToList();

        using var transaction = new Transaction(_document, "Detect family type");
        transaction.Start();
        // Names must match exactly. When none matches, the family's first type is duplicated under
        // the name. A family with no types makes First throw while the transaction is open, and
        // the using then ends it.
        var symbol = symbols.FirstOrDefault(candidate => candidate.Name == symbolSelector)
            ?? (FamilySymbol)symbols.First().Duplicate(symbolSelector);
        foreach (var parameter in parameters)
        {
            // A parameter name the type lacks is skipped by the null check rather than failing.
            symbol.LookupParameter(parameter.Name)?.Set(parameter.Value);
        }
        transaction.Commit();
        return new FamilySymbolEntity(symbol.Id.Value, symbol.Name);
    }
}
