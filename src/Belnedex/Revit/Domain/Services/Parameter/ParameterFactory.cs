/*
 * A class with no members; SymbolPlotGroupFactory's constructor takes one, or null.
 */
namespace Belnedex.Revit.Domain.Services.Parameter;

public class ParameterFactory
{
}
