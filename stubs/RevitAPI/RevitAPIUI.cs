// Stands in for Revit's RevitAPIUI.dll and its command attributes, which only run inside Revit: what an
// external command is handed, with public constructors so that a host program can hand it in.
using System;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public enum Result
    {
        Succeeded
    }

    public record UIDocument(Document Document);

    public record UIApplication(UIDocument ActiveUIDocument);

    public record ExternalCommandData(UIApplication Application);

    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }
}

namespace Autodesk.Revit.Attributes
{
    public enum TransactionMode
    {
        Manual
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class TransactionAttribute : Attribute
    {
        public TransactionAttribute(TransactionMode mode)
        {
        }
    }
}
