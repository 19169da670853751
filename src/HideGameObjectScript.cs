/*
 * Deactivates its own GameObject as soon as Start runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class HideGameObjectScript : MonoBehaviour
{
    void Start()
    {
        this.gameObject.SetActive(false);
    }
}
