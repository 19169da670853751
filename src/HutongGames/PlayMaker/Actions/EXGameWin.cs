/*
 * PlayMaker action that ends the level as a win. It cancels dragging, turns off scene raycasts and
 * touch, broadcasts LevelWin, optionally gives a sprite to the win panel, shows that panel and
 * finally broadcasts GameOver.
 */
using SolsaVia;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace HutongGames.PlayMaker.Actions
{
   [ActionCategory("EscapeX")]
   public class EXGameWin : FsmStateAction
   {
        [ObjectType(typeof(Sprite))]
        public FsmObject sprite;

        public override void OnEnter()
        {
            DragManager.SP.ForceDestroy();

            // Only the main camera's Physics2DRaycaster is disabled. UI raycasting is left alone.
            Physics2DRaycaster mainPhysics2DRaycaster = SXDirector.SP.MainCamera.GetComponent<Physics2DRaycaster>();
            if (mainPhysics2DRaycaster)
            {
                mainPhysics2DRaycaster.enabled = false;
            }

            SXEventManager.SP.ExecuteEvent(EXEvent.GameTouchBan, false);

            // LevelWin is sent before the panel events, and GameOver comes last, after the panel
            // is requested.
            SXEventManager.SP.ExecuteEvent(EXEvent.LevelWin);

            if (sprite.Value != null)
                SXEventManager.SP.ExecuteEvent(SXUIEvent.UIUserData, EXUIConfig.GameWinPanel, sprite.Value);

            SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, EXUIConfig.GameWinPanel);

            SXEventManager.SP.ExecuteEvent(EXEvent.GameOver);
            Finish();
        }

    }
}
