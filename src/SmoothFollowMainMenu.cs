/*
 * Eases toward the current target each frame, covering 1/15 of the gap at 30 fps. switchTarget
 * steps to the next target and stops at the last.
 */
using UnityEngine;

public class SmoothFollowMainMenu : MonoBehaviour
{
    public Transform[] targets;
    public float smooth = 2f;
    private int current;

    void Update()
    {
        transform.position = Vector3.Lerp(transform.position, targets[current].position, smooth * Time.deltaTime);
    }

    public void switchTarget()
    {
        if (current < targets.Length - 1)
        {
            current++;
        }
    }
}
