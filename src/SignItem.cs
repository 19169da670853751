/*
 * One day node in the sign-in list. Init greys it and shows the day and count, IsCurDay marks it
 * current, and IsPass marks it done.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 签到节点配置
/// </summary>
public class SignItem : MonoBehaviour
{
    [SerializeField]
    GameObject PassObj;

    [SerializeField]
    Image img;

    [SerializeField]
    GameObject SignObj;

    [SerializeField]
    Text tlNum;

    [SerializeField]
    Text dayNum;

    private int tlnum;

    private void Awake()
    {
        // Both markers start hidden, so only Init and the state methods reveal them.
        PassObj.SetActive(false);
        SignObj.SetActive(false);
    }
    /// <summary>
    /// 初始化节点
    /// </summary>
    public void Init(bool isPass, int tl, string day)
    {
        img.color = Color.grey;
        tlnum = tl;
        dayNum.text = day;
        // A passed node skips writing the count text, though tlnum is still stored.
        if (isPass)
        {
            IsPass();
        }
        else
            tlNum.text = tl+"";
    }
    /// <summary>
    /// 节点挑战中
    /// </summary>
    public void IsCurDay()
    {
        SignObj.SetActive(true);
        img.color = Color.white;
    }
    /// <summary>
    /// 节点已完成
    /// </summary>
    public void IsPass()
    {
        img.color = Color.white;
        PassObj.SetActive(true);
        SignObj.SetActive(false);
    }

    public int GetTlNum => tlnum;
    
}
