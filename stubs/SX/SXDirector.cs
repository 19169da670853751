// Stands in for the maker's framework (SolsaVia/SunX): director, input ban, audio bookkeeping and the close-only dialog.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using SolsaVia;
using Object = UnityEngine.Object;

public class SXDirector : SXSingleton<SXDirector>
{
    public const string Application_EnterForeground = "Application_EnterForeground";
    public static Action EscapeButtonMethod;

    public float UIScale = 1;
    public SXInputModule SXInputModule = new SXInputModule();
    SXDirectorBehaviour m_Behaviour;

    static SXDirector()
    {
        Engine.Resetting += () => EscapeButtonMethod = null;
    }

    public Camera MainCamera
    {
        get
        {
            Camera camera = Camera.main;
            if (!camera)
            {
                GameObject go = new GameObject("Main Camera");
                camera = go.AddComponent<Camera>();
                go.AddComponent<Physics2DRaycaster>();
            }
            return camera;
        }
    }

    public void StartCoroutine(IEnumerator routine)
    {
        if (!m_Behaviour)
        {
            GameObject go = new GameObject("SXDirector");
            Object.DontDestroyOnLoad(go);
            m_Behaviour = go.AddComponent<SXDirectorBehaviour>();
        }
        m_Behaviour.StartCoroutine(routine);
    }

    public void LoadScene(string name)
    {
        SXUIManager.SP.HideAll();
        SceneManager.LoadScene(name);
        // every scene has its main camera, which takes taps on scene objects
        MainCamera.enabled = true;
    }
}

class SXDirectorBehaviour : MonoBehaviour
{
}

public class SXAudioManager : SXSingleton<SXAudioManager>
{
    public List<(AudioClip clip, bool loop)> Playing = new List<(AudioClip clip, bool loop)>();
    public int MusicVolume = 100;

    public void PlaySound(AudioClip clip, bool loop)
    {
        if (clip != null)
        {
            Playing.Add((clip, loop));
        }
    }

    public void StopSound(AudioClip clip)
    {
        Playing.RemoveAll(p => p.clip == clip);
    }
}

namespace SolsaVia
{
    public class SXInputModule
    {
        public bool Ban
        {
            get { return Engine.InputBanned; }
            set { Engine.InputBanned = value; }
        }
    }
}

namespace SunX
{
    public class SXDialogManager : SXSingleton<SXDialogManager>
    {
        public void ShowDialogClose(string title, string text, string closeText, Action callback)
        {
            GameObject dialog = new GameObject("Dialog", typeof(RectTransform));
            dialog.transform.SetParent(SXUIManager.SP.UIRoot, false);
            addText(dialog.transform, "Title", title);
            addText(dialog.transform, "Text", text);
            GameObject close = new GameObject("Close", typeof(RectTransform));
            close.transform.SetParent(dialog.transform, false);
            addText(close.transform, "Text", closeText);
            close.AddComponent<Button>().onClick.AddListener(() =>
            {
                Object.Destroy(dialog);
                if (callback != null)
                {
                    callback();
                }
            });
        }

        static void addText(Transform parent, string name, string text)
        {
            GameObject go = new GameObject(name, typeof(RectTransform));
            go.transform.SetParent(parent, false);
            go.AddComponent<Text>().text = text;
        }
    }
}
