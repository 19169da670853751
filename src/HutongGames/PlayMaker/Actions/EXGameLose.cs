/*
 * PlayMaker action that ends the level as a loss. It cancels any drag, blocks input, optionally
 * hands a sprite to the lose panel, shows that panel and broadcasts GameOver, then finishes.
 */
using SolsaVia;
using UnityEngine;
using UnityEngine.EventSystems;

namespace HutongGames.PlayMaker.Actions
{
   [ActionCategory("EscapeX")]
   public class EXGameLose : FsmStateAction
   {
        [ObjectType(typeof(Sprite))]
        public FsmObject sprite;

        public override void OnEnter()
        {
            DragManager.SP.ForceDestroy();

            // Disabling the main camera's 2D raycaster stops pointer events on scene objects. A
            // camera without one is left as it is.
            Physics2DRaycaster mainPhysics2DRaycaster = SXDirector.SP.MainCamera.GetComponent<Physics2DRaycaster>();

            if (mainPhysics2DRaycaster)
            {
                mainPhysics2DRaycaster.enabled = false;
            }

            // false here means touch is not allowed, matching EXTouchBan, which sends !Ban.
            SXEventManager.SP.ExecuteEvent(EXEvent.GameTouchBan, false);

            // The sprite is posted as panel user data before the show request, and only when one
            // is set.
            if (sprite.Value!=null)
                SXEventManager.SP.ExecuteEvent(SXUIEvent.UIUserData, EXUIConfig.GameLosePanel, sprite.Value);

            SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, EXUIConfig.GameLosePanel);

            SXEventManager.SP.ExecuteEvent(EXEvent.GameOver);

            Finish();
        }

    }
}
