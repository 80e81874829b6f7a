// The host's part: starts the player loop and lets a person tap and look, one command a line.
using System;
using System.Globalization;
using Assets.FenvilorLib.Unity3D.Pages;
using UnityEngine;

namespace Example
{
    public static class Program
    {
        public static void Main()
        {
            // Only the page's root is kept, and every print walks down from it. The page is built
            // inactive, so PrintScreen shows nothing of it until the application has activated it.
            GameObject page = Scene.Build().gameObject;
            Engine.RunFrame();
            PrintScreen(page.transform, 0, 0, "");
            string line;
            // The loop ends at end of input, when ReadLine returns null. Because the line is
            // trimmed before the prefix checks, a bare "tap " becomes "tap", fails the "tap "
            // check and prints the help.
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.StartsWith("tap "))
                {
                    // The whole rest of the line is the name, so "tap Number2" looks up the object
                    // named "Number2".
                    GameObject target = GameObject.Find(line.Substring(4));
                    if (target == null)
                    {
                        Console.WriteLine("Nothing on screen is named " + line.Substring(4) + ".");
                        continue;
                    }
                    // SendMessage runs the OnClick of each component on the target, such as
                    // UIButtonSimple raising Click or UIToggle checking itself. A frame is then
                    // run before the screen is printed again.
                    target.SendMessage("OnClick");
                    Engine.RunFrame();
                }
                else if (line.StartsWith("wait "))
                {
                    // The invariant culture makes "0.5" parse the same in any locale. Text that is
                    // not a number throws here.
                    Engine.Run(float.Parse(line.Substring(5), CultureInfo.InvariantCulture));
                }
                else
                {
                    Console.WriteLine("Commands: tap NAME, wait SECONDS.");
                    // Skipping here means an unknown command neither prints the header nor
                    // reprints the screen.
                    continue;
                }
                // The clock is shown with two decimals, so 1.5 seconds prints as "1.50".
                Console.WriteLine("--- " + line + " (" + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " s)");
                PrintScreen(page.transform, 0, 0, "");
            }
        }

        /// <summary>
        /// Prints every active object that shows something or takes a tap, indented by hierarchy.
        /// </summary>
        private static void PrintScreen(Transform transform, float parentX, float parentY, string indent)
        {
            GameObject gameObject = transform.gameObject;
            // Returning before the child loop hides the whole subtree of an inactive object.
            if (!gameObject.activeSelf)
            {
                return;
            }
            // Positions are summed from local positions only. For example, the Label under Number1
            // at (-200, -300) prints as (-200, -300).
            float x = parentX + transform.localPosition.x;
            float y = parentY + transform.localPosition.y;
            var widget = gameObject.GetComponent<UIWidget>();
            var toggle = gameObject.GetComponent<UIToggle>();
            // Objects without a widget, toggle or button are not printed, but their children are
            // still visited.
            if (widget != null || toggle != null || gameObject.GetComponent<UIButtonSimple>() != null)
            {
                string text = indent + gameObject.name + " (" + x.ToString(CultureInfo.InvariantCulture) + ", " +
                              y.ToString(CultureInfo.InvariantCulture) + ")";
                if (widget is UILabel)
                {
                    text += " \"" + ((UILabel) widget).text + "\"";
                }
                if (widget is UISprite)
                {
                    text += " [" + ((UISprite) widget).spriteName + "]";
                }
                if (toggle != null)
                {
                    text += toggle.value ? " (checked)" : " (unchecked)";
                }
                Console.WriteLine(text);
            }
            for (int i = 0; i < transform.childCount; i++)
            {
                // Each level adds two spaces of indent and passes on its summed position.
                PrintScreen(transform.GetChild(i), x, y, indent + "  ");
            }
        }
    }
}
