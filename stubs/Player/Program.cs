// Stand-in for the Unity player: runs the game's scenes in the engine stand-in, steps its frames and
// takes typed lines: "tap NAME [N]", "wait SECONDS", "quit". After each line it prints the screen.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    static void Main()
    {
        Console.OutputEncoding = Encoding.UTF8;
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            // Scene loading in this engine brings in no objects, unlike a Unity player, so the
            // Welcome scene's objects come from a prefab under Resources each time that scene
            // loads.
            if (scene.name == "Welcome") UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Scene/Welcome"));
        };
        SceneManager.LoadScene("Start");
        // For the same reason, the Start scene's one object is made by hand after that scene
        // loads.
        new GameObject("WordGameStart").AddComponent<WordGameStart>();
        Engine.Step();
        Engine.Step();
        print();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ', 2);
            string arg = words.Length > 1 ? words[1].Trim() : "";
            if (words[0] == "quit") break;
            try
            {
                if (words[0] == "tap") tap(arg);
                else if (words[0] == "wait" && float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float s)) Engine.Run(s);
                else if (words[0] != "") Console.WriteLine("commands: tap NAME [N] | wait SECONDS | quit");
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e);
            }
            print();
        }
        Application.Quit();
    }

    static void tap(string arg)
    {
        string[] words = arg.Split(' ');
        string name = words[0];
        int nth = words.Length > 1 && int.TryParse(words[1], out int n) ? n : 1;
        GameObject go = Engine.Roots.SelectMany(r => r.GetComponentsInChildren<Transform>()).Select(t => t.gameObject)
            .Where(g => name != "" && (g.name == name || path(g).EndsWith("/" + name))).Skip(nth - 1).FirstOrDefault();
        if (go == null) Console.WriteLine(name == "" ? "tap what? give an object's name" : "no active object named " + name);
        else if (!Engine.Tap(go)) Console.WriteLine(name + " takes no tap now");
        Engine.Step();
    }

    static string path(GameObject go) => go.transform.parent == null ? go.name : path(go.transform.parent.gameObject) + "/" + go.name;

    static void print()
    {
        Console.WriteLine("== scene " + SceneManager.GetActiveScene().name);
        foreach (GameObject root in Engine.Roots) print(root, 0);
        Console.WriteLine();
    }

    static void print(GameObject go, int depth)
    {
        if (!go.activeInHierarchy) return;
        var line = new StringBuilder(new string(' ', depth * 2) + go.name);
        Text text = go.GetComponent<Text>();
        if (text && text.enabled && text.text != "") line.Append(" \"" + text.text + "\"");
        Image image = go.GetComponent<Image>();
        if (image && image.sprite) line.Append(" <" + image.sprite.name + ">");
        Button button = go.GetComponent<Button>();
        if (button && button.enabled) line.Append(button.interactable ? " [button]" : " [button, off]");
        else if (!button && go.GetComponents<IPointerClickHandler>().Any(h => !(h is Behaviour b) || b.enabled)) line.Append(" [tap]");
        Console.WriteLine(line);
        foreach (Transform child in go.transform) print(child.gameObject, depth + 1);
    }
}
