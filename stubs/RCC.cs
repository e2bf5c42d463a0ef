// Stand-in for the Realistic Car Controller asset (vehicle physics): only the members the scripts call.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public float minEngineSoundPitch = 0.75f;
    public bool repairNow;
    public WheelCollider FrontLeftWheelCollider;
}

public class RCC_AICarController : MonoBehaviour
{
}

public class RCC_Camera : MonoBehaviour
{
    public GameObject playerCar;

    public void SetCameraTarget()
    {
        playerCar = GameObject.FindGameObjectWithTag("Player");
    }
}
