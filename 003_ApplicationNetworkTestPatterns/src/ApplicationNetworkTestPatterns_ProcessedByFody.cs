/// <summary>
/// Holds two internal version-string constants, named for Fody and ReactiveUI.
/// </summary>
internal class ApplicationNetworkTestPatterns_ProcessedByFody
{
    internal const string FodyVersion = "6.8.0.0";
    internal const string ReactiveUI = "19.5.41.25387";
}
