/*
 * One static stack of objects is shared by all scenes, and it survives scene loads.
 */
using UnityEngine;
using System.Collections.Generic;

public class BackStack
{
    public static Stack<GameObject> stack = new Stack<GameObject>();
}
