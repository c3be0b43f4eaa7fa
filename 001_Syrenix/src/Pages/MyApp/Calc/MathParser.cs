/*
 * Evaluates an expression by recursive descent over one shared cursor. Calculate normalizes the
 * text and resets pos. Sum handles + and -, Product handles * / %, and Factor reads minus signs,
 * parentheses and numbers, each advancing pos past what it consumed. Anything left unread at the
 * end raises a FormatException.
 */
using System;
using System.Globalization;

namespace Syrenix.Pages.MyApp.Calc
{
    /// <summary>
    /// Evaluates a calculator expression: decimal numbers, + - * / % (also × ÷), a leading minus
    /// and parentheses; * / % bind before + -, operators of one level go left to right.
    /// </summary>
    public class MathParser
    {
        private string text;

        private int pos;

        /// <summary>
        /// Throws FormatException for a malformed expression and ArithmeticException for a division
        /// by zero or an overflow.
        /// </summary>
        public decimal Calculate(string expression)
        {
            // E.g. "2 × (3 + 1)" becomes "2*(3+1)".
            text = expression.Replace(" ", string.Empty).Replace('×', '*').Replace('÷', '/');
            pos = 0;
            decimal value = Sum();
            // E.g. for "2)3", Sum stops at ")", so pos 1 is short of the length and ")3" is
            // reported.
            if (pos < text.Length)
            {
                throw new FormatException(text.Substring(pos));
            }
            return value;
        }

        private decimal Sum()
        {
            decimal value = Product();
            while (pos < text.Length && (text[pos] == '+' || text[pos] == '-'))
            {
                // The operator is consumed before Product reads the right operand, so "8-3-2"
                // gives (8-3)-2 = 3.
                value = text[pos++] == '+' ? value + Product() : value - Product();
            }
            return value;
        }

        private decimal Product()
        {
            decimal value = Factor();
            while (pos < text.Length && "*/%".IndexOf(text[pos]) >= 0)
            {
                char op = text[pos++];
                decimal right = Factor();
                // % is the decimal remainder, so "7%3" gives 1.
                value = op == '*' ? value * right : op == '/' ? value / right : value % right;
            }
            return value;
        }

        private decimal Factor()
        {
            if (pos < text.Length && text[pos] == '-')
            {
                pos++;
                // Recursion allows repeated signs: "--2" gives 2, and "2*-3" works because Factor
                // reads the minus.
                return -Factor();
            }
            if (pos < text.Length && text[pos] == '(')
            {
                pos++;
                decimal value = Sum();
                if (pos >= text.Length || text[pos++] != ')')
                {
                    throw new FormatException("缺少右括号");
                }
                return value;
            }
            int start = pos;
            while (pos < text.Length && (char.IsDigit(text[pos]) || text[pos] == '.'))
            {
                pos++;
            }
            // Only digits and dots are taken, so "2+" parses an empty string and "1.2.3" fails,
            // both raising a FormatException.
            return decimal.Parse(text.Substring(start, pos - start), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture);
        }
    }
}
