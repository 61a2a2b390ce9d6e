// Stand-in for the civil layer's pressure-pipe extension of the styles (Autodesk.Civil.DatabaseServices.Styles.StylesRootPressurePipesExtension):
// its one non-public call gives the drawing's pressure parts lists.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public static class StylesRootPressurePipesExtension
    {
        internal static StyleCollectionBase GetPressurePartLists(StylesRoot styles) => new PressurePartListCollection(styles.Database);
    }
}
