/*
 * PlayMaker action that asks the bag to remove an item by broadcasting DeleteItem with the item ID
 * and the deleteAll flag, then finishes.
 */
using SolsaVia;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("EscapeX")]
    public class EXDeleteBagItem : FsmStateAction
    {
        [RequiredField]
        public FsmInt itemID;
        public FsmBool deleteAll;
        public override void OnEnter()
        {
          
            SXEventManager.SP.ExecuteEvent(EXEvent.DeleteItem,itemID.Value,deleteAll.Value);
            Finish();
        }
    }
}
