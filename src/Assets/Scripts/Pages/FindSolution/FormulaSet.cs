using UnityEngine;

namespace Assets.Scripts.Pages.FindSolution
{
    /// <summary>
    /// Shows the formula of the round on a label.
    /// </summary>
    public class FormulaSet : MonoBehaviour
    {
        public enum FormulaPosition
        {
            /// <summary>
            /// The upper part of the screen.
            /// </summary>
            High
        }

        public UILabel FormulaLabel;

        public void SetFormulaColor(Color color)
        {
            FormulaLabel.color = color;
        }

        /// <summary>
        /// Places the formula at the position; it is not animated, so it moves there immediately
        /// either way.
        /// </summary>
        public void FormulaResetPosition(FormulaPosition position, bool immediately)
        {
            transform.localPosition = new Vector3(0, Screen.height / 4f);
        }

        public void UpdateFormula(string formula, FormulaPosition position)
        {
            FormulaLabel.text = formula;
            FormulaResetPosition(position, true);
        }
    }
}
