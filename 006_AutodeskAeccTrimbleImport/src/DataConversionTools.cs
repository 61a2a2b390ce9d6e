/*
 * Converts an AutoCAD text justification, given as separate horizontal and vertical modes, into
 * the single combined alignment value that the ForeignCad importer expects. The vertical mode
 * picks one of four rows, and the horizontal mode picks the value within that row. The method
 * holds no state, so it can be called from any translator in any order.
 */
using Trimble.Vce.Data;
using Trimble.Vce.Data.Construction;
using Autodesk.AutoCAD.DatabaseServices;
using ForeignCad = Trimble.Vce.ForeignCad;

namespace Autodesk.Aecc.Trimble.Import
{
    /// <summary>
    /// Functions providing method to convert data from one representation to another.
    /// </summary>
    public static class DataConversionTools
    {
        /// <summary>
        /// Converts the AutoCAD alignment to the ForeignCad alignment
        /// </summary>
        /// <param name="horizontalMode">AutoCAD horizontal text mode</param>
        /// <param name="verticalMode">AutoCAD vertical text mode</param>
        /// <returns>ForeignCad text alignment</returns>
        public static ForeignCad.Importer.AcAlignment ConvertAlignment(
            TextHorizontalMode horizontalMode,
            TextVerticalMode verticalMode)
        {
            // Left is the fallback result, returned only when a mode value matches none of the
            // cases below, such as an integer cast to either enum.
            ForeignCad.Importer.AcAlignment toAlign = ForeignCad.Importer.AcAlignment.Left;
            
            switch (verticalMode)
            {
                // Baseline text is the only row that keeps Aligned, Fit and Middle as distinct
                // results; the other three rows fold them into plain left or center positions.
                case TextVerticalMode.TextBase :
                    switch (horizontalMode)
                    {
                        // Aligned and Fit stretch text between two points, which only this
                        // baseline row can express as its own value.
                        case TextHorizontalMode.TextAlign :
                            toAlign = ForeignCad.Importer.AcAlignment.Aligned;
                            break;
                        case TextHorizontalMode.TextLeft :
                            toAlign = ForeignCad.Importer.AcAlignment.Left;
                            break;
                        case TextHorizontalMode.TextRight :
                            toAlign = ForeignCad.Importer.AcAlignment.Right;
                            break;
                        case TextHorizontalMode.TextCenter :
                            toAlign = ForeignCad.Importer.AcAlignment.Center;
                            break;
                        // On the baseline, Mid becomes Middle rather than Center, so baseline
                        // Center and baseline Mid stay different after conversion.
                        case TextHorizontalMode.TextMid :
                            toAlign = ForeignCad.Importer.AcAlignment.Middle;
                            break;
                        case TextHorizontalMode.TextFit :
                            toAlign = ForeignCad.Importer.AcAlignment.Fit;
                            break;
                    }
                    break;
                case TextVerticalMode.TextBottom :
                    switch (horizontalMode)
                    {
                        // Below the baseline there is no aligned variant, so Align falls back to
                        // the row's left value: Bottom with Align gives BottomLeft, the same as
                        // Bottom with Left.
                        case TextHorizontalMode.TextAlign :
                            toAlign = ForeignCad.Importer.AcAlignment.BottomLeft;
                            break;
                        case TextHorizontalMode.TextLeft :
                            toAlign = ForeignCad.Importer.AcAlignment.BottomLeft;
                            break;
                        case TextHorizontalMode.TextRight :
                            toAlign = ForeignCad.Importer.AcAlignment.BottomRight;
                            break;
                        case TextHorizontalMode.TextCenter :
                            toAlign = ForeignCad.Importer.AcAlignment.BottomCenter;
                            break;
                        // Mid has no separate value in this row and gives the same result as
                        // Center: Bottom with Mid gives BottomCenter.
                        case TextHorizontalMode.TextMid :
                            toAlign = ForeignCad.Importer.AcAlignment.BottomCenter;
                            break;
                        // Fit also falls back to the row's left value, so the stretch-to-fit
                        // behavior does not carry over for bottom text.
                        case TextHorizontalMode.TextFit :
                            toAlign = ForeignCad.Importer.AcAlignment.BottomLeft;
                            break;
                    }
                    break;
                // The middle row follows the same folding as the bottom row: Align and Fit become
                // MiddleLeft, and Mid becomes MiddleCenter.
                case TextVerticalMode.TextVerticalMid :
                    switch (horizontalMode)
                    {
                        case TextHorizontalMode.TextAlign :
                            toAlign = ForeignCad.Importer.AcAlignment.MiddleLeft;
                            break;
                        case TextHorizontalMode.TextLeft :
                            toAlign = ForeignCad.Importer.AcAlignment.MiddleLeft;
                            break;
                        case TextHorizontalMode.TextRight :
                            toAlign = ForeignCad.Importer.AcAlignment.MiddleRight;
                            break;
                        case TextHorizontalMode.TextCenter :
                            toAlign = ForeignCad.Importer.AcAlignment.MiddleCenter;
                            break;
                        case TextHorizontalMode.TextMid :
                            toAlign = ForeignCad.Importer.AcAlignment.MiddleCenter;
                            break;
                        case TextHorizontalMode.TextFit :
                            toAlign = ForeignCad.Importer.AcAlignment.MiddleLeft;
                            break;
                    }
                    break;
                // The top row folds the same way: Top with Fit gives TopLeft, and Top with Mid
                // gives TopCenter.
                case TextVerticalMode.TextTop :
                    switch (horizontalMode)
                    {
                        case TextHorizontalMode.TextAlign :
                            toAlign = ForeignCad.Importer.AcAlignment.TopLeft;
                            break;
                        case TextHorizontalMode.TextLeft :
                            toAlign = ForeignCad.Importer.AcAlignment.TopLeft;
                            break;
                        case TextHorizontalMode.TextRight :
                            toAlign = ForeignCad.Importer.AcAlignment.TopRight;
                            break;
                        case TextHorizontalMode.TextCenter :
                            toAlign = ForeignCad.Importer.AcAlignment.TopCenter;
                            break;
                        case TextHorizontalMode.TextMid :
                            toAlign = ForeignCad.Importer.AcAlignment.TopCenter;
                            break;
                        case TextHorizontalMode.TextFit :
                            toAlign = ForeignCad.Importer.AcAlignment.TopLeft;
                            break;
                    }
                    break;
            }
            // The caller receives one combined value, and the separate modes cannot be recovered
            // from it, because several input pairs share a result.
            return toAlign;
        }
    }
}
