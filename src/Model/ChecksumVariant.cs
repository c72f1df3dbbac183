namespace Peltatro.PluginContracts.Model;

/// <summary>
/// Which version a source file is, as it appears in logs.
/// </summary>
/// <param name="Variant">The version's name.</param>
/// <param name="Checksums">For game source files, the checksums of all original files.</param>
public record ChecksumVariant(string Variant, IReadOnlyList<string> Checksums);
