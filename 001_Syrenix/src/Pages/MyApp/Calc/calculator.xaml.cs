/*
 * A keypad calculator window that stores each key press as a string token in one list and
 * evaluates the joined tokens with a MathParser. Digit buttons append tokens. Operator buttons
 * either replace a trailing operator or first evaluate any pending expression, so chains run
 * strictly left to right. After evaluation, the list collapses to a single token holding the
 * result, which the next operator builds on. The display is rebuilt from the list after each
 * change, with / and * shown as ÷ and X.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace Syrenix.Pages.MyApp.Calc
{
    /// <summary>
    /// Calculator.xaml 的交互逻辑
    /// </summary>
    public partial class Calculator : Window
    {
        // 构建一个列表对象，用于动态存放、移动输入的数字和运算符，仅存放字符串
        // 运算按顺序执行
        public List<string> inputs = new List<string>();
        /// <summary>
        /// Only Calculate is used, and CalcNumber catches any exception it throws.
        /// </summary>
        MathParser mathParser = new MathParser();

        public Calculator()
        {
            InitializeComponent();
        }

        private void BtnNumber_Click(object sender, RoutedEventArgs e)
        {
            Button button = sender as Button;
            // The check is Count <= 15, so a sixteenth token is still accepted before further
            // digits are ignored. Each press is its own token, so 12 is stored as "1","2".
            if (inputs.Count <= 15)
            {
                inputs.Add(Convert.ToString(button.Content));
                // 界面上动态增加数字
                RefreshCaleText();
            }
        }

        /// <summary>
        /// 刷新目标值
        /// </summary>
        public void RefreshCaleText()
        {
            // Tokens are joined with no separator, so "1","2","*","3" displays as 12X3.
            string[] inputs1 = inputs.ToArray();
            StringBuilder stb = new StringBuilder();
            foreach (string input in inputs1)
            {
                if (input == "/")
                {
                    stb.Append("÷");
                }
                else if(input=="*")
                {
                    stb.Append("X");
                }
                else
                {
                    stb.Append(input);
                }
            }
            this.DisplayCalcText.Text = stb.ToString();
        }

        private void BtnAllClear_Click(object sender, RoutedEventArgs e)
        {
            inputs.Clear();
            RefreshCaleText();
            // Refreshing an empty list leaves the display blank, so "0" is written afterwards.
            this.DisplayCalcText.Text = "0";
        }

        private void BtnClearEnter_Click(object sender, RoutedEventArgs e)
        {
            // Removes one token, which may be a single digit, an operator or a whole earlier
            // result.
            if (inputs.Count > 0)
            {
                inputs.RemoveAt(inputs.Count - 1);
            }

            RefreshCaleText();
            if (inputs.Count == 0)
            {
                this.DisplayCalcText.Text = "0";
            }
        }

        private void BtnDivide_Click(object sender, RoutedEventArgs e)
        {
            // An operator cannot start the expression, so a press on an empty list does nothing.
            if (inputs.Count > 0)
            {
                // A second operator in a row replaces the first: "5","+" followed by ÷ becomes
                // "5","/".
                if (CheckSymbol(inputs.Last()))
                {
                    inputs[inputs.Count - 1] = "/";
                    RefreshCaleText();
                    return;
                }

                // Evaluating first keeps chains left to right. For example, "1","2","+","3"
                // followed by ÷ shows 12+3=15 and leaves "15","/".
                if (IsCanCalc())
                {
                    CalcNumber();
                }

                inputs.Add("/");
                RefreshCaleText();
            }
        }

        private void BtnMultiply_Click(object sender, RoutedEventArgs e)
        {
            if (inputs.Count > 0)
            {
                // These are the same steps as division: replace a trailing operator, otherwise
                // evaluate any pending expression, then append.
                if (CheckSymbol(inputs.Last()))
                {
                    inputs[inputs.Count - 1] = "*";
                    RefreshCaleText();
                    return;
                }

                if (IsCanCalc())
                {
                    CalcNumber();
                }

                inputs.Add("*");
                RefreshCaleText();
            }
        }

        private void BtnMod_Click(object sender, RoutedEventArgs e)
        {
            if (inputs.Count > 0)
            {
                // This follows the same replace-or-evaluate-then-append sequence, storing "%" for
                // the parser.
                if (CheckSymbol(inputs.Last()))
                {
                    inputs[inputs.Count - 1] = "%";
                    RefreshCaleText();
                    return;
                }

                if (IsCanCalc())
                {
                    CalcNumber();
                }

                inputs.Add("%");
                RefreshCaleText();
            }
        }

        private void BtnPlus_Click(object sender, RoutedEventArgs e)
        {
            if (inputs.Count > 0)
            {
                if (CheckSymbol(inputs.Last()))
                {
                    inputs[inputs.Count - 1] = "+";
                    RefreshCaleText();
                    return;
                }

                if (IsCanCalc())
                {
                    CalcNumber();
                }

                inputs.Add("+");
                RefreshCaleText();
            }
        }

        private void BtnSubtract_Click(object sender, RoutedEventArgs e)
        {
            if (inputs.Count > 0)
            {
                if (CheckSymbol(inputs.Last()))
                {
                    inputs[inputs.Count - 1] = "-";
                    RefreshCaleText();
                    return;
                }

                if (IsCanCalc())
                {
                    CalcNumber();
                }

                inputs.Add("-");
                RefreshCaleText();
            }
        }

        private void BtnEqual_Click(object sender, RoutedEventArgs e)
        {
            CalcNumber();
        }

        public void CalcNumber()
        {
            // Trailing operators are dropped, so "5","+" evaluates as 5. An empty list yields a
            // blank string, so nothing happens.
            while (inputs.Count > 0 && CheckSymbol(inputs.Last()))
            {
                inputs.RemoveAt(inputs.Count - 1);
            }

            string[] inputs1 = inputs.ToArray();
            StringBuilder stb1 = new StringBuilder();
            foreach (string value in inputs1)
            {
                stb1.Append(value);
            }
            string inputStr = stb1.ToString();
            if (!string.IsNullOrWhiteSpace(inputStr))
            {
                decimal result;
                try
                {
                    result = mathParser.Calculate(inputStr);
                }
                catch (Exception)
                {
                    // Division by zero, overflow or a malformed number: show it and start over.
                    inputs.Clear();
                    this.DisplayCalcText.Text = "错误";
                    return;
                }

                // The echo is built from the trimmed tokens, so it shows exactly what was
                // evaluated.
                StringBuilder stb = new StringBuilder();
                foreach (string input in inputs1)
                {
                    if (input == "/")
                    {
                        stb.Append("÷");
                    }
                    else if (input == "*")
                    {
                        stb.Append("X");
                    }
                    else
                    {
                        stb.Append(input);
                    }
                }
                stb.Append("=");
                stb.Append(result);
                this.DisplayCalcText.Text = stb.ToString();

                // Collapsing to the result lets the next operator continue from it. A digit
                // pressed now is appended to that token, so 15 followed by 7 becomes 157.
                inputs.Clear();
                inputs.Add(Convert.ToString(result));
            }
        }

        /// <summary>
        /// 校验是否满足计算条件
        /// </summary>
        /// <returns></returns>
        private bool IsCanCalc()
        {
            // Returns true when any operator sits after the first token, meaning an operand
            // precedes it. Callers handle a trailing operator before calling this.
            List<string> symbols = new List<string>();
            symbols.Add("/");
            symbols.Add("*");
            symbols.Add("-");
            symbols.Add("%");
            symbols.Add("+");
            foreach (string symbol in symbols)
            {
                if (this.inputs.Contains(symbol))
                {
                    if (inputs.IndexOf(symbol) > 0)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private bool CheckSymbol(string value)
        {
            // Tokens are compared whole, so a result token such as "-3" is not mistaken for an
            // operator.
            if (value == "/" || value == "*" || value == "+" || value == "-" || value == "%")
            {
                return true;
            }

            return false;
        }

        private void BtnCalcClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void BtnBackSpace_Click(object sender, RoutedEventArgs e)
        {
            // Unlike clear-entry, this leaves the display empty rather than "0" when the last
            // token is removed.
            if (inputs.Count > 0)
            {
                inputs.RemoveAt(inputs.Count - 1);
            }
            RefreshCaleText();
        }

        private void Calculator_OnActivated(object sender, EventArgs e)
        {
            //置顶和取消置顶刷新z轴
            bool top = this.Topmost;
            // Setting Topmost to true and then restoring the old value raises the window without
            // leaving it pinned on top.
            this.Topmost = true;
            this.Topmost = top;
        }

        private void Calculator_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Starts the display at "0" because the token list is empty.
            this.DisplayCalcText.Text = "0";
        }

        private void GridInputTop_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Lets the window be moved by dragging this area. DragMove needs the left button held
            // down, which this event guarantees.
            this.DragMove();
        }
    }
}
