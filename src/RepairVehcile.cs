/*
 * When ondownRepair is called, sets repairNow on the car controller of the object tagged Player.
 */
using UnityEngine;

public class RepairVehcile : MonoBehaviour {

    public GameObject Vehicle;
    public RCC_CarControllerV3 rccControlerScript;

    public void ondownRepair()
    {
         GameObject.FindGameObjectWithTag("Player").GetComponent<RCC_CarControllerV3>().repairNow = true;
    }

    public void OnUpReapiar()
    {
    }
}
