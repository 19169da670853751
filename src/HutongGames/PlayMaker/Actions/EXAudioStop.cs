using SolsaVia;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// PlayMaker action that stops the given AudioClip through SXAudioManager and finishes on
    /// entry.
    /// </summary>
    [ActionCategory("EscapeX")]
    public class EXAudioStop : FsmStateAction
    {
        [ObjectType(typeof(AudioClip))]
        public FsmObject audioClip;
        public override void OnEnter()
        {
            // A value that is not an AudioClip is passed on as null by the as cast.
            SXAudioManager.SP.StopSound(audioClip.Value as AudioClip);
            Finish();
        }
    }
}
