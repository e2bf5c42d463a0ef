/*
 * Declares two private flags and no behaviour.
 */
using UnityEngine;

public class RotateObject : MonoBehaviour {

    bool coRoutineOnce,RotateLeft;
    
}
