/*
 * PlayMaker action that loads an AudioClip from Resources by ID and asks SXAudioManager to stop
 * it. An ID with no matching clip ends the action without calling the manager.
 */
using SolsaVia;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("EscapeX")]
	public class EXAudioIDStop : FsmStateAction
	{
        public FsmString audioID;
        public override void OnEnter()
        {
            // The ID is appended directly to EXConfig.AudioRootPath, with no separator added.
            AudioClip clip = Resources.Load<AudioClip>(EXConfig.AudioRootPath + audioID.Value);
            if (clip == null)
            {
                Finish();
                return;
            }
            SXAudioManager.SP.StopSound(clip);

            Finish();
        }
    }
}
