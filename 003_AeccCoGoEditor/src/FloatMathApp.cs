using System;
using System.Globalization;
namespace AeccCoGoEditor
{


	/// <summary>
	/// Evaluates the arithmetic in a typed value: numbers, + - * /, signs and parentheses.
	/// Anything else throws, which the callers take as text that is no value.
	/// </summary>
	internal class FloatMathApp
	{
		// How many parentheses are open at the current position.
		private int m_iDepth;

		// Levels: 0 reads a sum, 1 a product, 2 a signed number or a bracketed sum. iPos is left
		// after the text that was read.
		public double EvalNumExpr(string sExpr, ref int iPos, int iLevel)
		{
			double dValue;
			double dRight;
			char cOp;
			SkipBlanks(sExpr, ref iPos);
			if (iLevel >= 2)
			{
				if (iPos >= sExpr.Length)
				{
					throw new FormatException("Expression ends early: " + sExpr);
				}
				cOp = sExpr[iPos];
				if (cOp == '+' || cOp == '-')
				{
					iPos += 1;
					dValue = EvalNumExpr(sExpr, ref iPos, 2);
					return cOp == '-' ? -dValue : dValue;
				}
				if (cOp == '(')
				{
					iPos += 1;
					m_iDepth += 1;
					dValue = EvalNumExpr(sExpr, ref iPos, 0);
					if (iPos >= sExpr.Length || sExpr[iPos] != ')')
					{
						throw new FormatException("Missing ')' in " + sExpr);
					}
					iPos += 1;
					m_iDepth -= 1;
					return dValue;
				}
				return ReadNumber(sExpr, ref iPos);
			}
			dValue = EvalNumExpr(sExpr, ref iPos, iLevel + 1);
			while (true)
			{
				SkipBlanks(sExpr, ref iPos);
				if (iPos >= sExpr.Length)
				{
					break;
				}
				cOp = sExpr[iPos];
				if (iLevel == 0 && (cOp == '+' || cOp == '-'))
				{
					iPos += 1;
					dRight = EvalNumExpr(sExpr, ref iPos, 1);
					dValue = cOp == '+' ? dValue + dRight : dValue - dRight;
				}
				else if (iLevel == 1 && (cOp == '*' || cOp == '/'))
				{
					iPos += 1;
					dRight = EvalNumExpr(sExpr, ref iPos, 2);
					if (cOp == '/' && dRight == 0)
					{
						throw new DivideByZeroException("Division by zero in " + sExpr);
					}
					dValue = cOp == '*' ? dValue * dRight : dValue / dRight;
				}
				else
				{
					break;
				}
			}
			// A sum ends at the end of the text, or at the ')' of an open parenthesis.
			if (iLevel == 0 && iPos < sExpr.Length && (m_iDepth == 0 || sExpr[iPos] != ')'))
			{
				throw new FormatException("Unexpected '" + sExpr[iPos] + "' in " + sExpr);
			}
			return dValue;
		}

		// Reads digits with the decimal separator of the current culture, which is how the callers
		// write their numbers, and an exponent such as "E-05".
		private static double ReadNumber(string sExpr, ref int iPos)
		{
			string sSep = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
			int iStart = iPos;
			while (iPos < sExpr.Length)
			{
				if (char.IsDigit(sExpr[iPos]))
				{
					iPos += 1;
				}
				else if (string.CompareOrdinal(sExpr, iPos, sSep, 0, sSep.Length) == 0)
				{
					iPos += sSep.Length;
				}
				else
				{
					break;
				}
			}
			if (iPos > iStart && iPos < sExpr.Length && (sExpr[iPos] == 'E' || sExpr[iPos] == 'e'))
			{
				int iExp = iPos + 1;
				if (iExp < sExpr.Length && (sExpr[iExp] == '+' || sExpr[iExp] == '-'))
				{
					iExp += 1;
				}
				if (iExp < sExpr.Length && char.IsDigit(sExpr[iExp]))
				{
					iPos = iExp;
					while (iPos < sExpr.Length && char.IsDigit(sExpr[iPos]))
					{
						iPos += 1;
					}
				}
			}
			if (iPos == iStart)
			{
				throw new FormatException("Number expected at position " + iPos + " of " + sExpr);
			}
			return double.Parse(sExpr.Substring(iStart, iPos - iStart), NumberStyles.Float, CultureInfo.CurrentCulture);
		}

		private static void SkipBlanks(string sExpr, ref int iPos)
		{
			while (iPos < sExpr.Length && char.IsWhiteSpace(sExpr[iPos]))
			{
				iPos += 1;
			}
		}
	}

}
