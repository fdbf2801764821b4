using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Belnedex.Revit.Presentation.Commands;

namespace RevitHost;

/// <summary>Does Revit's part on Windows: a stand-in document with a level and two spaces, then BlprCommand, or OptionCommand when the argument is option.</summary>
public static class Program
{
    [STAThread]
    public static void Main(string[] args)
    {
        var document = new Document();
        using (var transaction = new Transaction(document, "Host"))
        {
            transaction.Start();
            var level = Level.Create(document, 10);
            document.Create.NewSpace(level, new UV(0, 0));
            document.Create.NewSpace(level, new UV(20, 0));
            transaction.Commit();
        }

        string message = string.Empty;
        IExternalCommand command = args.Length > 0 && args[0] == "option" ? new OptionCommand() : new BlprCommand();
        command.Execute(new ExternalCommandData(new UIApplication(new UIDocument(document))), ref message, new ElementSet());
    }
}
