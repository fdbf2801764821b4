/*
 * Loads a family file into the document inside its own transaction, then reports the family's id
 * and name.
 */
using Autodesk.Revit.DB;
using Belnedex.Revit.Domain.Dto;
using Belnedex.Revit.Domain.Entities;
using Belnedex.Revit.Domain.UseCases;

namespace Belnedex.Revit.Infrastructure;

public class LoadProcessedFamilyUseCase : ILoadProcessedFamilyUseCase
{
    private readonly Document _document;

    public LoadProcessedFamilyUseCase(Document document)
    {
        _document = document;
    }

    public FamilyEntity Execute(FamilyFileInfo fileInfo)
    {
        // Loading changes the document, so it needs a started transaction; the using ends it even
        // if LoadFamily throws.
        using var transaction = new Transaction(_document, "Load family");
        transaction.Start();
        _document.LoadFamily(fileInfo.FilePath, out Family family);
        transaction.Commit();
        return new FamilyEntity(family.Id.Value, family.Name);
    }
}
