/*
 * Shows the shadow plane only while the front-left wheel touches ground, checking on every fourth
 * frame; Start takes the car controller from this same object.
 */
using UnityEngine;

public class ShadowControler : MonoBehaviour
{

    public RCC_CarControllerV3 playerCarRcc;
    public GameObject shadowPlaner;
    void Start()
    {
        playerCarRcc = gameObject.GetComponent<RCC_CarControllerV3>();
    }
        
    void Update()
    {
        if (Time.frameCount % 4 == 0)
        {
            if (playerCarRcc.FrontLeftWheelCollider.isGrounded)
            {
                shadowPlaner.SetActive(true);
            }
            else
            {
                shadowPlaner.SetActive(false);
            }
    }
    }
}
