/// <summary>
/// Holds one compile-time string constant that can be read without an instance.
/// </summary>
public static class MaterialUIVersion
{
    public const string currentVersion = "0.2.61";
}
