using System.Collections.Generic;
using Assets.FenvilorLib.Unity3D.Navigation;
using Assets.FenvilorLib.Unity3D.Pages;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Assets.Scripts.Pages.FindSolution
{
    /// <summary>
    /// A page that shows a formula with items to count and asks for its answer on number buttons.
    /// </summary>
    public abstract class FindSolutionBase : NavigationPage
    {
        private const int ItemsInRow = 10;

        public FormulaSet FormulaSet;
        public UIButtonSimple[] NumberButtons;
        public UIButtonSimple SettingsButton;
        public UILabel ScoreLabel;

        protected int FormulaPart1;
        protected int FormulaPart2;
        protected readonly List<UISprite> ItemsSprites = new List<UISprite>();

        private int _answer;
        private int _score;

        /// <summary>
        /// Right answers in a row, shown on the score label.
        /// </summary>
        protected int Score
        {
            get { return _score; }
            set
            {
                _score = value;
                ScoreLabel.text = value.ToString();
            }
        }

        #region Lifecycle

        protected virtual void Awake()
        {
            SettingsButton.Click += delegate { ShowSettings(); };
        }

        protected virtual void Start()
        {
        }

        #endregion

        protected abstract void InitGame();

        protected abstract void ShowSettings();

        /// <summary>
        /// Picks a subtraction within the saved range and keeps its result as the answer.
        /// </summary>
        protected string GenerateSubstractionAnswer()
        {
            var range = (int) Application.AppOptions.SubtractionRange;
            FormulaPart1 = Random.Range(0, range + 1);
            FormulaPart2 = Random.Range(0, FormulaPart1 + 1);
            _answer = FormulaPart1 - FormulaPart2;
            return FormulaPart1 + " - " + FormulaPart2 + " = ?";
        }

        /// <summary>
        /// Puts the answer and distinct wrong numbers of the range on the number buttons, in a random
        /// order.
        /// </summary>
        protected void UpdateAnswers()
        {
            var range = (int) Application.AppOptions.SubtractionRange;
            var numbers = new List<int> {_answer};
            while (numbers.Count < NumberButtons.Length)
            {
                var number = Random.Range(0, range + 1);
                if (!numbers.Contains(number))
                {
                    numbers.Insert(Random.Range(0, numbers.Count + 1), number);
                }
            }
            for (var i = 0; i < NumberButtons.Length; i++)
            {
                NumberButtons[i].GetComponentInChildren<UILabel>().text = numbers[i].ToString();
            }
        }

        /// <summary>
        /// The right number adds one to the score and starts the next round; a wrong one changes
        /// nothing.
        /// </summary>
        protected void SetNumbersEvents()
        {
            foreach (var button in NumberButtons)
            {
                var numberButton = button;
                numberButton.Click += delegate
                {
                    if (numberButton.GetComponentInChildren<UILabel>().text != _answer.ToString())
                    {
                        return;
                    }
                    Score++;
                    InitGame();
                };
            }
        }

        /// <summary>
        /// Adds count copies of the prefab in lines of ten from the left edge of the screen, step
        /// apart; unless keepPrevious, the items shown before are removed first.
        /// </summary>
        protected void AddItems(int count, GameObject prefab, float step, bool keepPrevious)
        {
            if (!keepPrevious)
            {
                foreach (var sprite in ItemsSprites)
                {
                    Destroy(sprite.gameObject);
                }
                ItemsSprites.Clear();
            }
            for (var i = 0; i < count; i++)
            {
                var item = NGUITools.AddChild(gameObject, prefab);
                var sprite = item.GetComponent<UISprite>();
                var index = ItemsSprites.Count;
                item.transform.localPosition = new Vector3(-Screen.width / 2f + step * (index % ItemsInRow + 1),
                    -sprite.height * (index / ItemsInRow));
                ItemsSprites.Add(sprite);
            }
        }
    }
}
