using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.Settings;
using OpenMode = Autodesk.AutoCAD.DatabaseServices.OpenMode;
namespace AeccCoGoEditor
{


	/// <summary>
	/// Every member except SnapToPoint is static, so callers use the class without an instance; the
	/// static constructor fills the shared fields before any of them is read.
	/// </summary>
	internal class Utilities
	{
		/// <summary>
		/// The XY plane through the origin with the Z axis as its normal. AngleOnPlane and
		/// Convert2d measure against it, so elevation differences between points are ignored for
		/// point-to-point directions and distances.
		/// </summary>
		private static Plane xyPlane;
		/// <summary>
		/// Help topic identifier held as a constant string; OpenHelp passes whatever topic it
		/// receives to the host's help system.
		/// </summary>
		public const string IDH_AECC_COORDINATE_GEOMETRY_EDITOR = "IDH_AECC_COORDINATE_GEOMETRY_EDITOR";
		/// <summary>
		/// One-letter abbreviations of the localized North, South, East, West, Left, Right and
		/// Unknown words. Parsing compares input against these as well as against the English
		/// letters N, S, E, W, L, R and U, so either spelling is accepted. They are set in the
		/// static constructor.
		/// </summary>
		public static string sLN;
		public static string sLS;
		public static string sLE;
		public static string sLW;
		public static string sLL;
		public static string sLR;
		public static string sLU;

		// Angle unit and format values of the drawing settings
		private const int AngleUnitRadian = 178;
		private const int AngleUnitDegree = 179;
		private const int AngleUnitGrad = 180;
		private const int AngleFormatDecimalDegrees = 2468;
		private const int AngleFormatDegreesMinutesSeconds = 2469;
		private const int AngleFormatDegreesMinutesSecondsSpaced = 2470;
		private const int AngleFormatDecimalDegreesMinutesSeconds = 2471;

		// Linear unit values of the drawing settings
		private const int LinearUnitMeter = 2;
		private const int LinearUnitKilometer = 20;
		private const int LinearUnitDecimeter = 23;
		private const int LinearUnitCentimeter = 24;
		private const int LinearUnitMillimeter = 25;
		private const int LinearUnitFoot = 30;
		private const int LinearUnitInch = 31;
		private const int LinearUnitYard = 33;
		private const int LinearUnitMile = 44;

		/// <summary>
		/// Runs once, before any static member is read, so the localized letters and the plane are
		/// ready for the first parse. Strings.Left(…, 1) keeps only the first character of each
		/// resource word.
		/// </summary>
		static Utilities()
		{
			xyPlane = new Plane(new Point3d(0, 0, 0), Vector3d.ZAxis);
			sLN = Strings.Left(My.Resources.Resources.AECCTRT_STR_NORTH, 1);
			sLS = Strings.Left(My.Resources.Resources.AECCTRT_STR_SOUTH, 1);
			sLE = Strings.Left(My.Resources.Resources.AECCTRT_STR_EAST, 1);
			sLW = Strings.Left(My.Resources.Resources.AECCTRT_STR_WEST, 1);
			sLL = Strings.Left(My.Resources.Resources.AECCTRT_STR_LEFT, 1);
			sLR = Strings.Left(My.Resources.Resources.AECCTRT_STR_RIGHT, 1);
			sLU = Strings.Left(My.Resources.Resources.AECCTRT_STR_UNKNOWN, 1);
		}
		// Methods
		public static string setPrecision(int iPrecision)
		{
			// Builds a .NET custom numeric format mask with iPrecision decimal places. For
			// example, 3 gives "0.000", while 0 or any negative value gives "0" with no decimal
			// point. GetPrecisionedGradsOrRadians and GetDecimalDegreeAngleByPrecision pass the
			// mask to double.ToString.
			string sMask = "0";
			int ii;
			if (iPrecision > 0)
			{
				sMask = sMask + ".";
				ii = 1;
				// The checked block makes the loop counter throw on integer overflow instead of
				// wrapping around.
				checked
				{
					int NloopEnd_Int = iPrecision;
					for (; ii <= NloopEnd_Int; ii += 1)
					{
						sMask = sMask + "0";
					}
				}
			}

			return sMask;
		}
		/// <summary>
		/// Parses user text into an angle in radians, measured counterclockwise from east as
		/// AutoCAD stores angles, so north is π/2. It accepts bearings ("N 30 E"), single cardinal
		/// letters, quadrant-code forms ("2..30"), point-to-point forms ("1 TO 2 + 10"), plain
		/// numbers or degree-minute-second text, and left or right deflections. The result goes
		/// into dblRadians and the return value reports success. Null or empty text returns false
		/// before dblRadians is touched.
		/// </summary>
		public static bool GetAngleFromString(string strDegrees, ref double dblRadians)
		{
			bool functionReturnValue;
			if (string.IsNullOrEmpty(strDegrees))
			{
				return false;
			}
			int iQuad;
			string sLeft, sRight;
			int ii;
			iQuad = 0;
			try
			{

				// Trimming and upper-casing first lets every later test compare against capital
				// letters only.
				strDegrees = strDegrees.Trim();
				strDegrees = Strings.UCase(strDegrees);
				// IsDirection is tested before the numeric and deflection cases. Any text that
				// starts with N or S, ends with E or W, begins with a digit followed by "..", or
				// contains TO is therefore read as a direction.
				if (IsDirection(strDegrees))
				{
					// A lone cardinal letter maps straight to its angle from east: N to π/2, E to
					// 0, S to −π/2 and W to π.
					if (string.Compare(strDegrees, "N", false) == 0 || string.Compare(strDegrees, Utilities.sLN, false) == 0)
					{
						dblRadians = Math.PI / 2;
						return true;
					}
					else if (string.Compare(strDegrees, "E", false) == 0 || string.Compare(strDegrees, Utilities.sLE, false) == 0)
					{
						dblRadians = 0;
						return true;
					}
					else if (string.Compare(strDegrees, "S", false) == 0 || string.Compare(strDegrees, Utilities.sLS, false) == 0)
					{
						dblRadians = -Math.PI / 2;
						return true;
					}
					else if (string.Compare(strDegrees, "W", false) == 0 || string.Compare(strDegrees, Utilities.sLW, false) == 0)
					{
						dblRadians = Math.PI;
						return true;
					}
					//Get Quadrant angle, exp.  N 60.15.20 W
					//If it is direction, then remove all the letters
					iQuad = 0;
					// The first and last characters choose the quadrant code: 1 for NE, 2 for SE,
					// 3 for SW, 4 for NW, 5 for a leading N with no east or west suffix, and 6 for
					// a leading S with no suffix. Text that fits none of these keeps code 0.
					sLeft = Strings.Left(strDegrees, 1);
					sRight = Strings.Right(strDegrees, 1);
					if ((string.Compare(sLeft, "N", false) == 0 || string.Compare(sLeft, Utilities.sLN, false) == 0) && (string.Compare(sRight, "E", false) == 0 || string.Compare(sRight, Utilities.sLE, false) == 0))
					{
						iQuad = 1;
					}
					else if ((string.Compare(sLeft, "S", false) == 0 || string.Compare(sLeft, Utilities.sLS, false) == 0) && (string.Compare(sRight, "E", false) == 0 || string.Compare(sRight, Utilities.sLE, false) == 0))
					{
						iQuad = 2;
					}
					else if ((string.Compare(sLeft, "S", false) == 0 || string.Compare(sLeft, Utilities.sLS, false) == 0) && (string.Compare(sRight, "W", false) == 0 || string.Compare(sRight, Utilities.sLW, false) == 0))
					{
						iQuad = 3;
					}
					else if ((string.Compare(sLeft, "N", false) == 0 || string.Compare(sLeft, Utilities.sLN, false) == 0) && (string.Compare(sRight, "W", false) == 0 || string.Compare(sRight, Utilities.sLW, false) == 0))
					{
						iQuad = 4;
					}
					else if (string.Compare(sLeft, "N", false) == 0 || string.Compare(sLeft, Utilities.sLN, false) == 0)
					{
						iQuad = 5;
					}
					else if (string.Compare(sLeft, "S", false) == 0 || string.Compare(sLeft, Utilities.sLS, false) == 0)
					{
						iQuad = 6;
					}
					// Codes 1 to 4 drop both the leading and the trailing letter, while codes 5
					// and 6 drop only the leading one because there is no trailing letter. For "N
					// 30 E" the remaining text is "30".
					if (iQuad > 0 && iQuad < 5)
					{
						strDegrees = Strings.Trim(Strings.Mid(strDegrees, 2, checked(Strings.Len(strDegrees) - 2)));
					}
					else if (iQuad > 4)
					{
						strDegrees = Strings.Trim(Strings.Mid(strDegrees, 2, checked(Strings.Len(strDegrees) - 1)));
					}
					// A digit followed by ".." names the quadrant by number instead of letters, so
					// "2..30" sets code 2 and leaves "30". ToInteger throws on a non-digit first
					// character, and the outer catch turns that into false.
					if (string.Compare(Strings.Mid(strDegrees, 2, 2), "..", false) == 0)
					{
						iQuad = Conversions.ToInteger(Strings.Left(strDegrees, 1));
						strDegrees = Strings.Right(strDegrees, checked(Strings.Len(strDegrees) - 3));
					}
					// DMS reads the remaining text with the drawing's direction unit and format
					// (the true flag). For text it does not recognize, such as a point-to-point
					// form, it still returns true and leaves dblRadians unchanged, so execution
					// reaches the TO handling below.
					if (!DMS(strDegrees, ref dblRadians, true))
					{
						return false;
					}
					// Converts the angle measured off north or south into an angle from east. N 30
					// E gives π/2 − 30° = 60°, S 30 E gives 270° + 30° = 300°, S 30 W gives 270° −
					// 30° = 240°, and N 30 W gives 90° + 30° = 120°. Code 5 is treated as NE, code
					// 6 as SW, and code 0 leaves the value unchanged. A bearing without TO then
					// leaves the direction branch and returns true at the end of the try.
					switch (iQuad)
					{
					case 1:
					case 5:
						dblRadians = Math.PI / 2 - dblRadians;
						break;
					case 2:
						dblRadians = Math.PI * 1.5 + dblRadians;
						break;
					case 3:
						dblRadians = Math.PI * 1.5 - dblRadians;
						break;
					case 4:
						dblRadians = Math.PI / 2 + dblRadians;
						break;
					case 6:
						dblRadians = Math.PI * 1.5 - dblRadians;
						break;
					}
					// Point-to-point directions are tried only after the quadrant arithmetic. The
					// earlier dblRadians is overwritten when both points are found.
					if (Strings.InStr(strDegrees, "TO", Microsoft.VisualBasic.CompareMethod.Binary) > 0 || Strings.InStr(strDegrees, My.Resources.Resources.AECCTRT_STR_TO, Microsoft.VisualBasic.CompareMethod.Binary) > 0)
					{
						double da;
						string sBreakAngle;
						string[] strSegment;
						string[] sPlusMinus;
						//M 60.15.20 E TO N 90.0.0 W + 3.1415926535897931/2
						//M 60.15.20 E + 3.1415926535897931/2 TO N 90.0.0 W - 30
						string sSubPoint = "";
						// The English word is chosen when both are present. sSubPoint is then the
						// separator used to split the two point names.
						if (Strings.InStr(strDegrees, "TO", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
						{
							sSubPoint = "TO";
						}
						else
						{
							sSubPoint = My.Resources.Resources.AECCTRT_STR_TO;
						}
						// A break angle after the first + or − is added to the point-to-point
						// direction. Only the text between the first and second sign is used, so
						// "1 TO 2 + 10" gives a break of "10" and "1 TO 2 - 10" gives "-10".
						sBreakAngle = "";
						if (Strings.InStr(strDegrees, "+", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
						{
							sPlusMinus = Strings.Split(strDegrees, "+", -1, Microsoft.VisualBasic.CompareMethod.Binary);
							sBreakAngle = sPlusMinus[1].Trim();
						}
						else if (Strings.InStr(strDegrees, "-", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
						{
							sPlusMinus = Strings.Split(strDegrees, "-", -1, Microsoft.VisualBasic.CompareMethod.Binary);
							sBreakAngle = "-" + sPlusMinus[1].Trim();
						}
						// da stays 0 when there is no break angle or when the break text is
						// neither numeric nor DMS. A break that is recognized but fails in DMS
						// makes the whole call return false.
						da = 0;
						if (Information.IsNumeric(sBreakAngle) | IsDMSAngle(sBreakAngle))
						{
							if (!DMS(sBreakAngle, ref da, true))
							{
								return false;
							}
						}
						// Spaces are removed before splitting, so the point names sit directly
						// against the separator.
						strDegrees = strDegrees.Replace(" ", "");
						strSegment = strDegrees.Split(sSubPoint.ToCharArray());
						// The from-point name is the run of trailing digits in the first segment,
						// and the to-point name is the run of leading digits in the last segment.
						// For "1TO2+10" these are "1" and "2", so only numeric point names are
						// found this way.
						if (strSegment.Length >= 2)
						{
							bool bFromPoint, bToPoint;
							Point3d p1, p2;
							sLeft = strSegment[0];
							// The empty loop bodies only move ii. The first loop stops on the last
							// non-digit, so the name is everything after it; the second stops on
							// the first non-digit, so the name is everything before it.
							for (ii = (sLeft.Length - 1); ii >= 0 && Information.IsNumeric(Conversions.ToString(sLeft[ii])); ii--)
							{
							}
							string sFromPoint = Strings.Right(sLeft, sLeft.Length - ii - 1);
							sRight = strSegment[strSegment.Length - 1];
							for (ii = 0; ii < sRight.Length && Information.IsNumeric(Conversions.ToString(sRight[ii])); ii += 1)
							{
							}
							string sToPoint = Strings.Left(sRight, ii);
							p1 = new Point3d();
							bFromPoint = GetCogoPoint(sFromPoint, ref p1);
							p2 = new Point3d();
							bToPoint = GetCogoPoint(sToPoint, ref p2);
							// Both lookups must succeed. GetCogoPoint shows its own message when a
							// point is missing, and this method then returns false.
							if (bFromPoint)
							{
								if (bToPoint)
								{
									FloatMathApp o3Math;
									string strEval = "";
									// The expression is the point-to-point angle followed by the
									// break angle. A non-negative break gets an explicit plus,
									// while a negative one already carries its minus sign from
									// ToString; an angle of 0.5 and a break of −0.1 give
									// "0.5-0.1".
									if (da >= 0)
									{
										// AngleOnPlane measures the vector from the first point to
										// the second in the XY plane, counterclockwise from the X
										// axis, in the range 0 to 2π.
										strEval = p1.GetVectorTo(p2).AngleOnPlane(xyPlane).ToString() + "+" + da.ToString();
									}
									else
									{
										strEval = p1.GetVectorTo(p2).AngleOnPlane(xyPlane).ToString() + (da).ToString();
									}
									o3Math = new FloatMathApp();
									// The text is wrapped in parentheses unless it already starts
									// with "(" and ends with ")". EvalNumExpr then receives it
									// with a start position of 0, and its return value replaces
									// dblRadians.
									if (!(Strings.Left(strEval, 1) == "(" && Strings.Right(strEval, 1) == ")"))
									{
										strEval = "(" + strEval + ")";
									}
									// Any exception from the evaluator is cleared and turned into
									// a false return here, so it never reaches the outer handler.
									try
									{
										int iPos = 0;
										dblRadians = o3Math.EvalNumExpr(strEval, ref iPos, 0);
									}
									catch (Exception ex)
									{
										ProjectData.SetProjectError(ex);
										ProjectData.ClearProjectError();
										return false;
									}

									return true;
								}
							}
							// Reached when either point lookup failed.
							return false;
						}
					}
				}
				else if (Information.IsNumeric(strDegrees) || IsDMSAngle(strDegrees))
				{
					// Plain numbers and DMS text are angles rather than directions, so DMS reads
					// them with the drawing's angle settings (false). Its result and return value
					// pass straight through.
					return DMS(strDegrees, ref dblRadians, false);
				}
				else if (IsDeflectionAngle(strDegrees))
				{
					// A left deflection keeps a positive value. Every occurrence of the letter is
					// removed, so "L 10 30" becomes " 10 30", which DMS trims and reads.
					if (Strings.Left(strDegrees, 1) == "L")
					{
						strDegrees = strDegrees.Replace("L", "");
					}
					else if (Strings.Left(strDegrees, 1) == Utilities.sLL)
					{
						strDegrees = strDegrees.Replace(Utilities.sLL, "");
					}
					else if (Strings.Left(strDegrees, 1) == "R")
					{
						// A right deflection is turned into a negative angle. The spaces after
						// the sign are removed so that "R 10" becomes "-10", which the numeric
						// parser accepts, and "R 10 30" keeps its minutes apart as "-10 30".
						strDegrees = strDegrees.Replace("R", "-");
						strDegrees = "-" + strDegrees.Substring(1).Trim();
					}
					else if (Strings.Left(strDegrees, 1) == Utilities.sLR)
					{
						// The localized right letter is handled the same way as the English R.
						strDegrees = strDegrees.Replace(Utilities.sLR, "-");
						strDegrees = "-" + strDegrees.Substring(1).Trim();
					}
					// Deflections also use the angle settings, so a right deflection of 10 comes
					// back as −10 degrees in radians when the drawing uses decimal degrees.
					return DMS(strDegrees, ref dblRadians, false);
				}
				else if (Strings.Left(strDegrees, 1) == "U" || Strings.Left(strDegrees, 1) == Utilities.sLU)
				{
					// Text that starts with the unknown-direction letter is rejected outright.
					// This branch is reached only when the text is not already classed as a
					// direction, a number, DMS text or a deflection.
					return false;
				}

				// Text that matches none of the known forms still returns true, with dblRadians
				// unchanged.
				functionReturnValue = true;
			}
			catch (Exception ex)
			{
				// Any exception, such as a failed integer conversion, ends in false. The Visual
				// Basic error state is set and then cleared so that it does not linger for later
				// error checks.
				ProjectData.SetProjectError(ex);

				PrintError("get angle from string");
				functionReturnValue = false;
				ProjectData.ClearProjectError();
			}

			return functionReturnValue;
		}
		/// <summary>
		/// Formats radians as degree-minute-second text through AutoCAD's Converter, with indx as
		/// the precision. It then replaces the d marker with a degree sign and pads single-digit
		/// minutes and seconds, so converter output 45d5'3" becomes 45°05'03". An empty converter
		/// result or any exception gives an empty string.
		/// </summary>
		public static string RadianAngleToDegreeString(double dRadians, int indx)
		{
			string functionReturnValue;
			try
			{
				string strDegree;
				strDegree = Autodesk.AutoCAD.Runtime.Converter.AngleToString(dRadians, Autodesk.AutoCAD.Runtime.AngularUnitFormat.DegreesMinutesSeconds, indx);
				if (string.IsNullOrEmpty(strDegree))
				{
					return "";
				}
				strDegree = strDegree.Replace("d", "°");
				// The Like pattern "*°#'*" matches a degree sign followed by exactly one digit and
				// an apostrophe, which is the only case that needs a leading zero in the minutes.
				if (LikeOperator.LikeString(strDegree, "*°#'*", Microsoft.VisualBasic.CompareMethod.Binary))
				{
					strDegree = strDegree.Replace("°", "°0");
				}
				// Seconds need padding when a single digit follows the apostrophe and is followed
				// by either a decimal point or the closing quote. The | operator evaluates both
				// patterns, and either match triggers the replace.
				if (LikeOperator.LikeString(strDegree, "*'#.*", Microsoft.VisualBasic.CompareMethod.Binary) | LikeOperator.LikeString(strDegree, "*'#\"*", Microsoft.VisualBasic.CompareMethod.Binary))
				{
					strDegree = strDegree.Replace("'", "'0");
				}
				functionReturnValue = strDegree;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);

				functionReturnValue = "";
				ProjectData.ClearProjectError();
			}
			return functionReturnValue;
		}
		/// <summary>
		/// Turns an angle in radians into surveyor bearing text, with quadrant letters around the
		/// angle and indx as the precision, then normalizes it with ClearBearingFormat. Any error
		/// gives an empty string.
		/// </summary>
		public static string AngleToBearing(double a, int indx)
		{
			string functionReturnValue;
			try
			{
				string strAngle;
				strAngle = Autodesk.AutoCAD.Runtime.Converter.AngleToString(a, Autodesk.AutoCAD.Runtime.AngularUnitFormat.SurveyorUnits, indx);
				strAngle = ClearBearingFormat(strAngle);
				functionReturnValue = strAngle;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);

				functionReturnValue = "";
				ProjectData.ClearProjectError();
			}
			return functionReturnValue;
		}
		/// <summary>
		/// Normalizes surveyor bearing text to two-digit fields. The d marker becomes a degree
		/// sign, a single-digit degree right after the quadrant letter and space gets a leading
		/// zero, and single-digit minutes and seconds are padded. For example, N 5d3'7" E becomes N
		/// 05°03'07" E. Null or empty input returns an empty string.
		/// </summary>
		public static string ClearBearingFormat(string a)
		{
			string functionReturnValue;
			try
			{
				if (string.IsNullOrEmpty(a))
				{
					return "";
				}
				string strAngle = a;
				strAngle = strAngle.Replace("d", "°");
				if (LikeOperator.LikeString(strAngle, "*°#'*", Microsoft.VisualBasic.CompareMethod.Binary))
				{
					strAngle = strAngle.Replace("°", "°0");
				}
				// The pattern "? #°*" means one character, a space and a lone digit before the
				// degree sign. Left 2 keeps the letter and the space, and the zero goes in front
				// of the digit.
				if (LikeOperator.LikeString(strAngle, "? #°*", Microsoft.VisualBasic.CompareMethod.Binary))
				{
					strAngle = Strings.Left(strAngle, 2) + "0" + Strings.Mid(strAngle, 3);
				}
				if (LikeOperator.LikeString(strAngle, "*'#.*", Microsoft.VisualBasic.CompareMethod.Binary) | LikeOperator.LikeString(strAngle, "*'#\"*", Microsoft.VisualBasic.CompareMethod.Binary))
				{
					strAngle = strAngle.Replace("'", "'0");
				}
				functionReturnValue = strAngle;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);

				functionReturnValue = "";
				ProjectData.ClearProjectError();
			}
			return functionReturnValue;
		}
		/// <summary>
		/// Converts marked bearing text to the spaced form. Degree and minute marks become spaces
		/// and the seconds mark is dropped, so N 45°30'15" E becomes N 45 30 15 E. Null or empty
		/// input returns an empty string.
		/// </summary>
		public static string ClearSpacedBearingFormat(string a)
		{
			string functionReturnValue;
			try
			{
				if (string.IsNullOrEmpty(a))
				{
					return "";
				}
				string strAngle = a;
				strAngle = strAngle.Replace("°", " ");
				strAngle = strAngle.Replace("'", " ");
				strAngle = strAngle.Replace("\"", "");
				functionReturnValue = strAngle;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);

				functionReturnValue = "";
				ProjectData.ClearProjectError();
			}
			return functionReturnValue;
		}
		/// <summary>
		/// Returns false when the text, with spaces removed and upper-cased, contains the English
		/// word TO, and true otherwise, so "1 to 2" gives false. A null argument throws inside the
		/// try, and the catch returns true.
		/// </summary>
		public static bool ProcessAnglePrecision(string a)
		{
			bool functionReturnValue;
			try
			{
				bool bRet = true;
				string strAngle = a;
				string strbd = strAngle.Replace(" ", "");
				if (Strings.InStr(Strings.UCase(strbd), "TO", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
				{
					bRet = false;
				}
				functionReturnValue = bRet;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);

				functionReturnValue = true;
				ProjectData.ClearProjectError();
			}
			return functionReturnValue;
		}
		/// <summary>
		/// Reports whether text is a space-separated degree-minute or degree-minute-second value,
		/// possibly wrapped in quadrant letters. A plain number also counts, and radian or grad
		/// drawings always give false. For example, "N 45 30 15 E" is cut to "45 30 15", splits
		/// into three numeric parts and gives true, while 45°30'15" splits into one non-numeric
		/// part and gives false.
		/// </summary>
		public static bool IsSpacedDMS(string a)
		{
			CivilDocument pDoc = CivilApplication.ActiveDocument;
			if ((int)pDoc.Settings.DrawingSettings.AmbientSettings.Angle.Unit.Value == AngleUnitGrad || (int)pDoc.Settings.DrawingSettings.AmbientSettings.Angle.Unit.Value == AngleUnitRadian)
			{
				return false;
			}
			string sInputAngle = a.Trim();
			// Two passes of replacing double spaces turn runs of up to four spaces into one, so
			// the split on single spaces below gets no empty parts from such runs.
			sInputAngle = sInputAngle.Replace("  ", " ");
			sInputAngle = sInputAngle.Replace("  ", " ");
			string sLeft = Strings.Left(sInputAngle, 1);
			string sRight = Strings.Right(sInputAngle, 1);
			// When neither end is numeric, both end characters are taken as quadrant letters and
			// removed.
			if (!Information.IsNumeric(sLeft) && !Information.IsNumeric(sRight))
			{
				sInputAngle = Strings.Mid(sInputAngle, 2, checked(sInputAngle.Length - 2));
				sInputAngle = sInputAngle.Trim();
			}
			if (Information.IsNumeric(sInputAngle))
			{
				return true;
			}
			string[] strSegment = Strings.Split(Strings.Trim(sInputAngle), " ", -1, Microsoft.VisualBasic.CompareMethod.Binary);
			// UBound 2 means three parts (degrees, minutes and seconds), and UBound 1 means two
			// (degrees and minutes). Each part must be numeric on its own.
			if (Information.UBound(strSegment, 1) == 2)
			{
				string strDegree = strSegment[0].Trim();
				string strMinute = strSegment[1].Trim();
				string strSecond = strSegment[2].Trim();
				if (Information.IsNumeric(strDegree) && Information.IsNumeric(strMinute) && Information.IsNumeric(strSecond))
				{
					return true;
				}
			}
			if (Information.UBound(strSegment, 1) == 1)
			{
				string strDegree = strSegment[0].Trim();
				string strMinute = strSegment[1].Trim();
				if (Information.IsNumeric(strDegree) && Information.IsNumeric(strMinute))
				{
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Rewrites a grad or radian entry in place with iPrecision decimals and returns true when
		/// the text was recognized. It handles a plain number, a quadrant-code form "n..value"
		/// whose value is reformatted, and a number between a one-character prefix and suffix. With
		/// precision 3, "1.23456" gives "1.235", "3..1.2" gives "3..1.200", and "N1.5E" gives
		/// "N1.500E". Any other text leaves the argument unchanged and returns false.
		/// </summary>
		public static bool GetPrecisionedGradsOrRadians(ref string a, int iPrecision)
		{
			bool functionReturnValue;
			try
			{
				string strAngle = a;
				string sInputAngle;
				string sMask;
				string sLeft, sRight;
				sInputAngle = strAngle.Trim();
				sMask = setPrecision(iPrecision);
				if (Information.IsNumeric(sInputAngle))
				{
					a = Conversions.ToDouble(sInputAngle).ToString(sMask);
					functionReturnValue = true;
					return functionReturnValue;
				}
				if (Strings.InStr(sInputAngle, "..", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
				{
					string[] strSegment = Strings.Split(sInputAngle, "..", -1, Microsoft.VisualBasic.CompareMethod.Binary);
					string str360 = "";
					string strRad = "";
					if (Information.UBound(strSegment, 1) == 1)
					{
						str360 = Strings.Trim(strSegment[0]);
						strRad = Strings.Trim(strSegment[1]);
						if (Information.IsNumeric(str360) && Information.IsNumeric(strRad))
						{
							a = str360 + ".." + Conversions.ToDouble(strRad).ToString(sMask);
							functionReturnValue = true;
							return functionReturnValue;
						}
					}
				}
				sLeft = sInputAngle;
				sLeft = Strings.Left(sLeft, 1);
				sRight = sInputAngle;
				sRight = Strings.Right(sRight, 1);
				if (!Information.IsNumeric(sLeft) && !Information.IsNumeric(sRight))
				{
					sInputAngle = Strings.Mid(sInputAngle, 2, checked(sInputAngle.Length - 2));
					sInputAngle = sInputAngle.Trim();
					if (Information.IsNumeric(sInputAngle))
					{
						a = sLeft + Conversions.ToDouble(sInputAngle).ToString(sMask) + sRight;
						functionReturnValue = true;
						return functionReturnValue;
					}
				}
				functionReturnValue = false;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);

				functionReturnValue = false;
				ProjectData.ClearProjectError();
			}
			return functionReturnValue;
		}
		/// <summary>
		/// Rewrites a degree entry in place for display, returning false at once in grad or radian
		/// drawings. A quadrant-code form "n..angle" is expanded to a bearing, parsed, reformatted
		/// through the surveyor converter at the shared angle precision, and kept only when the
		/// expanded bearing is spaced DMS. Otherwise a plain number is formatted with iPrecision
		/// decimals. When neither path applies, the method returns false.
		/// </summary>
		public static bool GetDecimalDegreeAngleByPrecision(ref string a, int iPrecision)
		{
			bool functionReturnValue;
			try
			{
				CivilDocument pDoc = CivilApplication.ActiveDocument;
				if ((int)pDoc.Settings.DrawingSettings.AmbientSettings.Angle.Unit.Value == AngleUnitGrad || (int)pDoc.Settings.DrawingSettings.AmbientSettings.Angle.Unit.Value == AngleUnitRadian)
				{
					return false;
				}
				string strAngle = a;
				string sInputAngle, sMask;
				sInputAngle = strAngle.Trim();
				sMask = setPrecision(iPrecision);
				if (Strings.Mid(sInputAngle, 2, 2) == "..")
				{
					// Codes 1 to 6 map to NE, SE, SW, NW, N and S, the same meanings
					// GetAngleFromString gives them. Other digits leave strtmp empty, which
					// GetAngleFromString rejects. A non-digit first character throws in ToInteger,
					// and the catch returns false.
					int itmp = Conversions.ToInteger(Strings.Left(sInputAngle, 1));
					if (itmp >= 0 && itmp < 10)
					{
						double dblTemp;
						string sTempAngle;
						string strDegs = Strings.Right(sInputAngle, Strings.Len(sInputAngle) - 3);
						string strtmp = "";
						switch (itmp)
						{
						case 1:
							strtmp = "N" + strDegs + "E";
							break;
						case 2:
							strtmp = "S" + strDegs + "E";
							break;
						case 3:
							strtmp = "S" + strDegs + "W";
							break;
						case 4:
							strtmp = "N" + strDegs + "W";
							break;
						case 5:
							strtmp = "N" + strDegs;
							break;
						case 6:
							strtmp = "S" + strDegs;
							break;
						}
						dblTemp = 0;
						sTempAngle = strtmp;
						// IsSpacedDMS is given the expanded input rather than the converter
						// output. A typed spaced form such as "1..45 30 15" becomes "N45 30 15E",
						// which it accepts.
						if (GetAngleFromString(strtmp, ref dblTemp))
						{
							strtmp = Autodesk.AutoCAD.Runtime.Converter.AngleToString(dblTemp, Autodesk.AutoCAD.Runtime.AngularUnitFormat.SurveyorUnits, DialogBase.g_formatAnglePrec);
							strtmp = ClearBearingFormat(strtmp);
							if (Utilities.IsSpacedDMS(sTempAngle))
							{
								strtmp = ClearSpacedBearingFormat(strtmp);
								// After the marks become spaces, Mid drops the first and last
								// characters, which are the quadrant letters. The code prefix is
								// then put back, so the result stays in the n..angle form.
								a = Conversions.ToString(itmp) + ".." + Strings.Mid(strtmp, 2, checked(strtmp.Length - 2));
								functionReturnValue = true;
								return functionReturnValue;
							}
						}
					}
				}
				if (Information.IsNumeric(sInputAngle))
				{
					a = Conversions.ToDouble(sInputAngle).ToString(sMask);
					functionReturnValue = true;
					return functionReturnValue;
				}
				functionReturnValue = false;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);

				functionReturnValue = false;
				ProjectData.ClearProjectError();
			}
			return functionReturnValue;
		}
		/// <summary>
		/// Finds a COGO point by name or number in the active drawing and returns its location in
		/// pt, which is reset to the origin first. It shows a message box and returns false when
		/// the drawing has no points or no point matches. An empty name returns false without a
		/// message, but only after the no-points check.
		/// </summary>
		public static bool GetCogoPoint(string name, ref Point3d pt)
		{
			bool functionReturnValue;
			try
			{
				pt = new Point3d();
				ObjectIdCollection ObjIdColl;
				// The point ids are fetched on every call, so each lookup sees the drawing's
				// current points.
				ObjIdColl = CivilApplication.ActiveDocument.GetAllPointIds();
				if (ObjIdColl.Count == 0)
				{
					Interaction.MsgBox(My.Resources.Resources.AECCTRT_STR_NO_POINTS_IN_DRAWING, MsgBoxStyle.Exclamation, My.Resources.Resources.AECCTRT_STR_COORDINATE_GEOMETRY_EDITOR);
					functionReturnValue = false;
					return functionReturnValue;
				}
				if (string.Compare(name, "", false) == 0)
				{
					functionReturnValue = false;
					return functionReturnValue;
				}
				Document doc = Application.DocumentManager.MdiActiveDocument;
				ObjectId id;
				Autodesk.AutoCAD.DatabaseServices.TransactionManager tm = doc.TransactionManager;
				Transaction myT = tm.StartTransaction();
				try
				{
					{
						CogoPoint cp = null;
						foreach (ObjectId id_loopVariable in ObjIdColl)
						{
							id = id_loopVariable;
							cp = (CogoPoint)myT.GetObject(id, OpenMode.ForRead);
							// A point matches when its name equals the text, ignoring case;
							// failing that, numeric text matches by point number. The first point
							// in collection order that matches either way wins. cp is reset to
							// null after each miss, so null after the loop means nothing was
							// found.
							if (!string.IsNullOrEmpty(cp.PointName) && string.Compare(cp.PointName.ToUpper(), name.ToUpper(), false) == 0)
							{
								break;
							}
							if (Information.IsNumeric(name))
							{
								if (cp.PointNumber == Conversions.ToInteger(name))
								{
									break;
								}
								else
								{
									cp = null;
								}
							}
							else
							{
								cp = null;
							}
						}
						if (cp == null)
						{
							Interaction.MsgBox(string.Format(My.Resources.Resources.AECCTRT_STR_POINT_NOT_FOUND_IN_DRAWING, name), MsgBoxStyle.Information, My.Resources.Resources.AECCTRT_STR_COORDINATE_GEOMETRY_EDITOR);
							functionReturnValue = false;
							return functionReturnValue;
						}
						pt = cp.Location;
					}
					functionReturnValue = true;
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					functionReturnValue = false;
					ProjectData.ClearProjectError();
				}
				finally
				{
					// The transaction only reads objects. It is committed and disposed here on
					// every path, including the early returns and exceptions.
					myT.Commit();
					myT.Dispose();
					tm.Dispose();
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);

				functionReturnValue = false;
				ProjectData.ClearProjectError();
			}
			return functionReturnValue;
		}
		/// <summary>
		/// Converts angle text to radians using the drawing's ambient angle settings, or the
		/// direction settings when isDirection is true. A plain number is read according to the
		/// unit and format, and text that matches IsDMSAngle is split into degree, minute and
		/// second parts. Other text, or a unit or format not listed here, leaves dRadians unchanged
		/// and still returns true. Only an exception, such as a parse failure, gives false.
		/// </summary>
		public static bool DMS(string sInputAngle, ref double dRadians, bool isDirection)
		{
			bool functionReturnValue;
			try
			{
				CivilDocument pDoc = CivilApplication.ActiveDocument;
				int UnitType = (int)pDoc.Settings.DrawingSettings.AmbientSettings.Angle.Unit.Value;
				int FormatType = (int)pDoc.Settings.DrawingSettings.AmbientSettings.Angle.Format.Value;
				if (isDirection == true)
				{
					UnitType = (int)pDoc.Settings.DrawingSettings.AmbientSettings.Direction.Unit.Value;
					FormatType = (int)pDoc.Settings.DrawingSettings.AmbientSettings.Direction.Format.Value;
				}
				if (Information.IsNumeric(sInputAngle))
				{
					if (UnitType == AngleUnitDegree)
					{
						if (FormatType == AngleFormatDecimalDegrees)
						{
							// Decimal degrees: 90 gives 90 × π / 180 = π/2.
							dRadians = double.Parse(sInputAngle) * Math.PI / 180;
						}
						else if (FormatType == AngleFormatDecimalDegreesMinutesSeconds | FormatType == AngleFormatDegreesMinutesSeconds | FormatType == AngleFormatDegreesMinutesSecondsSpaced)
						{
							double dis0, dis1, ds2;
							// Numeric input in a DMS format is read as DD.MMSS. For example,
							// "45.3015" gives 45 degrees, floor(0.3015*100) = 30 minutes, and
							// (45.3015-45-0.30)*10000 = 15 seconds, which is 45.5042 degrees
							// before converting to radians.
							// A negative value, such as a right deflection, is negative in all its
							// parts, so its digits are read without the sign.
							double dValue = Math.Abs(double.Parse(sInputAngle));
							dis0 = Math.Floor(dValue);
							// Minutes are the first two decimal digits, so "45.3" is read as 30
							// minutes, not 3. Rounding first keeps 45.30 (45.2999… as a double)
							// from giving 29.
							dis1 = Math.Floor(Math.Round((dValue - dis0) * 100, 9));
							ds2 = (dValue - dis0 - dis1 / 100) * 10000;
							dRadians = Math.Sign(double.Parse(sInputAngle)) * (dis0 + dis1 / 60 + ds2 / 3600) * Math.PI / 180;
						}
					}
					else if (UnitType == AngleUnitRadian)
					{
						// In a radian drawing the number is already in radians.
						dRadians = double.Parse(sInputAngle);
					}
					else if (UnitType == AngleUnitGrad)
					{
						// Grads convert through degrees at 0.9 degree per grad, so 100 grads gives
						// 90° and therefore π/2.
						dRadians = double.Parse(sInputAngle) * 0.9 * (Math.PI / 180);
					}
				}
				else if (IsDMSAngle(sInputAngle))
				{
					// DD.MMSS, "DD.MM SS",  "DD°MMSS", "DD° MMSS", DD.MM SS
					// "DD° MM SS", "DD° MM SS.SS", "DD°MM SS.SS", "DD°MM'SS.SS""
					const string sPattern = "^ *(\\d+|-\\d+)( *$| +\\d\\d? *$| +\\d\\d? +(\\d\\d?\\.? *$|\\d\\d?\\.\\d* *$))";
					const string sPattern1 = "^ *(\\d+|-\\d+)(°|d)( *$| *\\d\\d?' *$| *\\d\\d?' *(\\d\\d?\\.?\" *$|\\d\\d?\\.\\d*\" *$))";
					System.Text.RegularExpressions.Regex pRegex = new System.Text.RegularExpressions.Regex(sPattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
					System.Text.RegularExpressions.Regex pRegex1 = new System.Text.RegularExpressions.Regex(sPattern1, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
					bool m1 = pRegex.IsMatch(sInputAngle);
					bool m2 = pRegex1.IsMatch(sInputAngle);
					// Only the marked form needs rewriting. Degree, D or d, minute and second
					// marks become spaces and repeated spaces collapse, so 45°30'15.5" turns into
					// "45 30 15.5" and both shapes share the split below.
					if (m2)
					{
						sInputAngle = sInputAngle.Replace("°", " ");
						sInputAngle = sInputAngle.Replace("D", " ");
						sInputAngle = sInputAngle.Replace("d", " ");
						sInputAngle = sInputAngle.Replace("'", " ");
						sInputAngle = sInputAngle.Replace("\"", " ");
						while (sInputAngle.Contains("  "))
						{
							sInputAngle = sInputAngle.Replace("  ", " ");
						}
					}
					sInputAngle = sInputAngle.Trim();
					double dDeg, dMin, dSec;
					// UBound is the part count minus one: 0 means degrees only, 1 adds minutes and
					// 2 adds seconds. "45 30 15" gives 45 + 30/60 + 15/3600 = 45.504166…°, about
					// 0.79420 radians.
					string[] strSegment = Strings.Split(sInputAngle, " ", -1, Microsoft.VisualBasic.CompareMethod.Binary);
					dDeg = 0;
					dMin = 0;
					dSec = 0;
					switch (Information.UBound(strSegment, 1))
					{
					case 0:
						dDeg = double.Parse(strSegment[0]);
						break;
					case 1:
						dDeg = double.Parse(strSegment[0]);
						dMin = double.Parse(strSegment[1]);
						break;
					case 2:
						dDeg = double.Parse(strSegment[0]);
						dMin = double.Parse(strSegment[1]);
						dSec = double.Parse(strSegment[2]);
						break;
					}
					// A negative angle, such as a right deflection, is negative in all its parts.
					if (strSegment[0].StartsWith("-"))
					{
						dMin = -dMin;
						dSec = -dSec;
					}
					if (UnitType == AngleUnitDegree)
					{
						if (FormatType == AngleFormatDecimalDegrees)
						{
							dRadians = (dDeg + dMin / 60 + dSec / 3600) * Math.PI / 180;
						}
						else if (FormatType == AngleFormatDecimalDegreesMinutesSeconds)
						{
							dRadians = (dDeg + dMin / 60 + dSec / 3600) * Math.PI / 180;
						}
						else if (FormatType == AngleFormatDegreesMinutesSeconds)
						{
							dRadians = (dDeg + dMin / 60 + dSec / 3600) * Math.PI / 180;
						}
						else if (FormatType == AngleFormatDegreesMinutesSecondsSpaced)
						{
							dRadians = (dDeg + dMin / 60 + dSec / 3600) * Math.PI / 180;
						}
					}
					else if (UnitType == AngleUnitRadian)
					{
						dRadians = (dDeg + dMin / 60 + dSec / 3600) * Math.PI / 180;
					}
					else if (UnitType == AngleUnitGrad)
					{
						dRadians = (dDeg + dMin / 60 + dSec / 3600) * Math.PI / 180;
					}
				}
				functionReturnValue = true;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);

				functionReturnValue = false;
				ProjectData.ClearProjectError();
			}
			return functionReturnValue;
		}
		/// <summary>
		/// Asks the user for a direction in the drawing, typed or picked, and returns it as bearing
		/// text with iPrec as the precision. Cancel or any status other than OK returns an empty
		/// string.
		/// </summary>
		public static string GetAngleFromPoints(int iPrec)
		{
			Editor ed;
			PromptAngleOptions pAngleOpts;
			PromptDoubleResult pAngle;
			ed = Application.DocumentManager.MdiActiveDocument.Editor;
			pAngleOpts = new PromptAngleOptions("\n" + My.Resources.Resources.AECCTRT_STR_SPECIFY_DIRECTION);
			pAngle = Application.DocumentManager.MdiActiveDocument.Editor.GetAngle(pAngleOpts);
			if (pAngle.Status == PromptStatus.OK)
			{
				return AngleToBearing(pAngle.Value, iPrec);
			}
			return "";
		}
		/// <summary>
		/// Asks the user for a distance measured in 2D only, so Z is ignored, and returns it
		/// formatted with the Visual Basic format string sFormat, such as "0.00". A newline is
		/// written after the prompt so later messages start on a fresh line. Cancel or an error
		/// returns an empty string.
		/// </summary>
		public static string GetDistanceFromPoints(string sFormat)
		{
			try
			{
				Editor ed;
				PromptDistanceOptions pDistOpts;
				PromptDoubleResult pDist;
				string sDist = "";
				ed = Application.DocumentManager.MdiActiveDocument.Editor;
				pDistOpts = new PromptDistanceOptions("\n" + My.Resources.Resources.AECCTRT_STR_SPECIFY_DISTANCE);
				pDistOpts.Only2d = true;
				pDist = Application.DocumentManager.MdiActiveDocument.Editor.GetDistance(pDistOpts);
				ed.WriteMessage("\r\n");
				if (pDist.Status == PromptStatus.OK)
				{
					sDist = pDist.Value.ToString();
					return Strings.Format(Conversions.ToDouble(sDist), sFormat);
				}
				return "";
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);

				ProjectData.ClearProjectError();
				return "";
			}
		}
		/// <summary>
		/// Asks the user to pick a COGO point and returns its name in strPointName, or its point
		/// number as text when the name is empty. strPointName is written only on success; a
		/// cancelled pick returns false and leaves it unchanged.
		/// </summary>
		public static bool PointSnap(string sPrompt, ref string strPointName)
		{
			bool functionReturnValue;
			try
			{
				PromptEntityOptions pEntOpts;
				PromptEntityResult pEntRes;
				pEntOpts = new PromptEntityOptions("\r\n" + sPrompt);
				// SetRejectMessage has to be called before AddAllowedClass, which throws
				// otherwise. The true flag allows only the exact CogoPoint class.
				pEntOpts.SetRejectMessage("\r\n" + My.Resources.Resources.AECCTRT_STR_SELECT_COGO_POINT_OBJECT);
				pEntOpts.AddAllowedClass(typeof(CogoPoint), true);
				pEntRes = Application.DocumentManager.MdiActiveDocument.Editor.GetEntity(pEntOpts);
				if (pEntRes.Status != PromptStatus.OK)
				{
					return false;
				}
				// The transaction only reads the picked point and is committed and disposed in
				// finally, whether or not the read succeeded.
				Database db = Application.DocumentManager.MdiActiveDocument.Database;
				Autodesk.AutoCAD.DatabaseServices.TransactionManager tm = db.TransactionManager;
				Transaction myT = tm.StartTransaction();
				try
				{
					CogoPoint cp;
					cp = (CogoPoint)myT.GetObject(pEntRes.ObjectId, OpenMode.ForRead);
					if (!string.IsNullOrEmpty(cp.PointName))
					{
						strPointName = cp.PointName;
					}
					else
					{
						strPointName = cp.PointNumber.ToString();
					}
					functionReturnValue = true;
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					functionReturnValue = false;
					ProjectData.ClearProjectError();
				}
				finally
				{
					myT.Commit();
					myT.Dispose();
					tm.Dispose();
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);

				functionReturnValue = false;
				ProjectData.ClearProjectError();
			}
			return functionReturnValue;
		}
		/// <summary>
		/// Prompts the user for a location and writes it to pt only when the prompt returns OK.
		/// Cancel, any other status or an exception returns false and leaves pt as it was.
		/// </summary>
		public static bool PickPoint(ref Point3d pt)
		{
			bool functionReturnValue;
			try
			{
				Editor ed;
				PromptPointOptions pPointOpts;
				PromptPointResult pPtRes;
				ed = Application.DocumentManager.MdiActiveDocument.Editor;
				pPointOpts = new PromptPointOptions("\n" + My.Resources.Resources.AECCTRT_STR_SELECT_POINT_LOCATION);
				pPtRes = Application.DocumentManager.MdiActiveDocument.Editor.GetPoint(pPointOpts);
				if (pPtRes.Status == PromptStatus.OK)
				{
					pt = pPtRes.Value;
					functionReturnValue = true;
					return functionReturnValue;
				}
				functionReturnValue = false;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);

				functionReturnValue = false;
				ProjectData.ClearProjectError();
			}
			return functionReturnValue;
		}
		/// <summary>
		/// Reads one line and removes every double quote, so a quoted field "12.5" becomes 12.5. At
		/// the end of the stream ReadLine returns null; like a blank line, that gives an empty
		/// string.
		/// </summary>
		public static string ReadLine(System.IO.StreamReader file)
		{
			string sNewLine = file.ReadLine();
			if (string.IsNullOrEmpty(sNewLine))
			{
				return "";
			}
			return sNewLine.Replace("\"", "");
		}
		/// <summary>
		/// Splits chain-length text into its number and unit. The text must end in CHAIN or CHAINS
		/// in any case; spaces are removed, and characters are collected from the start while they
		/// are digits, minus signs or points. "12.5 Chains" gives strValue "12.5", strUnit "Chains"
		/// and true. A number that is not numeric, or leftover unit text other than chain or
		/// chains, returns false, and strValue may already be set.
		/// </summary>
		public static bool GetValueUnitsForChains(string strIn, ref string strValue, ref string strUnit)
		{
			strIn = strIn.Trim();
			if (LikeOperator.LikeString(Strings.UCase(strIn), "*CHAINS", Microsoft.VisualBasic.CompareMethod.Binary) || LikeOperator.LikeString(Strings.UCase(strIn), "*CHAIN", Microsoft.VisualBasic.CompareMethod.Binary))
			{
				strIn = strIn.Replace(" ", "");
				char[] cArr = strIn.ToCharArray();
				string sTemp = "";
				bool bEndOfNumber = false;
				foreach (char c in cArr)
				{
					switch (Conversions.ToString(c))
					{
					case "0":
					case "1":
					case "2":
					case "3":
					case "4":
					case "5":
					case "6":
					case "7":
					case "8":
					case "9":
					case "-":
					case ".":
						sTemp += Conversions.ToString(c);
						break;
					default:
						bEndOfNumber = true;
						break;
					}
					if (bEndOfNumber)
					{
						break;
					}
				}
				if (Information.IsNumeric(sTemp))
				{
					strValue = sTemp;
					strUnit = strIn.Replace(sTemp, "");
					if (string.Compare(Strings.UCase(strUnit), "CHAINS", false) == 0 || string.Compare(Strings.UCase(strUnit), "CHAIN", false) == 0)
					{
						return true;
					}
				}
			}

			return false;
		}
		/// <summary>
		/// Turns distance text into a value in the drawing's distance unit. It tries, in order: a
		/// plain number; a number ending in M (meters) or ' (feet), converted to drawing units; a
		/// chain length; a point-to-point form such as "1 TO 2 * 2", where the distance between the
		/// points is substituted into the expression; and finally any arithmetic expression, such
		/// as "10*3".
		/// </summary>
		public static bool GetDistance(string strCurDistance, ref double dblDistance)
		{
			bool functionReturnValue;
			try
			{
				strCurDistance = strCurDistance.Trim();
				if (Information.IsNumeric(strCurDistance))
				{
					dblDistance = Conversions.ToDouble(strCurDistance);
					functionReturnValue = true;
					return functionReturnValue;
				}
				// The last character is the unit and everything before it must be numeric, so
				// "30m" and "100'" qualify.
				if (LikeOperator.LikeString(Strings.UCase(strCurDistance), "*M", Microsoft.VisualBasic.CompareMethod.Binary) || LikeOperator.LikeString(strCurDistance, "*'", Microsoft.VisualBasic.CompareMethod.Binary))
				{
					string sTemp = strCurDistance;
					CivilDocument pDoc = CivilApplication.ActiveDocument;
					SettingsAmbient pSettingsAmbient = pDoc.Settings.DrawingSettings.AmbientSettings;
					SettingsUnitZone pSettingsUnitZone = pDoc.Settings.DrawingSettings.UnitZoneSettings;
					int nLen;
					string sUnit, sValue;
					nLen = sTemp.Length;
					sUnit = sTemp.Substring(nLen - 1);
					sValue = sTemp.Substring(0, nLen - 1);
					if (Information.IsNumeric(sValue))
					{
						double d, d1;
						UnitsValue uLine;
						d = Conversions.ToDouble(sValue);
						// The drawing's linear unit setting is mapped to a UnitsValue; unlisted
						// units fall back to feet.
						uLine = GetUnitsValueFromLinearUnitType(pSettingsAmbient.Distance.Unit.Value);
						if (string.Compare(Strings.UCase(sUnit), "M", false) == 0)
						{
							double dMetric;
							dMetric = UnitsConverter.GetConversionFactor(UnitsValue.Meters, uLine);
							// When the unit zone uses the US survey foot and the drawing is in
							// feet, a fixed meters-to-feet factor replaces the library factor. The
							// feet branch below does the same for meters drawings.
							if (pSettingsUnitZone.ImperialToMetricConversion == ImperialToMetricConversionType.UsSurveyFoot && uLine == UnitsValue.Feet)
							{
								dMetric = 3.2808333333333333;
							}
							d1 = d * dMetric;
							// Formatting with the shared distance format and parsing back rounds
							// the result to the displayed precision.
							dblDistance = Conversions.ToDouble(d1.ToString(DialogBase.g_formatDist));
							return true;
						}
						else if (string.Compare(sUnit, "'", false) == 0)
						{
							double dEnglish;
							dEnglish = UnitsConverter.GetConversionFactor(UnitsValue.Feet, uLine);
							if (pSettingsUnitZone.ImperialToMetricConversion == ImperialToMetricConversionType.UsSurveyFoot && uLine == UnitsValue.Meters)
							{
								dEnglish = 0.3048006096012192;
							}
							d1 = d * dEnglish;
							dblDistance = Conversions.ToDouble(d1.ToString(DialogBase.g_formatDist));
							return true;
						}
					}
				}
				if (LikeOperator.LikeString(Strings.UCase(strCurDistance), "*CHAINS", Microsoft.VisualBasic.CompareMethod.Binary) || LikeOperator.LikeString(Strings.UCase(strCurDistance), "*CHAIN", Microsoft.VisualBasic.CompareMethod.Binary))
				{
					string sTemp;
					double dValue;
					double dChainFactor, dValueInDrawingUnits;
					UnitsValue uLine;
					string sUnit, sValue;
					CivilDocument pDoc;
					SettingsAmbient pSettingsAmbient;
					SettingsUnitZone pSettingsUnitZone;
					pDoc = CivilApplication.ActiveDocument;
					pSettingsAmbient = pDoc.Settings.DrawingSettings.AmbientSettings;
					pSettingsUnitZone = pDoc.Settings.DrawingSettings.UnitZoneSettings;
					sTemp = strCurDistance;
					sUnit = "";
					sValue = "";
					if (!GetValueUnitsForChains(sTemp, ref sValue, ref sUnit))
					{
						return false;
					}
					dValue = Conversions.ToDouble(sValue);
					uLine = GetUnitsValueFromLinearUnitType(pSettingsAmbient.Distance.Unit.Value);
					// One chain is taken as 66 feet, scaled by the feet-to-drawing factor, so in a
					// feet drawing 2 chains give 132.
					dChainFactor = UnitsConverter.GetConversionFactor(UnitsValue.Feet, uLine) * 66;
					// With the US survey foot and a meters drawing, a fixed meters-per-chain
					// factor is used instead.
					if (pSettingsUnitZone.ImperialToMetricConversion == ImperialToMetricConversionType.UsSurveyFoot && uLine == UnitsValue.Meters)
					{
						dChainFactor = 20.116840233680467;
					}
					dValueInDrawingUnits = dValue * dChainFactor;
					dblDistance = Conversions.ToDouble(dValueInDrawingUnits.ToString(DialogBase.g_formatDist));
					return true;
				}
				bool bTmpSubPoint, bCaseSubPoint;
				FloatMathApp o3Math;
				int iPos;
				// Both the English TO and the localized word are checked on upper-cased text.
				bCaseSubPoint = Strings.UCase(strCurDistance).Contains("TO");
				bTmpSubPoint = Strings.UCase(strCurDistance).Contains(My.Resources.Resources.AECCTRT_STR_TO);
				if (bCaseSubPoint || bTmpSubPoint)
				{
					bool bFromPoint, bToPoint;
					Point3d p1, p2;
					string sLeft, sRight;
					string[] strSegment;
					string strTemp;
					strTemp = "";
					strCurDistance = strCurDistance.Replace(" ", "");
					if (bCaseSubPoint)
					{
						strSegment = Strings.UCase(strCurDistance).Split("TO".ToCharArray());
					}
					else
					{
						strSegment = Strings.UCase(strCurDistance).Split(My.Resources.Resources.AECCTRT_STR_TO.ToCharArray());
					}
					// Point names are pulled from the segments as in GetAngleFromString: the
					// trailing digits of the first segment and the leading digits of the last.
					if (strSegment.Length >= 2)
					{
						int ii;
						sLeft = strSegment[0];
						for (ii = (sLeft.Length - 1); ii >= 0 && Information.IsNumeric(Conversions.ToString(sLeft[ii])); ii--)
						{
						}
						string sFromPoint = Strings.Right(sLeft, sLeft.Length - ii - 1);
						sRight = strSegment[strSegment.Length - 1];
						for (ii = 0; ii < sRight.Length && Information.IsNumeric(Conversions.ToString(sRight[ii])); ii += 1)
						{
						}
						string sToPoint = Strings.Left(sRight, ii);
						p1 = new Point3d();
						bFromPoint = GetCogoPoint(sFromPoint, ref p1);
						p2 = new Point3d();
						bToPoint = GetCogoPoint(sToPoint, ref p2);
						if (bFromPoint)
						{
							if (bToPoint)
							{
								Point2d p1_2d;
								Point2d p2_2d;
								// Both points are projected onto the XY plane, so the distance is
								// horizontal and ignores elevation.
								p1_2d = p1.Convert2d(xyPlane);
								p2_2d = p2.Convert2d(xyPlane);
								strTemp = Strings.UCase(strCurDistance);
								if (bCaseSubPoint == true)
								{
									// The from-name, separator and to-name in the upper-cased,
									// space-free text are replaced by the point distance. With
									// points 10 apart, "1TO2*2" becomes "10*2", which is then
									// wrapped as "(10*2)" and evaluated.
									strTemp = strTemp.Replace(sFromPoint + "TO" + sToPoint, p1_2d.GetDistanceTo(p2_2d).ToString());
								}
								else
								{
									strTemp = strTemp.Replace(sFromPoint + My.Resources.Resources.AECCTRT_STR_TO + sToPoint, p1_2d.GetDistanceTo(p2_2d).ToString());
								}
								o3Math = new FloatMathApp();
								if (!(Strings.Left(strTemp, 1) == "(" && Strings.Right(strTemp, 1) == ")"))
								{
									strTemp = "(" + strTemp + ")";
								}
								try
								{
									iPos = 0;
									dblDistance = o3Math.EvalNumExpr(strTemp, ref iPos, 0);
								}
								catch (Exception ex)
								{
									ProjectData.SetProjectError(ex);
									ProjectData.ClearProjectError();
									return false;
								}
								return true;
							}
						}
						return false;
					}
					// Reached when splitting gave fewer than two segments.
					return false;
				}
				// Any other text is treated as an arithmetic expression and wrapped in parentheses
				// as in the angle parser. An evaluator exception gives false.
				o3Math = new FloatMathApp();
				if (!(Strings.Left(strCurDistance, 1) == "(" && Strings.Right(strCurDistance, 1) == ")"))
				{
					strCurDistance = "("+ strCurDistance + ")";
				}
				try
				{
					iPos = 0;
					dblDistance = o3Math.EvalNumExpr(strCurDistance, ref iPos, 0);
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					ProjectData.ClearProjectError();
					return false;
				}
				return true;
			}
			catch (Exception ex)
			{
				// Exceptions outside the evaluator calls end here with false, including the one
				// that Trim throws on a null argument.
				ProjectData.SetProjectError(ex);
				Utilities.PrintError("GetDistance");
				functionReturnValue = false;
				ProjectData.ClearProjectError();
			}
			return functionReturnValue;
		}
		/// <summary>
		/// Sets the view to the XY box between min and max, adding 10% to both width and height; Z
		/// values are ignored. For example, min (0,0) and max (100,50) give center (50,25), width
		/// 110 and height 55. Errors are caught and ignored.
		/// </summary>
		public static void ZoomWin(Editor ed, Point3d min, Point3d max)
		{
			try
			{
				Point2d min1, max1;
				min1 = new Point2d(min.X,min.Y);
				max1 = new Point2d(max.X,max.Y);
				ViewTableRecord vtr = new ViewTableRecord();
				vtr.CenterPoint = min1 + (max1 - min1) / 2.0;
				vtr.Height = (max1.Y - min1.Y) * 1.1;
				vtr.Width = (max1.X - min1.X) * 1.1;
				ed.SetCurrentView(vtr);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);

				ProjectData.ClearProjectError();
			}
		}
		/// <summary>
		/// Centers the view on center with height dHeight; only the center and height are set on
		/// the new view record. Errors are caught and ignored.
		/// </summary>
		public static void ZoomCenter(Editor ed, Point2d center, double dHeight)
		{
			try
			{
				ViewTableRecord vtr = new ViewTableRecord();
				vtr.CenterPoint = center;
				vtr.Height = dHeight;
				ed.SetCurrentView(vtr);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);

				ProjectData.ClearProjectError();
			}
		}
		/// <summary>
		/// Moves the view center to cpt while keeping the current view height. Only AutoCAD runtime
		/// exceptions are caught here; other exception types reach the caller.
		/// </summary>
		public static void Pan(Editor ed, Point2d cpt)
		{
			double actHeight;
			Document doc;
			Autodesk.AutoCAD.GraphicsSystem.Manager manager;
			try
			{
				doc = Application.DocumentManager.MdiActiveDocument;
				manager = doc.GraphicsManager;
				actHeight = manager.DeviceIndependentDisplaySize.Height;
				ViewTableRecord vt = ed.GetCurrentView() as ViewTableRecord;
				ViewTableRecord newVt = new ViewTableRecord();

				newVt.CenterPoint = cpt;
				newVt.Height = vt.Height;
				ed.SetCurrentView(newVt);
			}
			catch (Autodesk.AutoCAD.Runtime.Exception ex)
			{
				ProjectData.SetProjectError(ex);

				ProjectData.ClearProjectError();
			}
		}
		/// <summary>
		/// Instance wrapper over PointSnap with the standard select-point prompt. It returns the
		/// picked point's name or number, or an empty string when nothing was picked.
		/// </summary>
		public string SnapToPoint()
		{
			try
			{
				string strName;
				strName = "";
				if (!PointSnap("\n" + My.Resources.Resources.AECCTRT_STR_SELECT_COGO_POINT, ref strName))
				{
					return "";
				}
				return strName;
			}
			catch (Autodesk.AutoCAD.Runtime.Exception ex)
			{
				ProjectData.SetProjectError(ex);

				ProjectData.ClearProjectError();
				return "";
			}
		}
		/// <summary>
		/// Returns the id of the layer named sLayer, creating it with default properties when it
		/// does not exist, and commits the transaction. Any exception gives ObjectId.Null.
		/// </summary>
		public static ObjectId SetLayer(string sLayer)
		{
			try
			{
				ObjectId layerId;
				DocumentCollection dm = Application.DocumentManager;
				Editor ed = dm.MdiActiveDocument.Editor;
				var db = dm.MdiActiveDocument.Database;
				var tm = db.TransactionManager;
				using (Transaction layerTr = tm.StartTransaction())
				{
					var acLyrTbl = (LayerTable)(tm.GetObject(db.LayerTableId, OpenMode.ForRead, false));
					ObjectIdCollection _LayerCollection = new ObjectIdCollection();
					// Check to see if the layer already exists; the table's indexer throws for a
					// name it lacks.
					layerId = acLyrTbl.Has(sLayer) ? acLyrTbl[sLayer] : ObjectId.Null;
					if (!(layerId.IsValid))
					{
						LayerTableRecord acLyrTblRec = new LayerTableRecord();
						acLyrTblRec.Name = sLayer;
						// The table is opened for read and upgraded to write only when a record
						// must be added. The new record is then registered with the transaction
						// manager so it is saved on commit.
						acLyrTbl.UpgradeOpen();
						layerId = acLyrTbl.Add(acLyrTblRec);
						tm.AddNewlyCreatedDBObject(acLyrTblRec, true);
					}
					layerTr.Commit();
					return layerId;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				ProjectData.ClearProjectError();
			}
			return ObjectId.Null;
		}
		/// <summary>
		/// Maps the drawing's linear unit setting to AutoCAD's UnitsValue by comparing its integer
		/// value with the constants above. Any unit not listed becomes Feet, which is also the
		/// initial value.
		/// </summary>
		public static UnitsValue GetUnitsValueFromLinearUnitType(LinearUnitType uFrom)
		{
			UnitsValue uTo = UnitsValue.Feet;
			switch ((int)uFrom)
			{
			case LinearUnitCentimeter:
				uTo = UnitsValue.Centimeters;
				break;
			case LinearUnitDecimeter:
				uTo = UnitsValue.Decimeters;
				break;
			case LinearUnitFoot:
				uTo = UnitsValue.Feet;
				break;
			case LinearUnitInch:
				uTo = UnitsValue.Inches;
				break;
			case LinearUnitKilometer:
				uTo = UnitsValue.Kilometers;
				break;
			case LinearUnitMeter:
				uTo = UnitsValue.Meters;
				break;
			case LinearUnitMile:
				uTo = UnitsValue.Miles;
				break;
			case LinearUnitMillimeter:
				uTo = UnitsValue.Millimeters;
				break;
			case LinearUnitYard:
				uTo = UnitsValue.Yards;
				break;
			}
			return uTo;
		}
		public static void PrintError(string err)
		{
		}
		/// <summary>
		/// Adds ent, which must be an AutoCAD Entity that is not yet in any database, to model
		/// space of the active drawing. This happens under a document lock and a transaction. On
		/// failure the transaction is aborted; the transaction and the lock are released in finally
		/// on every path.
		/// </summary>
		public static void CommitEnt(object ent)
		{
			ObjectId ObjId;
			Document activeDoc = Application.DocumentManager.MdiActiveDocument;
			Autodesk.AutoCAD.DatabaseServices.Database db;
			db = activeDoc.Database;
			var blockid = db.BlockTableId;
			DocumentLock docLock = activeDoc.LockDocument();
			Autodesk.AutoCAD.DatabaseServices.TransactionManager tm = activeDoc.TransactionManager;
			Transaction myT = activeDoc.TransactionManager.StartTransaction();
			try
			{
				var block = (BlockTable)(tm.GetObject(db.BlockTableId, OpenMode.ForRead, true));
				// Model space is opened for write because AppendEntity changes it.
				// AddNewlyCreatedDBObject then hands the new entity to the transaction so it is
				// saved on commit.
				var space = (BlockTableRecord)(tm.GetObject(block[BlockTableRecord.ModelSpace], OpenMode.ForWrite, true));
				ObjId = space.AppendEntity((Autodesk.AutoCAD.DatabaseServices.Entity)ent);
				tm.AddNewlyCreatedDBObject((DBObject)ent, true);
				myT.Commit();
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);

				myT.Abort();
				Utilities.PrintError("commit");
				ProjectData.ClearProjectError();
			}
			finally
			{
				myT.Dispose();
				tm.Dispose();
				docLock.Dispose();
			}
		}
		/// <summary>
		/// Opens the given help topic through Application.InvokeHelp with an empty file name; any
		/// error is ignored.
		/// </summary>
		public static void OpenHelp(string topic)
		{
			try
			{
				Application.InvokeHelp(string.Empty, topic);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);

				ProjectData.ClearProjectError();
			}
		}
		/// <summary>
		/// Reports whether text is degree-minute-second text in one of two shapes. The first is
		/// whole degrees, optionally negative, then optional space-separated minutes of one or two
		/// digits and seconds of one or two digits with optional decimals, as in "45", "45 30" or
		/// "-10 30 15.5". The second has °, d or, through IgnoreCase, D after the degrees, then '
		/// and " marks, as in 45°30'15.5" or 45d30'. Decimal degrees such as "45.5" match neither
		/// shape, so callers also test IsNumeric.
		/// </summary>
		public static bool IsDMSAngle(string sText)
		{
			bool bMatch, bMatch1;
			const string sPattern = "^ *(\\d+|-\\d+)( *$| +\\d\\d? *$| +\\d\\d? +(\\d\\d?\\.? *$|\\d\\d?\\.\\d* *$))";
			const string sPattern1 = "^ *(\\d+|-\\d+)(°|d)( *$| *\\d\\d?' *$| *\\d\\d?' *(\\d\\d?\\.?\" *$|\\d\\d?\\.\\d*\" *$))";
			System.Text.RegularExpressions.Regex pRegex = new System.Text.RegularExpressions.Regex(sPattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
			System.Text.RegularExpressions.Regex pRegex1 = new System.Text.RegularExpressions.Regex(sPattern1, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
			bMatch = pRegex.IsMatch(sText);
			bMatch1 = pRegex1.IsMatch(sText);
			if (bMatch || bMatch1)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Classes text as a direction when it starts with N or S, ends with E or W (English or
		/// localized), starts with a digit followed by "..", or contains TO. The comparisons are
		/// case-sensitive, and both callers in this class pass upper-cased text.
		/// </summary>
		public static bool IsDirection(string sAngle)
		{
			if (Strings.Left(sAngle, 1) == "N" || Strings.Left(sAngle, 1) == "S" || Strings.Right(sAngle, 1) == "E" || Strings.Right(sAngle, 1) == "W")
			{
				return true;
			}
			else if (Strings.Left(sAngle, 1) == Utilities.sLN || Strings.Left(sAngle, 1) == Utilities.sLS || Strings.Right(sAngle, 1) == Utilities.sLE || Strings.Right(sAngle, 1) == Utilities.sLW)
			{
				return true;
			}
			else if (LikeOperator.LikeString(sAngle, "#..*", Microsoft.VisualBasic.CompareMethod.Binary))
			{
				return true;
			}
			else if (Strings.InStr(sAngle, "TO", Microsoft.VisualBasic.CompareMethod.Binary) > 0 || Strings.InStr(sAngle, My.Resources.Resources.AECCTRT_STR_TO, Microsoft.VisualBasic.CompareMethod.Binary) > 0)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// True when the first character is L or R, in either case.
		/// </summary>
		public static bool IsDeflectionAngle(string sText)
		{
			if (Strings.Left(sText, 1) == "L" || Strings.Left(sText, 1) == "l" || Strings.Left(sText, 1) == "R" || Strings.Left(sText, 1) == "r")
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Rewrites user angle or direction text into the drawing's display format while keeping
		/// its quadrant letters, code prefix, point-to-point part or deflection letter. Directions
		/// are formatted with the direction settings, and plain angles and deflections with the
		/// angle settings, through OutFormatDirectionOrAngle. Text that fits no known form, or
		/// whose numeric part is not recognized, comes back as it was passed in.
		/// </summary>
		public static string GetOutputDirectionOrAngle(string sText, CivilDocument doc)
		{
			string functionReturnValue = default(string);
			// DD.MMSS
			// DD.MM SS
			// DD°MMSS
			// DD° MMSS
			// DD° MM SS
			// DD° MM SS.SS °
			// DD°MM SS.SS
			// DD°MM'SS.SS"
			functionReturnValue = sText;
			string sInputAngle = Strings.UCase(sText.Trim());
			if (IsDirection(sInputAngle))
			{
				//N 46d 00' 24" E
				//N 69d 28' 42" W
				string sLeftQuad, sRightQuad, sDegs;
				if (string.Compare(sInputAngle, "N", false) == 0 || string.Compare(sInputAngle, Utilities.sLN, false) == 0 || string.Compare(sInputAngle, "S", false) == 0 || string.Compare(sInputAngle, Utilities.sLS, false) == 0 || string.Compare(sInputAngle, "E", false) == 0 || string.Compare(sInputAngle, Utilities.sLE, false) == 0 || string.Compare(sInputAngle, "W", false) == 0 || string.Compare(sInputAngle, Utilities.sLW, false) == 0)
				{
					functionReturnValue = sInputAngle;
				}
				else
				{
					if (Strings.Left(sInputAngle, 1) == "N" || Strings.Left(sInputAngle, 1) == Utilities.sLN)
					{
						sLeftQuad = Strings.Left(sInputAngle, 1);
						sRightQuad = Strings.Right(sInputAngle, 1);
						if (string.Compare(sRightQuad, "E", false) == 0 || string.Compare(sRightQuad, Utilities.sLE, false) == 0 || string.Compare(sRightQuad, "W", false) == 0 || string.Compare(sRightQuad, Utilities.sLW, false) == 0)
						{
							// When both letters are present, the angle is the text between them,
							// so "N 45 30 E" gives "45 30".
							sDegs = sInputAngle.Substring(1, sInputAngle.Length - 2).Trim();
						}
						else
						{
							// A bearing with only a leading N is completed with E, matching how
							// GetAngleFromString treats a lone N as the NE quadrant. A lone S is
							// completed with W below, matching the SW treatment.
							if (Strings.Left(sInputAngle, 1) == "N")
							{
								sRightQuad = "E";
							}
							else
							{
								sRightQuad = Utilities.sLE;
							}
							sDegs = sInputAngle.Substring(1, sInputAngle.Length - 1).Trim();
						}
						if (Information.IsNumeric(sDegs) || IsDMSAngle(sDegs))
						{
							//N(45°)E for N 45°14'20"E
							functionReturnValue = sLeftQuad + OutFormatDirectionOrAngle(sDegs, doc, true) + sRightQuad;
						}
					}
					else if (Strings.Left(sInputAngle, 1) == "S" || Strings.Left(sInputAngle, 1) == Utilities.sLS)
					{
						sLeftQuad = Strings.Left(sInputAngle, 1);
						sRightQuad = Strings.Right(sInputAngle, 1);
						if (string.Compare(sRightQuad, "E", false) == 0 || string.Compare(sRightQuad, Utilities.sLE, false) == 0 || string.Compare(sRightQuad, "W", false) == 0 || string.Compare(sRightQuad, Utilities.sLW, false) == 0)
						{
							sDegs = sInputAngle.Substring(1, sInputAngle.Length - 2).Trim();
						}
						else
						{
							if (Strings.Left(sInputAngle, 1) == "S")
							{
								sRightQuad = "W";
							}
							else
							{
								sRightQuad = Utilities.sLW;
							}
							sDegs = sInputAngle.Substring(1, sInputAngle.Length - 1).Trim();
						}
						if (Information.IsNumeric(sDegs) || IsDMSAngle(sDegs))
						{
							functionReturnValue = sLeftQuad + OutFormatDirectionOrAngle(sDegs, doc, true) + sRightQuad;
						}
					}
					else if (LikeOperator.LikeString(sInputAngle, "#..*", Microsoft.VisualBasic.CompareMethod.Binary))
					{
						//1..16°52'47.36"
						sLeftQuad = sInputAngle.Substring(0, 3);
						// The first three characters, such as "1..", are kept as typed and only
						// the rest is reformatted.
						sDegs = sInputAngle.Substring(3, sInputAngle.Length - 3).Trim();
						if (Information.IsNumeric(sDegs) || IsDMSAngle(sDegs))
						{
							functionReturnValue = sLeftQuad +OutFormatDirectionOrAngle(sDegs, doc,true);
						}
					}
					else if (Strings.InStr(sInputAngle, "TO", Microsoft.VisualBasic.CompareMethod.Binary) > 0 || Strings.InStr(sInputAngle, My.Resources.Resources.AECCTRT_STR_TO, Microsoft.VisualBasic.CompareMethod.Binary) > 0)
					{
						//M 60.15.20 E TO N 90.0.0 W + 3.1415926535897931/2
						//M 60.15.20 E + 3.1415926535897931/2 TO N 90.0.0 W - 30
						string sSubPoint = "";
						if (Strings.InStr(sInputAngle, "TO", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
						{
							sSubPoint = "TO";
						}
						else
						{
							sSubPoint = My.Resources.Resources.AECCTRT_STR_TO;
						}
						string[] strSegment;
						// Only the first + or − splits the text. Everything before it, including
						// both point names, is kept as typed, and the break angle after it is
						// reformatted. Without a sign, the upper-cased text is returned unchanged.
						if (Strings.InStr(sInputAngle, "+", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
						{
							strSegment = Strings.Split(sInputAngle, "+", -1, Microsoft.VisualBasic.CompareMethod.Binary);
							sLeftQuad = strSegment[0];
							sDegs = strSegment[1].Trim();
						}
						else if (Strings.InStr(sInputAngle, "-", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
						{
							strSegment = Strings.Split(sInputAngle, "-", -1, Microsoft.VisualBasic.CompareMethod.Binary);
							sLeftQuad = strSegment[0];
							sDegs = "-" + strSegment[1].Trim();
						}
						else
						{
							return sInputAngle;
						}
						if (Information.IsNumeric(sDegs) || IsDMSAngle(sDegs))
						{
							if (Strings.InStr(sInputAngle, "+", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
							{
								functionReturnValue = sLeftQuad + "+" + OutFormatDirectionOrAngle(sDegs, doc, true);
							}
							else if (Strings.InStr(sInputAngle, "-", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
							{
								// The minus is not added again here because sDegs already starts
								// with it.
								functionReturnValue = sLeftQuad + OutFormatDirectionOrAngle(sDegs, doc, true);
							}
						}
					}
				}
			}
			else if (Information.IsNumeric(sInputAngle) || IsDMSAngle(sInputAngle))
			{
				functionReturnValue = OutFormatDirectionOrAngle(sInputAngle, doc, false);
			}
			else if (IsDeflectionAngle(sInputAngle))
			{
				// The deflection letter is kept upper-cased and the rest is formatted with the
				// angle settings.
				string sLeft, sDegree;
				sLeft = Strings.Left(sInputAngle, 1);
				sDegree = sInputAngle.Substring(1, sInputAngle.Length - 1).Trim();
				if (Information.IsNumeric(sDegree) || IsDMSAngle(sDegree))
				{
					functionReturnValue = sLeft + OutFormatDirectionOrAngle(sDegree, doc,false);
				}
			}
            return functionReturnValue;
		}
		/// <summary>
		/// Normalizes degree, minute and second text into dd, mm, ss and mmss (hundredths of a
		/// second), carrying overflow upward and padding to two digits. Empty parts count as zero,
		/// and only whole seconds carry. For example, "10", "75", "90.5" gives ss 90 → 30 with one
		/// minute carried, and mm 76 → 16 with one degree carried, so the result is dd 11, mm 16,
		/// ss 30, mmss 50. Degrees are then kept within −360 to 360, exclusive. It always returns
		/// true, and unparsable text throws.
		/// </summary>
		public static bool GetStandardDMS(string sDegrees, string sMinutes, string sSeconds, ref string dd, ref string mm, ref string ss, ref string mmss)
		{
			string[] strSegment;
			if (string.Compare(sSeconds, "", false) == 0)
			{
				ss = "00";
				mmss = "00";
			}
			else if (Strings.InStr(sSeconds, ".", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
			{
				// Only the first two parts of the split are used; the fraction text goes to mmss.
				strSegment = Strings.Split(sSeconds, ".", -1, Microsoft.VisualBasic.CompareMethod.Binary);
				ss = strSegment[0];
				mmss = strSegment[1];
			}
			else
			{
				ss = sSeconds;
				mmss = "00";
			}
			double il;
			if (double.Parse(ss) >= 60)
			{
				il = Math.Floor(double.Parse(ss) / 60);
				ss = (double.Parse(ss) - il * 60).ToString();
				if (string.Compare(sMinutes, "", false) != 0)
				{
					mm = (double.Parse(sMinutes) + il).ToString();
				}
				else
				{
					mm = il.ToString();
				}
			}
			else
			{
				if (string.Compare(sMinutes, "", false) != 0)
				{
					mm = sMinutes;
				}
				else
				{
					mm = "00";
				}
			}
			double id;
			if (double.Parse(mm) >= 60)
			{
				id = Math.Floor(double.Parse(mm) / 60);
				mm = (double.Parse(mm) - id * 60).ToString();
				if (string.Compare(sDegrees, "", false) != 0)
				{
					dd = (double.Parse(sDegrees) + id).ToString();
				}
				else
				{
					dd = id.ToString();
				}
			}
			else
			{
				if (string.Compare(sDegrees, "", false) != 0)
				{
					dd = sDegrees;
				}
				else
				{
					dd = "0";
				}
			}
			// Repeated subtraction keeps degrees strictly between −360 and 360, so 725 becomes 5.
			while (double.Parse(dd) >= 360)
			{
				dd = (double.Parse(dd) - 360).ToString();
			}
			while (double.Parse(dd) <= -360)
			{
				dd = (double.Parse(dd) + 360).ToString();
			}
			// A single character gets a leading zero so each field is two wide, so "5" becomes
			// "05".
			if (mm.Length == 1)
			{
				mm = "0" + mm;
			}
			if (ss.Length == 1)
			{
				ss = "0" + ss;
			}
			if (mmss.Length == 0)
			{
				mmss = "00";
			}
			else if (mmss.Length == 1)
			{
				// A lone fraction digit is tenths, so "15.5" seconds keep 50 hundredths.
				mmss = mmss + "0";
			}
			return true;
		}
		/// <summary>
		/// Adds the parts as decimal degrees, treating empty parts as zero, then wraps the total to
		/// lie strictly between −360 and 360. For example, 10, 30, 36 gives 10 + 0.5 + 0.01 =
		/// 10.51.
		/// </summary>
		public static string ConvertDMSToDecimal(string sDegrees, string sMinutes, string sSeconds)
		{
			//function:ConvertDMSToDecimal
			//Description:Converts DMS to decimal degrees..
			//In:DMS-form angles
			//Out:Angles in decimal degree-format.
			double dTmp;
			double dd = 0;
			double mm = 0, ss = 0;
			if (string.Compare(sDegrees, "", false) != 0)
			{
				dd = double.Parse(sDegrees);
			}
			if (string.Compare(sMinutes, "", false) != 0)
			{
				mm = double.Parse(sMinutes);
			}
			if (string.Compare(sSeconds, "", false) != 0)
			{
				ss = double.Parse(sSeconds);
			}
			dTmp = dd + mm / 60 + ss / 3600;
			while (dTmp >= 360)
			{
				dTmp -= 360;
			}
			while (dTmp <= -360)
			{
				dTmp += 360;
			}
			return dTmp.ToString();
		}
		/// <summary>
		/// For example, "10", "75", "90.5" normalize to 11, 16, 30, 50 and give "11.163050".
		/// </summary>
		public static string ConvertDMSToDecimalDMS(string sDegrees, string sMinutes, string sSeconds)
		{
			//function:ConvertDMSToDecimalDMS
			//Description:Converts DMS to Decimal DMS.
			//In: sDegrees
			// sMinutes
			// sSeconds
			//Out:Decimal DMS (Format DD.MMSS) as string
			string sDD = "", sMM = "";
			string sMMSS;
			string sSS = "";
			sMMSS = "";
			GetStandardDMS(sDegrees, sMinutes, sSeconds, ref sDD, ref sMM, ref sSS, ref sMMSS);
			return sDD + "." + sMM + sSS + sMMSS;
		}
		/// <summary>
		/// For example, "10", "75", "90.5" give 11°16'30.50".
		/// </summary>
		public static string ConvertDMSToDMS(string sDegrees, string sMinutes, string sSeconds)
		{
			//function: ConvertDMSToDMS
			//Description: Converts DMS to DMS.
			//In: sDegrees
			// sMinutes
			// sSeconds
			//Out:DMS-format (DD°MM'SS.SS")
			string sDD, sMM, sMMSS;
			string sSS;
			sDD = "";
			sMM = "";
			sMMSS = "";
			sSS = "";
			GetStandardDMS(sDegrees, sMinutes, sSeconds, ref sDD, ref sMM, ref sSS, ref sMMSS);
			return sDD + "°" + sMM + "'" + sSS + "." + sMMSS + "\"";
		}
		/// <summary>
		/// For example, "10", "75", "90.5" give 11° 16' 30.50".
		/// </summary>
		public static string ConvertDMSToSpacedDMS(string sDegrees, string sMinutes, string sSeconds)
		{
			//function: ConvertDMSToSpacedDMS
			//Description: Converts DMS to spaced DMS.
			//In: sDegrees
			// sMinutes
			// sSeconds
			//Out:DMS-format (DD° MM' SS.SS")
			string sDD = "", sMM = "";
			string sMMSS;
			string sSS = "";
			sMMSS = "";
			GetStandardDMS(sDegrees, sMinutes, sSeconds, ref sDD, ref sMM, ref sSS, ref sMMSS);
			return sDD + "° " + sMM + "' " + sSS + "." + sMMSS + "\"";
		}
		/// <summary>
		/// For example, "90" with empty minutes and seconds gives π/2 ≈ 1.5708. The result is kept
		/// strictly between −2π and 2π by subtracting or adding whole turns.
		/// </summary>
		public static string ConvertDMSToRadian(string sDegrees, string sMinutes, string sSeconds)
		{
			//function: ConvertDMSToRadian
			//Description: Converts DMS to Radian
			//In: sDegrees, sMinutes, sSeconds
			//Out:Radian
			double dTmp;
			double dd = 0;
			double mm = 0, ss = 0;
			if (string.Compare(sDegrees, "", false) != 0)
			{
				dd = double.Parse(sDegrees);
			}
			if (string.Compare(sMinutes, "", false) != 0)
			{
				mm = double.Parse(sMinutes);
			}
			if (string.Compare(sSeconds, "", false) != 0)
			{
				ss = double.Parse(sSeconds);
			}
			dTmp = (dd + mm / 60 + ss / 3600) * Math.PI / 180;
			while (dTmp >= 2 * Math.PI)
			{
				dTmp -= 2 * Math.PI;
			}
			while (dTmp <= -2 * Math.PI)
			{
				dTmp += 2 * Math.PI;
			}
			return dTmp.ToString();
		}
		/// <summary>
		/// Converts degrees to grads at 100/90, so 90° gives 100 and 45° 30' gives 50.555…. The
		/// result is kept strictly between −400 and 400.
		/// </summary>
		public static string ConvertDMSToGrad(string sDegrees, string sMinutes, string sSeconds)
		{
			//function: ConvertDMSToGrad
			//Description: Converts DMS to Grad
			//In: sDegrees, sMinutes, sSeconds
			//Out:Grad
			double dTmp;
			double dd = 0;
			double mm = 0, ss = 0;
			if (string.Compare(sDegrees, "", false) != 0)
			{
				dd = double.Parse(sDegrees);
			}
			if (string.Compare(sMinutes, "", false) != 0)
			{
				mm = double.Parse(sMinutes);
			}
			if (string.Compare(sSeconds, "", false) != 0)
			{
				ss = double.Parse(sSeconds);
			}
			dTmp = (dd + mm / 60 + ss / 3600) * 100 / 90;
			while (dTmp >= 400)
			{
				dTmp -= 400;
			}
			while (dTmp <= -400)
			{
				dTmp += 400;
			}
			return dTmp.ToString();
		}
		/// <summary>
		/// Reads decimal DMS text DD.MMSSss by digit position after the first point: two digits of
		/// minutes, two of seconds and two of hundredths. For example, "45.30155" gives 45, 30, 15,
		/// 50 and "45.3" gives 45, 30, 00, 00; digits past the sixth are dropped. Seconds and
		/// minutes of 60 or more carry upward, so "45.7530" becomes 46, 15, 30. Degrees are kept
		/// between −360 and 360, and empty text gives zero.
		/// </summary>
		public static bool GetDMSFromString(string sInputAngle, ref string dd, ref string mm, ref string ss, ref string mmss)
		{
			string[] strSegment;
			if (string.Compare(sInputAngle, "", false) == 0)
			{
				dd = "0";
				mm = "00";
				ss = "00";
				mmss = "00";
			}
			else if (Strings.InStr(sInputAngle, ".", Microsoft.VisualBasic.CompareMethod.Binary) > 0)
			{
				strSegment = Strings.Split(sInputAngle, ".", -1, Microsoft.VisualBasic.CompareMethod.Binary);
				if (string.Compare(strSegment[0], "", false) != 0)
				{
					dd = strSegment[0];
				}
				else
				{
					dd = "0";
				}
				// Each extra digit fills the next field. A field cut to one digit gets a trailing
				// zero because it holds the tens digit, so "45.301" gives 30 minutes and 10
				// seconds.
				if (strSegment[1].Length == 0)
				{
					mm = "00";
					ss = "00";
					mmss = "00";
				}
				else if (strSegment[1].Length == 1)
				{
					mm = strSegment[1] + "0";
					ss = "00";
					mmss = "00";
				}
				else if (strSegment[1].Length == 2)
				{
					mm = strSegment[1];
					ss = "00";
					mmss = "00";
				}
				else if (strSegment[1].Length == 3)
				{
					mm = Strings.Left(strSegment[1], 2);
					ss = strSegment[1].Substring(2, 1) + "0";
					mmss = "00";
				}
				else if (strSegment[1].Length == 4)
				{
					mm = Strings.Left(strSegment[1], 2);
					ss = strSegment[1].Substring(2, 2);
					mmss = "00";
				}
				else if (strSegment[1].Length == 5)
				{
					mm = Strings.Left(strSegment[1], 2);
					ss = strSegment[1].Substring(2, 2);
					mmss = strSegment[1].Substring(4, 1) + "0";
				}
				else if (strSegment[1].Length > 5)
				{
					mm = Strings.Left(strSegment[1], 2);
					ss = strSegment[1].Substring(2, 2);
					mmss = strSegment[1].Substring(4, 2);
				}
			}
			else
			{
				dd = sInputAngle;
				mm = "00";
				ss = "00";
				mmss = "00";
			}
			double i;
			if (double.Parse(ss) >= 60)
			{
				i = Math.Floor(double.Parse(ss) / 60);
				ss = (double.Parse(ss) - i * 60).ToString();
				mm = (double.Parse(mm) + i).ToString();
			}
			if (double.Parse(mm) >= 60)
			{
				double i1 = Math.Floor(double.Parse(mm) / 60);
				mm = (double.Parse(mm) - i1 * 60).ToString();
				dd = (double.Parse(dd) + i1).ToString();
			}
			while (double.Parse(dd) >= 360)
			{
				dd = (double.Parse(dd) - 360).ToString();
			}
			while (double.Parse(dd) <= -360)
			{
				dd = (double.Parse(dd) + 360).ToString();
			}
			if (mm.Length == 1)
			{
				mm = "0" + mm;
			}
			if (ss.Length == 1)
			{
				ss = "0" + ss;
			}
			if (mmss.Length == 0)
			{
				mmss = "00";
			}
			else if (mmss.Length == 1)
			{
				mmss = "0" + mmss;
			}
			return true;
		}
		/// <summary>
		/// For example, "45.3" gives "45.300000" and "45.7530" gives "46.153000".
		/// </summary>
		public static string FormatToDecimalDMS(string sInputAngle)
		{
			//function:FormatToDecimalDMS
			//Description:Converts DMS to Decimal DMS.
			//In:Angle in any format.
			//Out:Decimal DMS (Format DD.MMSS) as string
			string sDD = "", sMM = "";
			string sMMSS;
			string sSS = "";
			sMMSS = "";
			GetDMSFromString(sInputAngle, ref sDD, ref sMM, ref sSS, ref sMMSS);
			return sDD + "." + sMM + sSS + sMMSS;
		}
		/// <summary>
		/// For example, "45.30155" gives 45°30'15.50".
		/// </summary>
		public static string FormatToDMS(string sInputAngle)
		{
			//function: FormatToDMS
			//Description: Converts DMS to DMS.
			//In:Angle (Format None )
			//Out:DMS-format (DD°MM'SS.SS")
			string sDD = "", sMM = "";
			string sMMSS;
			string sSS = "";
			sMMSS = "";
			GetDMSFromString(sInputAngle, ref sDD, ref sMM, ref sSS, ref sMMSS);
			return sDD + "°" + sMM + "'" + sSS + "." + sMMSS + "\"";
		}
		/// <summary>
		/// For example, "45.30155" gives 45° 30' 15.50".
		/// </summary>
		public static string FormatToSpacedDMS(string sInputAngle)
		{
			//function: FormatToSpacedDMS
			//Description: Converts DMS to spaced DMS.
			//In:Angle (Format None )
			//Out:DMS-format (DD° MM' SS.SS")
			string sDD = "", sMM = "";
			string sMMSS;
			string sSS = "";
			sMMSS = "";
			GetDMSFromString(sInputAngle, ref sDD, ref sMM, ref sSS, ref sMMSS);
			return sDD + "° " + sMM + "' " + sSS + "." + sMMSS + "\"";
		}
		/// <summary>
		/// Formats an angle value for display using the drawing's angle settings, or the direction
		/// settings when IsDirection is true. A plain number is only wrapped into range for decimal
		/// degrees, radians or grads, and is read as DD.MMSS for the three DMS formats. DMS text is
		/// split into parts and converted with the ConvertDMSTo methods. Units or formats not
		/// listed, and text that is neither a number nor DMS, give an empty string.
		/// </summary>
		public static string OutFormatDirectionOrAngle(string sInputAngle, CivilDocument doc, bool IsDirection)
		{
			int UnitType = (int)doc.Settings.DrawingSettings.AmbientSettings.Angle.Unit.Value;
			int FormatType = (int)doc.Settings.DrawingSettings.AmbientSettings.Angle.Format.Value;
			if (IsDirection == true)
			{
				UnitType = (int)doc.Settings.DrawingSettings.AmbientSettings.Direction.Unit.Value;
				FormatType = (int)doc.Settings.DrawingSettings.AmbientSettings.Direction.Format.Value;
			}
			 string sInputAngle3 = "";
			if (Information.IsNumeric(sInputAngle))
			{
				if (UnitType == AngleUnitDegree)
				{
					if (FormatType == AngleFormatDecimalDegrees)
					{
						// Decimal degrees are kept strictly between −360 and 360, so 370 becomes
						// 10.
						while (double.Parse(sInputAngle) >= 360)
						{
							sInputAngle = (double.Parse(sInputAngle) - 360).ToString();
						}
						while (double.Parse(sInputAngle) <= -360)
						{
							sInputAngle = (double.Parse(sInputAngle) + 360).ToString();
						}
						sInputAngle3 = sInputAngle;
					}
					else if (FormatType == AngleFormatDecimalDegreesMinutesSeconds)
					{
						// In the DMS formats a typed number such as 45.3015 is read as 45°30'15",
						// not as 45.3015 decimal degrees.
						sInputAngle3 = FormatToDecimalDMS(sInputAngle);
					}
					else if (FormatType == AngleFormatDegreesMinutesSeconds)
					{
						sInputAngle3 = FormatToDMS(sInputAngle);
					}
					else if (FormatType == AngleFormatDegreesMinutesSecondsSpaced)
					{
						sInputAngle3 = FormatToSpacedDMS(sInputAngle);
					}
				}
				else if (UnitType == AngleUnitRadian)
				{
					while (double.Parse(sInputAngle) >= 2 * Math.PI)
					{
						sInputAngle = (double.Parse(sInputAngle) - 2 * Math.PI).ToString();
					}
					while (double.Parse(sInputAngle) <= -2 * Math.PI)
					{
						sInputAngle = (double.Parse(sInputAngle) + 2 * Math.PI).ToString();
					}
					sInputAngle3 = sInputAngle;
				}
				else if (UnitType == AngleUnitGrad)
				{
					while (double.Parse(sInputAngle) >= 400)
					{
						sInputAngle = (double.Parse(sInputAngle) - 400).ToString();
					}
					while (double.Parse(sInputAngle) <= -400)
					{
						sInputAngle = (double.Parse(sInputAngle) + 400).ToString();
					}
					sInputAngle3 = sInputAngle;
				}
			}
			else if (IsDMSAngle(sInputAngle))
			{
				//DD.MMSS
				//DD.MM SS
				//DD°MMSS
				//DD° MMSS
				//DD° MM SS
				//DD° MM SS.SS"
				//DD°MM SS.SS"
				//DD°MM'SS.SS""
				//DD d MM' SS"
				const string sPattern = "^ *(\\d+|-\\d+)( *$| +\\d\\d? *$| +\\d\\d? +(\\d\\d?\\.? *$|\\d\\d?\\.\\d* *$))";
				const string sPattern1 = "^ *(\\d+|-\\d+)(°|d)( *$| *\\d\\d?' *$| *\\d\\d?' *(\\d\\d?\\.?\" *$|\\d\\d?\\.\\d*\" *$))";
				System.Text.RegularExpressions.Regex pRegex = new System.Text.RegularExpressions.Regex(sPattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
				System.Text.RegularExpressions.Regex pRegex1 = new System.Text.RegularExpressions.Regex(sPattern1, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
				bool bMatch = pRegex.IsMatch(sInputAngle);
				bool bMatch1 = pRegex1.IsMatch(sInputAngle);
				// Marked DMS text is reduced to spaced parts in the same way as in DMS, so both
				// shapes reach the same split.
				if (bMatch1)
				{
					sInputAngle = sInputAngle.Replace("°", " ");
					sInputAngle = sInputAngle.Replace("D", " ");
					sInputAngle = sInputAngle.Replace("d", " ");
					sInputAngle = sInputAngle.Replace("'", " ");
					sInputAngle = sInputAngle.Replace("\"", " ");
					while (sInputAngle.Contains("  "))
					{
						sInputAngle = sInputAngle.Replace("  ", " ");
					}
				}
				sInputAngle = sInputAngle.Trim();
				string sDeg, sMin, sSec;
				string[] strSegment = Strings.Split(sInputAngle, " ", -1, Microsoft.VisualBasic.CompareMethod.Binary);
				sDeg = "";
				sMin = "";
				sSec = "";
				// The parts stay as text. Empty minutes or seconds are treated as zero by the
				// conversion methods.
				switch (Information.UBound(strSegment, 1))
				{
				case 0:
					sDeg = strSegment[0];
					break;
				case 1:
					sDeg = strSegment[0];
					sMin = strSegment[1];
					break;
				case 2:
					sDeg = strSegment[0];
					sMin = strSegment[1];
					sSec = strSegment[2];
					break;
				}
				if (UnitType == AngleUnitDegree)
				{
					if (FormatType == AngleFormatDecimalDegrees)
					{
						sInputAngle3 = ConvertDMSToDecimal(sDeg, sMin, sSec);
					}
					else if (FormatType == AngleFormatDecimalDegreesMinutesSeconds)
					{
						sInputAngle3 = ConvertDMSToDecimalDMS(sDeg, sMin, sSec);
					}
					else if (FormatType == AngleFormatDegreesMinutesSeconds)
					{
						sInputAngle3 = ConvertDMSToDMS(sDeg, sMin, sSec);
					}
					else if (FormatType == AngleFormatDegreesMinutesSecondsSpaced)
					{
						sInputAngle3 = ConvertDMSToSpacedDMS(sDeg, sMin, sSec);
					}
				}
				else if (UnitType == AngleUnitRadian)
				{
					sInputAngle3 = ConvertDMSToRadian(sDeg, sMin, sSec);
				}
				else if (UnitType == AngleUnitGrad)
				{
					sInputAngle3 = ConvertDMSToGrad(sDeg, sMin, sSec);
				}
			}
			return sInputAngle3;
		}
	}

}
