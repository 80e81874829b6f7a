/*
 * Drives a subtraction page and its settings bars as a player would: an object is found by name,
 * sent OnClick and given frames, and results are read back from label texts, sprite names, toggle
 * values and Application.AppOptions. Engine objects, PlayerPrefs, the AppStore paid flag and the
 * UI culture are static, so the constructor resets the first three and builds a fresh scene for
 * each test, and Dispose puts the culture back. Engine.Run(1) is 50 frames, one second of game
 * time; the tests wait that long after opening or closing a bar because taps made sooner are
 * expected to be ignored.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Assets.Scripts.Pages;
using Assets.Scripts.Pages.Settings;
using Example;
using UnityEngine;
using Xunit;
using Application = Assets.Scripts.Application;

namespace Tests
{
    /// <summary>
    /// Each test starts a new scene from the host's builder, with no saved options and an unpaid store.
    /// </summary>
    public class GameTests : IDisposable
    {
        /// <summary>
        /// Reassigned when the language test rebuilds the scene; Apples reads this page's children,
        /// so it must always point at the current scene's page.
        /// </summary>
        private SubstractionPage _page;
        /// <summary>
        /// Captured before any test changes the culture, so Dispose can restore it after
        /// TitlesAreRussianOnlyForRussianSystem sets others.
        /// </summary>
        private readonly CultureInfo _culture = CultureInfo.CurrentUICulture;

        public GameTests()
        {
            // Clearing first drops the previous test's objects and coroutines, and DeleteAll then
            // empties the saved options in memory and on disk, so every option starts at its
            // default.
            Engine.Clear();
            PlayerPrefs.DeleteAll();
            AppStore.SetPaid("full_version", false);
            _page = Scene.Build();
            // One frame sends Start to the new behaviours, so the first round's formula is on
            // screen before the test reads it.
            Engine.RunFrame();
        }

        public void Dispose()
        {
            CultureInfo.CurrentUICulture = _culture;
        }

        [Fact]
        public void StartShowsRoundWithApplesAndEatsTheLastOnes()
        {
            int[] formula = Formula();
            Assert.InRange(formula[0], 0, 10);
            Assert.InRange(formula[1], 0, formula[0]);
            Assert.Equal(formula[0], Apples().Count);
            Assert.DoesNotContain(Apples(), apple => apple.spriteName == "Apple_iEated");
            Assert.Contains((formula[0] - formula[1]).ToString(), NumberTexts());

            // Answers correctly, up to 100 rounds, until a round subtracts neither 0 nor the
            // whole, so both eaten and uneaten apples exist to check; the bound ends the loop even
            // if no such round comes.
            for (int round = 0; round < 100 && (formula[1] == 0 || formula[1] == formula[0]); round++)
            {
                Tap(NumberButton(text => text == (formula[0] - formula[1]).ToString()));
                formula = Formula();
            }
            // Apples change only as game time passes, so a second of frames runs first; for 7 - 3
            // the check below expects apples 0 to 3 to stay "Apple" and apples 4 to 6 to be
            // "Apple_iEated".
            Engine.Run(1);
            List<UISprite> apples = Apples();
            for (int i = 0; i < apples.Count; i++)
            {
                Assert.Equal(i >= formula[0] - formula[1] ? "Apple_iEated" : "Apple", apples[i].spriteName);
            }
        }

        [Fact]
        public void RightNumberScoresAndStartsNewRoundWrongOneChangesNothing()
        {
            int[] formula = Formula();
            string answer = (formula[0] - formula[1]).ToString();
            string formulaText = Text("Formula");
            // The first button whose text is not the answer; a wrong tap must leave both score and
            // formula unchanged.
            Tap(NumberButton(text => text != answer));
            Assert.Equal("0", Text("Score"));
            Assert.Equal(formulaText, Text("Formula"));

            Tap(NumberButton(text => text == answer));
            // One more frame after the right answer before checking that the new round has as many
            // apples as its first number.
            Engine.RunFrame();
            Assert.Equal("1", Text("Score"));
            Assert.Equal(Formula()[0], Apples().Count);
        }

        [Fact]
        public void SubtractionSettingsSaveRangeAndStartRoundInIt()
        {
            Tap("SettingsButton");
            Assert.Equal("Range of Numbers", Text("TitleButton"));
            // Toggle objects are named "n. n+1. label"; 0 - 10 starts checked as the default
            // range.
            Assert.Equal("0 - 5", Text("0. 1. 0 - 5"));
            Assert.False(Toggle("0. 1. 0 - 5").value);
            Assert.True(Toggle("1. 2. 0 - 10").value);
            Assert.False(Toggle("2. 3. 0 - 20").value);

            // Taps made before the bar finishes sliding in are dropped, so a second of frames runs
            // before choosing.
            Engine.Run(1);
            Tap("2. 3. 0 - 20");
            Assert.False(Toggle("1. 2. 0 - 10").value);
            Tap("DoneButton");
            Assert.Equal(EnumSubtractionRange.From0To20, Application.AppOptions.SubtractionRange);
            // After Done the bar stays active while it slides away and is inactive only once the
            // second has run.
            Assert.True(_page.SubtractionSettings.gameObject.activeSelf);
            Engine.Run(1);
            Assert.False(_page.SubtractionSettings.gameObject.activeSelf);
            Assert.InRange(Formula()[0], 0, 20);
            Assert.Equal(Formula()[0], Apples().Count);
        }

        [Fact]
        public void ActivityBarsSaveTheirChoiceOnDone()
        {
            // Counts Done callbacks; four bars are saved below, so four calls are expected.
            int doneCount = 0;
            Action done = delegate { doneCount++; };
            Scene.BuildSettingsBar<AdditionSettings>(_page.gameObject).OpenSettings(done);
            PickAndSave("0. 1. 0 - 5");
            Assert.Equal(EnumAdditionRange.From0To5, Application.AppOptions.AdditionRange);

            Scene.BuildSettingsBar<AdvancedExerciseSettings>(_page.gameObject).OpenSettings(done);
            PickAndSave("5. 6. 0 - 100");
            Assert.Equal(EnumAdvancedExerciseRange.From0To100, Application.AppOptions.AdvancedExerciseRange);

            Scene.BuildSettingsBar<FindMatchSettings>(_page.gameObject).OpenSettings(done);
            Assert.Equal("Field size", Text("TitleButton"));
            PickAndSave("4. 5. 5 X 4");
            Assert.Equal(EnumFindMatchSize.Size5X4, Application.AppOptions.FindMatchSize);

            Scene.BuildSettingsBar<NumbersSettings>(_page.gameObject).OpenSettings(done);
            PickAndSave("1. 2. 11 - 20");
            Assert.Equal(EnumNumbersRange.From11To20, Application.AppOptions.NumbersRange);
            Assert.Equal(4, doneCount);
        }

        [Fact]
        public void FindMaxMinBarSavesRangeAndBalloons()
        {
            var bar = Scene.BuildSettingsBar<FindMaxMinSettings>(_page.gameObject);
            // The bar is opened with a game type rather than a callback, and its balloon buttons
            // show the count in force as "balloon_pressed".
            bar.OpenSettings(FindMaxMinPage.GameType.FindMin);
            Engine.Run(1);
            Assert.Equal("Air Balloons Amount", Text("SettingsLabel"));
            Assert.Equal("balloon_pressed", Sprite("Balloons2"));
            Tap("Balloons4");
            Assert.Equal("balloon", Sprite("Balloons2"));
            Assert.Equal("balloon_pressed", Sprite("Balloons4"));
            // Tapping Balloons4 changes only the sprites; the saved count is still Balloons2 until
            // Done is tapped.
            Assert.Equal(EnumCountBalloons.Balloons2, Application.AppOptions.CountBalloons);

            PickAndSave("3. 4. 1 - 99");
            Assert.Equal(EnumCompareRange.From1To99, Application.AppOptions.CompareRange);
            Assert.Equal(EnumCountBalloons.Balloons4, Application.AppOptions.CountBalloons);

            // Opened again, and asked to open once more while open, as a second tap on a page's
            // settings button does.
            bar.OpenSettings(FindMaxMinPage.GameType.FindMax);
            // A second open while already open must keep Balloons4 pressed, the count saved above.
            bar.OpenSettings(FindMaxMinPage.GameType.FindMax);
            Assert.Equal("balloon_pressed", Sprite("Balloons4"));
        }

        [Fact]
        public void BuyFullPopUpShowsInFreeVersionAndBackgroundButtonInFull()
        {
            // Buying and closing are run the same way: both must remove the pop-up and close the
            // bar, and in this unpaid store neither turns on the full version.
            foreach (string button in new[] {"ButtonBuyFull", "ButtonClose"})
            {
                Tap("SettingsButton");
                Assert.Null(GameObject.Find("BackGroundPageButton"));
                Engine.Run(1);
                Tap(button);
                Engine.Run(1);
                Assert.Null(GameObject.Find("ButtonBuyFull"));
                Assert.False(_page.SubtractionSettings.gameObject.activeSelf);
                Assert.False(Application.Current.IsFullVersion);
            }

            // Once paid, no pop-up appears, and the bar is closed instead by the background
            // button, which exists only while the bar is open.
            AppStore.SetPaid("full_version", true);
            Tap("SettingsButton");
            Assert.Null(GameObject.Find("ButtonBuyFull"));
            Engine.Run(1);
            Tap("BackGroundPageButton");
            Engine.Run(1);
            Assert.False(_page.SubtractionSettings.gameObject.activeSelf);
            Assert.Null(GameObject.Find("BackGroundPageButton"));
        }

        [Fact]
        public void TapsAreIgnoredWhileTheBarSlides()
        {
            // These taps come straight after opening, with no time to slide, so the range must
            // stay at its From0To10 default and the bar stay open.
            Tap("SettingsButton");
            Tap("0. 1. 0 - 5");
            Tap("DoneButton");
            Engine.Run(1);
            Assert.Equal(EnumSubtractionRange.From0To10, Application.AppOptions.SubtractionRange);
            Assert.True(_page.SubtractionSettings.gameObject.activeSelf);

            Tap("ButtonClose");
            Engine.Run(1);
            // With the store paid, a background tap made before the slide ends must also leave the
            // bar open.
            AppStore.SetPaid("full_version", true);
            Tap("SettingsButton");
            Tap("BackGroundPageButton");
            Engine.Run(1);
            Assert.True(_page.SubtractionSettings.gameObject.activeSelf);
        }

        [Fact]
        public void SavedOptionsAreReadBackAndUnsavedOnesGiveDefaults()
        {
            // Options set through AppOptions are read back by a new OptionsProvider; CompareRange
            // and NumbersRange were never set after DeleteAll, so they give their defaults.
            Application.AppOptions.SubtractionRange = EnumSubtractionRange.From0To5;
            Application.AppOptions.CountBalloons = EnumCountBalloons.Balloons3;
            var options = new OptionsProvider();
            Assert.Equal(EnumSubtractionRange.From0To5, options.SubtractionRange);
            Assert.Equal(EnumCountBalloons.Balloons3, options.CountBalloons);
            Assert.Equal(EnumCompareRange.From1To20, options.CompareRange);
            Assert.Equal(EnumNumbersRange.From1To10, options.NumbersRange);
        }

        [Fact]
        public void TitlesAreRussianOnlyForRussianSystem()
        {
            // German falls back to the English title, since only a Russian culture gives the
            // Russian one.
            var titles = new Dictionary<string, string>
            {
                {"ru-RU", "Диапазоны чисел"},
                {"en-US", "Range of Numbers"},
                {"de-DE", "Range of Numbers"}
            };
            foreach (KeyValuePair<string, string> title in titles)
            {
                // Each culture gets a cleared and rebuilt scene before its title is read; Dispose
                // restores the culture afterwards.
                Engine.Clear();
                CultureInfo.CurrentUICulture = new CultureInfo(title.Key);
                _page = Scene.Build();
                Engine.RunFrame();
                Tap("SettingsButton");
                Assert.Equal(title.Value, Text("TitleButton"));
            }
        }

        [Fact]
        public void RadioButtonShowsEnumNameWithoutLabel()
        {
            var bar = Scene.BuildSettingsBar<AdditionSettings>(_page.gameObject);
            // A group copied from the bar's prefab under the page; the label for Balloons2 is
            // added after InitValue but before the frame runs, and the checks below expect it to
            // show.
            var group = NGUITools.AddChild(_page.gameObject, bar.RadioButtonGroupPrefab).GetComponent<RadioButtonGroup>();
            group.InitValue(EnumCountBalloons.Balloons3);
            group.RadiobuttonsLabels.Add(EnumCountBalloons.Balloons2, "two");
            Engine.RunFrame();
            // A value with a label shows the label, and one without shows its enum name;
            // Balloons3, given to InitValue, is the checked toggle.
            Assert.Equal("two", Text("0. 1. two"));
            Assert.Equal("Balloons3", Text("1. 2. Balloons3"));
            Assert.True(Toggle("1. 2. Balloons3").value);
        }

        /// <summary>
        /// Waits before the tap, so the bar has finished sliding in, and after Done, so it has slid
        /// away.
        /// </summary>
        private void PickAndSave(string choice)
        {
            Engine.Run(1);
            Tap(choice);
            Tap("DoneButton");
            Engine.Run(1);
        }

        private static void Tap(string name)
        {
            // Find returns only live, active objects, so tapping a hidden button fails with a null
            // reference; OnClick goes to every MonoBehaviour on the object, and one frame then
            // runs Start, Update and pending destroys.
            GameObject.Find(name).SendMessage("OnClick");
            Engine.RunFrame();
        }

        private static string Text(string name)
        {
            // The label on the object itself or, failing that, on its first active descendant.
            return GameObject.Find(name).GetComponentInChildren<UILabel>().text;
        }

        private static string Sprite(string name)
        {
            return GameObject.Find(name).GetComponent<UISprite>().spriteName;
        }

        private static UIToggle Toggle(string name)
        {
            return GameObject.Find(name).GetComponent<UIToggle>();
        }

        private static int[] Formula()
        {
            // "7 - 3" splits into "7", "-" and "3", giving {7, 3}; anything after the third part
            // is ignored.
            string[] parts = Text("Formula").Split(' ');
            return new[] {int.Parse(parts[0]), int.Parse(parts[2])};
        }

        private static List<string> NumberTexts()
        {
            return new List<string> {Text("Number1"), Text("Number2"), Text("Number3")};
        }

        private static string NumberButton(Predicate<string> isWanted)
        {
            // FindIndex gives -1 when no button matches, which makes the name Number0.
            return "Number" + (NumberTexts().FindIndex(isWanted) + 1);
        }

        private List<UISprite> Apples()
        {
            var apples = new List<UISprite>();
            // Only the page's direct children named Apple, in child order; the first test relies
            // on that order to know which apples are eaten.
            for (int i = 0; i < _page.transform.childCount; i++)
            {
                GameObject child = _page.transform.GetChild(i).gameObject;
                if (child.name == "Apple")
                {
                    apples.Add(child.GetComponent<UISprite>());
                }
            }
            return apples;
        }
    }
}
