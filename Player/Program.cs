/*
 * Drives the title scene from standard input: Main builds the scene and hands each trimmed,
 * nonblank line to Run until a quit is requested or input ends. Run splits the line, looks up the
 * named object through EngineDriver, and then waits, presses a key, clicks, types into an input
 * field or sets a slider. After each action the engine runs one or more frames, so the result
 * shows before the next line is read.
 */
using System;
using System.Globalization;
using UnityEngine;

// The host example: does the Unity player's part for the title scene. Reads the player's mouse and keyboard
// as typed commands, one a line: click NAME-OR-PATH, type PATH TEXT, set PATH VALUE, key KEYCODE, wait SECONDS, quit.
public static class Program
{
    public static void Main()
    {
        TitleScene.Build();
        EngineDriver.RunFrames(2);

        string line;
        // The quit flag is checked before each read, so a quit command ends the loop without
        // waiting for more input.
        while (!EngineDriver.QuitRequested && (line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length > 0)
                Run(line.Trim());
        }

        EngineDriver.Quit();
    }

    public static void Run(string line)
    {
        // The line splits into at most three parts, so the last part keeps its spaces: "type Path
        // hello world" types "hello world".
        string[] words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        string command = words[0];
        // A command with no second word gets a null object and is answered by the "no active
        // object" message below.
        GameObject go = words.Length > 1 && command != "key" && command != "wait" ? EngineDriver.FindAnywhere(words[1]) : null;

        if (command == "quit")
        {
            Application.Quit();
        }
        else if (command == "wait")
        {
            // Parsing uses the invariant culture, so "0.5" reads the same in any locale.
            if (words.Length > 1 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
                EngineDriver.RunSeconds(seconds);
            else
                Console.WriteLine("(unknown command: " + line + ")");
        }
        else if (command == "key")
        {
            if (words.Length > 1 && Enum.TryParse(words[1], out KeyCode key))
                EngineDriver.PressKey(key);
            else
                Console.WriteLine("(unknown command: " + line + ")");
            // A frame runs even when the key name was not understood.
            EngineDriver.RunFrames(1);
        }
        else if (go == null || !go.activeInHierarchy)
        {
            Console.WriteLine("(no active object named " + (words.Length > 1 ? words[1] : "") + ")");
        }
        else if (command == "click")
        {
            // Unity's mouse messages over the collider, and NGUI's click on its widgets
            EngineDriver.Click(go);
            // DontRequireReceiver keeps an object with no OnClick handler from raising an error.
            if (go.GetComponent<UIButton>() != null || go.GetComponent<UIToggle>() != null)
                go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
            EngineDriver.RunFrames(1);
        }
        else if (command == "type" && go.GetComponent<UIInput>() != null)
        {
            go.GetComponent<UIInput>().value = words.Length > 2 ? words[2] : "";
            go.GetComponent<UIInput>().Submit();
            EngineDriver.RunFrames(1);
        }
        else if (command == "set" && go.GetComponent<UISlider>() != null)
        {
            // If the number is bad, the message is printed and a frame still runs.
            if (words.Length > 2 && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float sliderValue))
                go.GetComponent<UISlider>().value = sliderValue;
            else
                Console.WriteLine("(unknown command: " + line + ")");
            EngineDriver.RunFrames(1);
        }
        else
        {
            // This is also reached when the object exists but lacks the component the command
            // needs, such as "set" on an object without a UISlider.
            Console.WriteLine("(unknown command: " + line + ")");
        }
    }
}
