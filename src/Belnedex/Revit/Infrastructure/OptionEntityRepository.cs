/*
 * Stores the single OptionEntity as JSON in one file. An absent file gives an empty folder path,
 * and the folder is created before each write.
 */
using System;
using System.IO;
using System.Text.Json;
using Belnedex.Revit.Domain.Entities;
using Belnedex.Revit.Domain.Repositories;

namespace Belnedex.Revit.Infrastructure;

/// <summary>The options as one JSON file.</summary>
public class OptionEntityRepository : IOptionEntityRepository
{
    /// <summary>
    /// The per-user roaming application data folder, which both commands use.
    /// </summary>
    public static readonly string DefaultFilePath = Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Belnedex", "Revit", "option.json");

    private readonly string _filePath;

    public OptionEntityRepository(string filePath)
    {
        _filePath = filePath;
    }

    public OptionEntity Find() =>
        File.Exists(_filePath) ? JsonSerializer.Deserialize<OptionEntity>(File.ReadAllText(_filePath))! : new OptionEntity(string.Empty);

    public void Save(OptionEntity option)
    {
        // Each save rewrites the whole file.
        Directory.CreateDirectory(Path.GetDirectoryName(_filePath)!);
        File.WriteAllText(_filePath, JsonSerializer.Serialize(option));
    }
}
