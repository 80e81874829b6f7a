// The host's part: builds in code the objects and prefabs that the game's scene would hold.
using Assets.FenvilorLib.Unity3D.FullVersionHelper;
using Assets.FenvilorLib.Unity3D.Layout;
using Assets.FenvilorLib.Unity3D.Media;
using Assets.FenvilorLib.Unity3D.Pages;
using Assets.FenvilorLib.Unity3D.Settings;
using Assets.Scripts.Localizer;
using Assets.Scripts.Pages;
using Assets.Scripts.Pages.FindSolution;
using Assets.Scripts.Pages.Settings;
using UnityEngine;
using Application = Assets.Scripts.Application;

namespace Example
{
    /// <summary>
    /// Builds the application object, the subtraction page and the settings bars with their prefabs.
    /// </summary>
    public static class Scene
    {
        /// <summary>
        /// Builds the scene; the application opens the page on the first frame.
        /// </summary>
        public static SubstractionPage Build()
        {
            // AddItems and FormulaResetPosition place objects from Screen.width and Screen.height.
            // At this size the items would start from x = -600 and the formula would sit at y =
            // 200.
            Screen.SetResolution(1200, 800, false);

            var applicationObject = new GameObject("Application");
            // ApplicationBase.FullVersionHelper and Application.AppMediaPlayer find these
            // components on Current with GetComponent, so they must sit on this same object.
            // MediaPlayer plays through the AudioSource added beside it.
            var application = applicationObject.AddComponent<Application>();
            applicationObject.AddComponent<AppLocalizer>();
            applicationObject.AddComponent<AudioSource>();
            applicationObject.AddComponent<MediaPlayer>();
            applicationObject.AddComponent<FullVersionHelperBase>();

            var pageObject = new GameObject("SubstractionPage");
            // The page is made inactive before its component is added, so Unity delays its Awake
            // until activation. By then the fields below are set, including the SettingsButton
            // that Awake subscribes to.
            pageObject.SetActive(false);
            var page = pageObject.AddComponent<SubstractionPage>();
            page.Background = Child(pageObject, "Background", 0, 0).AddComponent<UITexture>();
            GameObject formulaObject = Child(pageObject, "Formula", 0, 0);
            page.FormulaSet = formulaObject.AddComponent<FormulaSet>();
            // The label shares the object with FormulaSet, so UpdateFormula writes this text and
            // FormulaResetPosition moves this object.
            page.FormulaSet.FormulaLabel = formulaObject.AddComponent<UILabel>();
            page.NumberButtons = new UIButtonSimple[3];
            // The three buttons sit at x = -200, 0 and 200. UpdateAnswers writes a number into
            // each Label child, and the click handler reads it back through
            // GetComponentInChildren.
            for (var i = 0; i < page.NumberButtons.Length; i++)
            {
                page.NumberButtons[i] = Button(pageObject, "Number" + (i + 1), "button_number", -200 + 200 * i, -300);
                Child(page.NumberButtons[i].gameObject, "Label", 0, 0).AddComponent<UILabel>();
            }
            page.SettingsButton = Button(pageObject, "SettingsButton", "button_settings", 550, 350);
            page.ScoreLabel = Child(pageObject, "Score", -550, 350).AddComponent<UILabel>();
            GameObject apple = Engine.CreatePrefab("Apple");
            // AddItems steps rows by the sprite's height, so with a height of 100 the item at
            // index 12 goes in column 3 of row 1, at y = -100.
            Sprite(apple, "Apple", 100, 100);
            page.ApplePrefab = apple;
            // The bar is built under the page, so it is hidden while the page is inactive.
            page.SubtractionSettings = BuildSettingsBar<SubtractionSettings>(pageObject);

            application.SettingsPrefab = SettingsPanelPrefab();
            // ApplicationBase.Start activates this page and calls its OnNavigatedTo with null.
            application.StartPage = page;
            return page;
        }

        /// <summary>
        /// An inactive settings bar of type T under parent, with its background button and prefabs.
        /// </summary>
        public static T BuildSettingsBar<T>(GameObject parent) where T : SettingsBar, new()
        {
            UIButtonSimple backgroundButton = Button(parent, "BackGroundPageButton", "page_shadow", 0, 0);
            // The background button is made before the bar, so it is the bar's earlier sibling,
            // and it starts hidden.
            backgroundButton.gameObject.SetActive(false);
            GameObject barObject = Child(parent, typeof(T).Name, 0, 0);
            // As with the page, deactivating before AddComponent delays the bar's Awake until its
            // prefab fields are set.
            barObject.SetActive(false);
            var bar = barObject.AddComponent<T>();
            bar.BackGroundPageButton = backgroundButton;

            // UIList stacks controls by their collider height, so the title (80), done button
            // (100), radio group (300) and label (60) are spaced by these numbers.
            GameObject title = Control("TitleButton", 80);
            var titleButton = title.AddComponent<TitleButton>();
            titleButton.Label = title.AddComponent<UILabel>();
            titleButton.UIButtonSimple = title.AddComponent<UIButtonSimple>();
            bar.ButtonTitlePrefab = title;

            GameObject done = Control("DoneButton", 100);
            var doneButton = done.AddComponent<DoneButton>();
            doneButton.Sprite = Sprite(done, "button_done", 300, 100);
            doneButton.UIButtonSimple = done.AddComponent<UIButtonSimple>();
            bar.DoneButtonPrefab = done;

            GameObject radioButton = Engine.CreatePrefab("RadioButton");
            // With startsActive set, each copy's Awake sets its value to true. Its group stays 0,
            // so checking one copy unchecks no other.
            radioButton.AddComponent<UIToggle>().startsActive = true;
            radioButton.AddComponent<BoxCollider>().size = new Vector3(300, 60);
            Child(radioButton, "Label", 0, 0).AddComponent<UILabel>();
            GameObject radioGroup = Control("RadioButtonGroup", 300);
            Sprite(radioGroup, "radio_background", 300, 300);
            var radioButtonGroup = radioGroup.AddComponent<RadioButtonGroup>();
            radioButtonGroup.RadioButtonPrefab = radioButton;
            radioButtonGroup.ContentList = Child(radioGroup, "ContentList", 0, 0).AddComponent<UIList>();
            bar.RadioButtonGroupPrefab = radioGroup;

            GameObject label = Control("SettingsLabel", 60);
            label.AddComponent<SettingsLabel>();
            Child(label, "Label", 0, 0).AddComponent<UILabel>();
            bar.SettingsLabelPrefab = label;

            GameObject popUp = Engine.CreatePrefab("BuyFullPopUp");
            var buyFullPopUp = popUp.AddComponent<BuyFullPopUp>();
            buyFullPopUp.BackgroundPage = Sprite(Child(popUp, "BackgroundPage", 0, 0), "popup_background", 0, 0);
            GameObject buy = Child(popUp, "ButtonBuyFull", 0, -100);
            Sprite(buy, "button_buy", 300, 100);
            buyFullPopUp.ButtonBuyFull = buy.AddComponent<UIButtonLockable>();
            buyFullPopUp.ButtonClose = Button(popUp, "ButtonClose", "button_close", 250, 200);
            bar.BuyFullPopUpPrefab = popUp;

            // Only a FindMaxMinSettings bar gets the triple button. For other bar types the cast
            // gives null and this step is skipped.
            var findMaxMinSettings = bar as FindMaxMinSettings;
            if (findMaxMinSettings != null)
            {
                findMaxMinSettings.TripleButtonSimplePrefab = TripleButtonPrefab();
            }
            return bar;
        }

        private static GameObject SettingsPanelPrefab()
        {
            GameObject panel = Engine.CreatePrefab("SettingsPanel");
            var settingsHelper = panel.AddComponent<SettingsHelper>();
            GameObject background = Child(panel, "Background", 0, 0);
            settingsHelper.Background = Sprite(background, "settings_background", 0, 0);
            // The background sprite's object also gets a UIStretch.
            background.AddComponent<UIStretch>();
            // The list starts at y = 300, and SettingsHelper.AddControl adds its copies under it.
            settingsHelper.SettingsList = Child(panel, "SettingsList", 0, 300).AddComponent<UIList>();
            return panel;
        }

        private static GameObject TripleButtonPrefab()
        {
            GameObject tripleButton = Control("BalloonsButtons", 100);
            var settingsTripleButton = tripleButton.AddComponent<SettingsTripleButtonSimple>();
            settingsTripleButton.ButtonSimple = new UIButtonSimple[3];
            settingsTripleButton.ButtonLabels = new UILabel[3];
            for (var i = 0; i < 3; i++)
            {
                // The labels read 2, 3 and 4 for i = 0 to 2, on buttons at x = -120, 0 and 120.
                var count = (i + 2).ToString();
                UIButtonSimple button = Button(tripleButton, "Balloons" + count, "balloon", -120 + 120 * i, 0);
                // NormalSpriteName is left unset on these buttons.
                button.gameObject.AddComponent<UIImageButtonSimple>();
                settingsTripleButton.ButtonSimple[i] = button;
                settingsTripleButton.ButtonLabels[i] = Child(button.gameObject, "Label", 0, 0).AddComponent<UILabel>();
                settingsTripleButton.ButtonLabels[i].text = count;
            }
            return tripleButton;
        }

        /// <summary>
        /// A prefab that the settings list stacks, with a collider of its height.
        /// </summary>
        private static GameObject Control(string name, float height)
        {
            GameObject control = Engine.CreatePrefab(name);
            // Only the collider's height matters to UIList; the width is 300 for every control.
            control.AddComponent<BoxCollider>().size = new Vector3(300, height);
            return control;
        }

        private static GameObject Child(GameObject parent, string name, float x, float y)
        {
            var child = new GameObject(name);
            // The parent is set before the local position, so x and y are relative to the parent.
            child.transform.parent = parent.transform;
            child.transform.localPosition = new Vector3(x, y);
            return child;
        }

        private static UISprite Sprite(GameObject gameObject, string spriteName, int width, int height)
        {
            var sprite = gameObject.AddComponent<UISprite>();
            sprite.spriteName = spriteName;
            sprite.width = width;
            sprite.height = height;
            return sprite;
        }

        private static UIButtonSimple Button(GameObject parent, string name, string spriteName, float x, float y)
        {
            GameObject button = Child(parent, name, x, y);
            // Every button gets a 150 by 100 sprite and a UIButtonSimple on a new child, and the
            // UIButtonSimple is returned.
            Sprite(button, spriteName, 150, 100);
            return button.AddComponent<UIButtonSimple>();
        }
    }
}
