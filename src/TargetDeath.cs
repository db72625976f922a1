using UnityEngine;
public class TargetDeath : MonoBehaviour
{
    Animator anim;
    /// <summary>
    /// These trigger names must match the triggers defined in the Animator controller.
    /// </summary>
    string[] DeathTriggerName = new string[7]{"Death1","Death2","Death3","Death4","Death5","Death6","Death7"};
    private void OnEnable() {
        anim = GetComponent<Animator>();
        // Integer Random.Range excludes the upper bound, so this picks from every index.
        anim.SetTrigger(DeathTriggerName[Random.Range(0,DeathTriggerName.Length)]);
    }
}
