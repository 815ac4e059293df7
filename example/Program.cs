// The start: plays the Unity engine's part for the three scenes. It builds a scene's objects,
// calls Start and Update, and turns typed button names into clicks (see README.md).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    static readonly Dictionary<string, Type> Scenes = new Dictionary<string, Type>
    {
        ["TitleScene"] = typeof(TitleManager),
        ["GameScene"] = typeof(GameManager),
        ["LastScene"] = typeof(LastManager),
    };

    // What the scenes start with hidden, as Unity's scene files hold it; all else starts shown.
    static readonly string[] Hidden =
    {
        "StoryScreen", "StoryScreen2", "SetumeiScreen",
        "ButtonMessage", "Filter", "Buttonnext", "StageEndButton",
        "gyunyu", "tessyu", "resheet", "otiba", "huton", "sitai",
        "ryuboku", "touki", "kinzoku", "kami", "akikan", "nama",
        "Filternext", "Filterthird", "Filterfourth", "Filterfifth", "Filtersix",
    };

    // The objects whose Text the scripts read.
    static readonly string[] Texts = { "Timer", "ButtonMessageText", "currentscore", "HukidasiText", "NumberText" };

    static string sceneName;
    static MonoBehaviour manager;
    static FieldInfo[] fields;

    public static void Main()
    {
        Load("TitleScene");
        string line;
        while (!Application.QuitRequested && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            MethodInfo click = manager.GetType().GetMethod(line,
                BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);
            if (click != null)
            {
                click.Invoke(manager, null);
                Frames(1);
            }
            else if (int.TryParse(line, out int frames) && frames >= 0)
            {
                Frames(frames);
            }
            else
            {
                Console.WriteLine("no button calls " + line);
                continue;
            }
            Console.WriteLine(State());
        }
    }

    static void Load(string name)
    {
        sceneName = name;
        manager = (MonoBehaviour)Activator.CreateInstance(Scenes[name]);
        fields = Scenes[name].GetFields().Where(f => f.FieldType == typeof(GameObject)).ToArray();
        foreach (FieldInfo field in fields)
        {
            GameObject gameObject = new GameObject(field.Name);
            if (Texts.Contains(field.Name))
            {
                gameObject.AddComponent<Text>();
            }
            gameObject.SetActive(!Hidden.Contains(field.Name));
            field.SetValue(manager, gameObject);
        }
        Call("Start");
    }

    // One frame is one Update; a scene asked for during a frame is loaded after it.
    static void Frames(int count)
    {
        for (int i = 0; i < count && !Application.QuitRequested; i++)
        {
            Call("Update");
            if (SceneManager.RequestedScene != null)
            {
                Load(SceneManager.RequestedScene);
                SceneManager.RequestedScene = null;
            }
        }
    }

    static void Call(string method)
    {
        manager.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(manager, null);
    }

    // The scene's name, then each shown object with its text and its moved x position.
    static string State()
    {
        List<string> shown = new List<string> { sceneName };
        foreach (FieldInfo field in fields)
        {
            GameObject gameObject = (GameObject)field.GetValue(manager);
            if (!gameObject.activeSelf)
            {
                continue;
            }
            string item = gameObject.name;
            string text = gameObject.GetComponent<Text>()?.text;
            if (text != null)
            {
                item += "=" + text;
            }
            if (gameObject.transform.localPosition.x != 0)
            {
                item += "@" + gameObject.transform.localPosition.x;
            }
            shown.Add(item);
        }
        return string.Join(" ", shown);
    }
}
