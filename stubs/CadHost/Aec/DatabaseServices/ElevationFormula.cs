// Stand-in for the CAD host's architecture layer: an elevation given as a formula, with its text.
namespace Autodesk.Aec.DatabaseServices
{
    public class ElevationFormula
    {
        public ElevationFormula(string formulaDescription)
        {
            FormulaDescription = formulaDescription;
        }

        public string FormulaDescription { get; private set; }
    }
}
