/*
 * Makes a Button open a URL when clicked; the URL comes from ChannelLink, which reads the "Key1"
 * entry of a string dictionary.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SXChannel;

public class RateOpenUrlScript : MonoBehaviour, IChannelLink
{
    Button m_Btn;
    string m_URL;
    void Start()
    {
        m_Btn = this.gameObject.GetComponent<Button>();
        m_Btn.onClick.AddListener(onClickBtn);
    }
    void onClickBtn()
    {
        // m_URL stays null until ChannelLink has run.
        Application.OpenURL(m_URL);
    }

    public void ChannelLink(object obj)
    {
        Dictionary<string, string> cinfo = obj as Dictionary<string, string>;
        // Throws if obj is not a Dictionary<string, string> (the cast yields null) or has no
        // "Key1" entry.
        m_URL = cinfo["Key1"];
    }
}
