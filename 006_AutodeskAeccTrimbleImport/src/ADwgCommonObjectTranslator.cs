/*
 * Base for translators that turn one AutoCAD database object into a Trimble foreign-CAD entity. A
 * subclass's Translate fills a data record and calls applyLinearData and applyViewableData to copy
 * line style, colour, visibility and layer. It then has the target create the entity and returns
 * that entity's serial number. The progress and logging helpers all forward to the shared
 * importer, so Importer must be assigned before any of them runs.
 */
using System.Drawing;
using Autodesk.AutoCAD.DatabaseServices;

using Trimble.Vce.Data;
using Trimble.Vce.ForeignCad;
using Trimble.Vce.Geometry;
using Trimble.Vce.Interfaces.SnapIn;

using Color=Autodesk.AutoCAD.Colors.Color;
using Point=Trimble.Vce.Geometry.Point;

namespace Autodesk.Aecc.Trimble.Import
{
	public abstract class ADwgCommonObjectTranslator : IDwgObjectTranslator
	{
		/// <summary>
		/// Returns the serial number of the entity created in the target; 0 is returned when
		/// nothing is created.
		/// </summary>
		public abstract uint Translate(DBObject obj, IImportSource source, IImportTarget target);

		public C3DImporter Importer { get; set; }

		protected void increaseImportWork(ulong qty)
		{
			Importer.IncreaseImportWork(qty);
		}

		protected void tickProgress(string message)
		{
			Importer.Tick(message);
		}

		protected void tickProgress()
		{
			Importer.Tick();
		}

		protected void reportProgressMessage(string message)
		{
			Importer.ReportProgressMessage(message);
		}

		/// <summary>
		/// Overloads without a serial number report the message with serial number 0.
		/// </summary>
		protected void logCriticalErrorMessage(string message)
		{
			logCriticalErrorMessage(message, 0);
		}

		protected void logCriticalErrorMessage(string message, uint serialnumber)
		{
			reportMessage(LogMessage.ReportMessageType.CRITICAL, message, serialnumber);
		}

		protected void logErrorMessage(string message)
		{
			logErrorMessage(message, 0);
		}

		protected void logErrorMessage(string message, uint serialnumber)
		{
			reportMessage(LogMessage.ReportMessageType.ERROR, message, serialnumber);
		}

		protected void logWarningMessage(string message)
		{
			logWarningMessage(message,0);
		}

		protected void logWarningMessage(string message, uint serialnumber)
		{
			reportMessage(LogMessage.ReportMessageType.WARNING, message, serialnumber);
		}

		protected void logInfoMessage(string message)
		{
			logInfoMessage(message, 0);
		}

		protected void logInfoMessage(string message, uint serialnumber)
		{
			reportMessage(LogMessage.ReportMessageType.INFO, message, serialnumber);
		}

		private void reportMessage(LogMessage.ReportMessageType type, string message, uint serialnumber)
		{
			Importer.ReportMessage(type, message, serialnumber);
		}

		/// <summary>
		/// Maps by colour method. ByBlock and ByLayer become black RGB with alpha 253 and 254, so
		/// the two stay distinct values. ACI indexes go through DwgAux.ConvertToSymphonyColor, and
		/// Foreground becomes white. Any other method keeps its red, green and blue at full alpha.
		/// </summary>
		protected System.Drawing.Color acadToTrimble(Color color)
		{
			System.Drawing.Color retval;

			switch (color.ColorMethod)
			{
				case Autodesk.AutoCAD.Colors.ColorMethod.ByBlock:
					retval = System.Drawing.Color.FromArgb(253, 0, 0, 0);
					break;
				case Autodesk.AutoCAD.Colors.ColorMethod.ByLayer:
					retval = System.Drawing.Color.FromArgb(254, 0, 0, 0);
					break;
				case Autodesk.AutoCAD.Colors.ColorMethod.ByAci:
					retval = DwgAux.ConvertToSymphonyColor(color.ColorIndex);
					break;
				case Autodesk.AutoCAD.Colors.ColorMethod.Foreground:
					retval = System.Drawing.Color.White;
					break;
				default:
					retval = System.Drawing.Color.FromArgb(255, color.Red, color.Green, color.Blue);
					break;
			}

			return retval;
		}

		protected void applyViewableData(Entity ent, IImportTarget target, ViewableEntity.ViewableData data)
		{
			data.m_Color   = acadToTrimble(ent.Color);
			data.m_Visible = ent.Visible;
			// The layer is resolved by name to an index in the target.
			data.m_Layer   = target.GetLayerIndex(ent.Layer);
		}

		protected void applyLinearData(Entity ent, IImportTarget target, LinearEntity2.LinearData data)
		{
			data.m_LineStyle     = target.GetLinetypeIndex(ent.Linetype);
			// Line weight is always written as 0, while the linetype is resolved by name to a
			// target index.
			data.m_Weight        = 0;
			data.m_LineTypeScale = ent.LinetypeScale;
		}

	}
}
