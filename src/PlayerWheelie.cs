/*
 * Each RotateOnAxis call sets rotate to true, and a coroutine clears it two seconds later;
 * overlapping calls each start their own timer.
 */
using UnityEngine;
using System.Collections;

public class PlayerWheelie : MonoBehaviour
{

    public bool rotate;
    
    void Update()
    {
        if (rotate)
        {
        }
    }
    public void RotateOnAxis()
    {
        rotate = true;
        StartCoroutine(ResetRotate());
    }

    IEnumerator ResetRotate()
    {
        yield return new WaitForSeconds(2);
        rotate = false;
    }
}
