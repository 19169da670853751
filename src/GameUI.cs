/*
 * A game-screen view holding button and sprite references; its only logic keeps an open flag in
 * step with the Animator's open parameter.
 */
using DG.Tweening;
using SolsaVia;
using UnityEngine;
using UnityEngine.UI;

public class GameUI : SXUIBaseView
{
    public SXButtonScale TipBtn;
    public SXButtonScale StoryBtn;
    public SXButtonScale StoryBtn2;
    public SXButtonScale MenuBtn;
    public GameObject StageBtnBox;
    public SXButtonScale PreStageBtn;
    public SXButtonScale NextStageBtn;
    public Text LevelTxt;
    public Sprite TipLight;
    public Sprite Default;
    
    private bool open;

    public void setAnimatorBool()
    {
        // Each call flips the flag and the parameter together; resetBool forces both back to
        // false.
        if (!open)
        {
            gameObject.GetComponent<Animator>().SetBool("open",true);
            open = true;
        }
        else
        {
           gameObject.GetComponent<Animator>().SetBool("open",false);
           open = false;
        }
    }

    public void resetBool()
    {
        gameObject.GetComponent<Animator>().SetBool("open",false);
        open = false;
    }
}
