// Stands in for the maker's framework (SolsaVia/SunX): the UI table, views, controllers and the UI manager.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SolsaVia;
using Object = UnityEngine.Object;

public class SXUIVo : ITabItemWith1Key<int>
{
    public int UIID;
    public string Prefab;
    public string Ctrl;

    public int GetKey1()
    {
        return UIID;
    }
}

namespace SolsaVia
{
    public class SXUIEvent
    {
        public const string UIShow = "UIShow";
        public const string UIHide = "UIHide";
        public const string UIDestory = "UIDestory";
        public const string UIUserData = "UIUserData";
    }

    public class SXUIBaseView : MonoBehaviour
    {
        public Button CloseBtn;
        internal int m_UIID = -1;

        protected virtual void Awake()
        {
            if (CloseBtn)
            {
                CloseBtn.onClick.AddListener(CloseView);
            }
        }

        public virtual void Show()
        {
            gameObject.SetActive(true);
        }

        public virtual void CloseView()
        {
            SXEventManager.SP.ExecuteEvent(SXUIEvent.UIHide, m_UIID);
        }
    }
}

interface ISXUICtrl
{
    object UserData { set; }
    void DoCreate(GameObject go);
    void DoShow();
    void DoHide();
    void DoDestroy();
}

public class SXUICtrlTemplate<TView> : ISXUICtrl where TView : SXUIBaseView
{
    protected TView m_view;
    protected SXUIVo m_uivo;
    protected object m_userData;

    public SXUICtrlTemplate(SXUIVo vo)
    {
        m_uivo = vo;
    }

    protected virtual void created() { }
    protected virtual void showed() { }
    protected virtual void hided() { }
    protected virtual void destoryed() { }

    public void Hide()
    {
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIHide, m_uivo.UIID);
    }

    object ISXUICtrl.UserData
    {
        set { m_userData = value; }
    }

    void ISXUICtrl.DoCreate(GameObject go)
    {
        m_view = go.GetComponent<TView>();
        m_view.m_UIID = m_uivo.UIID;
        created();
    }

    void ISXUICtrl.DoShow()
    {
        m_view.Show();
        showed();
    }

    void ISXUICtrl.DoHide()
    {
        if (m_view && m_view.gameObject.activeSelf)
        {
            m_view.gameObject.SetActive(false);
            hided();
        }
    }

    void ISXUICtrl.DoDestroy()
    {
        destoryed();
        if (m_view)
        {
            Object.Destroy(m_view.gameObject);
        }
    }
}

public class SXUIManager : CCfg1KeyMgrTemplate<SXUIManager, int, SXUIVo>
{
    Dictionary<int, ISXUICtrl> m_Ctrls = new Dictionary<int, ISXUICtrl>();
    Dictionary<int, object> m_UserData = new Dictionary<int, object>();
    RectTransform m_Root;

    public RectTransform UIRoot
    {
        get
        {
            if (!m_Root)
            {
                GameObject go = new GameObject("UIRoot", typeof(RectTransform));
                Object.DontDestroyOnLoad(go);
                m_Root = go.transform as RectTransform;
                m_Root.sizeDelta = new Vector2(720, 1280);
            }
            return m_Root;
        }
    }

    public override bool Init(TextAsset text)
    {
        SXEventManager.SP.RemoveAllEvent(this);
        SXEventManager.SP.AddEvent(SXUIEvent.UIShow, onShow, this);
        SXEventManager.SP.AddEvent(SXUIEvent.UIHide, onHide, this);
        SXEventManager.SP.AddEvent(SXUIEvent.UIDestory, onDestory, this);
        SXEventManager.SP.AddEvent(SXUIEvent.UIUserData, onUserData, this);
        return base.Init(text);
    }

    public void HideAll()
    {
        foreach (ISXUICtrl ctrl in new List<ISXUICtrl>(m_Ctrls.Values))
        {
            ctrl.DoHide();
        }
    }

    void onShow(string tag, params object[] args)
    {
        int id = (int)args[0];
        SXUIVo vo = GetConfig(id);
        if (vo == null)
        {
            return;
        }
        ISXUICtrl ctrl;
        if (!m_Ctrls.TryGetValue(id, out ctrl))
        {
            GameObject go = Object.Instantiate(Resources.Load<GameObject>(vo.Prefab), UIRoot, false);
            ctrl = makeCtrl(vo);
            m_Ctrls[id] = ctrl;
            object data;
            if (m_UserData.TryGetValue(id, out data))
            {
                ctrl.UserData = data;
                m_UserData.Remove(id);
            }
            ctrl.DoCreate(go);
        }
        ctrl.DoShow();
    }

    void onHide(string tag, params object[] args)
    {
        ISXUICtrl ctrl;
        if (m_Ctrls.TryGetValue((int)args[0], out ctrl))
        {
            ctrl.DoHide();
        }
    }

    void onDestory(string tag, params object[] args)
    {
        ISXUICtrl ctrl;
        if (m_Ctrls.TryGetValue((int)args[0], out ctrl))
        {
            m_Ctrls.Remove((int)args[0]);
            ctrl.DoDestroy();
        }
    }

    void onUserData(string tag, params object[] args)
    {
        int id = (int)args[0];
        ISXUICtrl ctrl;
        if (m_Ctrls.TryGetValue(id, out ctrl))
        {
            ctrl.UserData = args[1];
        }
        else if (GetConfig(id) != null)
        {
            m_UserData[id] = args[1];
        }
    }

    static ISXUICtrl makeCtrl(SXUIVo vo)
    {
        if (string.IsNullOrEmpty(vo.Ctrl))
        {
            return new SXUICtrlTemplate<SXUIBaseView>(vo);
        }
        foreach (System.Reflection.Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
        {
            Type type = asm.GetType(vo.Ctrl);
            if (type != null)
            {
                return (ISXUICtrl)Activator.CreateInstance(type, vo);
            }
        }
        throw new Exception("No UI controller class " + vo.Ctrl);
    }
}
