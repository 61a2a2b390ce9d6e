using System.Globalization;

/// <summary>
/// The plug-in's hidden strings, looked up by id. They are not decoded here: each id gives a
/// placeholder made from the id itself.
/// </summary>
internal static class StringResources
{
    public static string bk(int id)
    {
        return "bk" + id.ToString(CultureInfo.InvariantCulture);
    }
}
