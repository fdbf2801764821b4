using Belnedex.Revit.Domain.Entities;

namespace Belnedex.Revit.Domain.Repositories;

public interface IOptionEntityRepository
{
    /// <summary>An empty path when nothing is saved yet.</summary>
    OptionEntity Find();

    void Save(OptionEntity option);
}
