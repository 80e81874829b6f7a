/*
 * Runs the subtraction exercise. It shows a formula, lays out one apple per minuend, then after
 * one second marks the subtracted number of apples as eaten. Each navigation to the page resets
 * the score and starts a round. The settings panel reruns InitGame when its done button is
 * pressed. Formula values, items and answers come from inherited FindSolutionBase members.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.FenvilorLib.Unity3D.Animations;
using Assets.FenvilorLib.Unity3D.Application;
using Assets.FenvilorLib.Unity3D.Navigation;
using Assets.Scripts.Localizer;
using Assets.Scripts.Pages.FindSolution;
using Assets.Scripts.Pages.Settings;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Assets.Scripts.Pages
{
    public class SubstractionPage : FindSolutionBase
    {
        private const string EatedAppleName = "Apple_iEated";

        public GameObject ApplePrefab;
        public UITexture Background;
        public SubtractionSettings SubtractionSettings;

        protected override void Awake()
        {
            base.Awake();
            // Stretches the background over the full screen.
            Background.height = Screen.height;
            Background.width = Screen.width;
        }

        protected override void Start()
        {
            base.Start();
            SetNumbersEvents();
            FormulaSet.SetFormulaColor(Color.white);
            FormulaSet.FormulaResetPosition(FormulaSet.FormulaPosition.High, true);
        }

        public override void OnNavigatedTo(object arg)
        {
            base.OnNavigatedTo(arg);

            FlurryAgent.Instance.logEvent("SubtractionActivity");

            Application.AppMediaPlayer.PlaySound("findsolution"); 
            
            Score = 0;

            InitGame();
        }

        protected override void InitGame()
        {
            FormulaSet.UpdateFormula(GenerateSubstractionAnswer(), FormulaSet.FormulaPosition.High);
            UpdateAnswers();
            PlaceItemsInLine();
        }


        private void PlaceItemsInLine()
        {
            // Capped at ten slots: with FormulaPart1 7 the step is width/8, and with 15 it is
            // width/11.
            var step = Screen.width/(((FormulaPart1 <= 10) ? FormulaPart1 : 10) + 1f);
            AddItems(FormulaPart1, ApplePrefab, step, false);
            EateItems();
        }

        private void EateItems()
        {
            StartCoroutine(WaitForEate());
        }

        private IEnumerator WaitForEate()
        {
            // Waits one second so the full row is visible before any apple turns eaten.
            yield return new WaitForSeconds(1);

            // No bite sound plays when nothing is subtracted.
            if (FormulaPart2 != 0)
            {
                Application.AppMediaPlayer.PlaySound("bite_into_apple", false);
            }

            // Walks back from the last apple. With 7 apples and FormulaPart2 3, indices 6, 5 and 4
            // change.
            for (var i = ItemsSprites.Count - 1; i >= ItemsSprites.Count - FormulaPart2; i--)
            {
                ItemsSprites[i].spriteName = EatedAppleName;
            }
        }

        protected override void ShowSettings()
        {
            // Passing InitGame makes a saved range start a new round.
            SubtractionSettings.OpenSettings(InitGame);
        }
    }
}
