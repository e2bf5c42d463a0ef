/*
 * Drives the menu car: on its first collision, AI control is switched off, the idle engine pitch
 * drops and the main camera switches target three seconds later. If Constant.Isnext is set at
 * start, the same hand-off happens at once, the other car is hidden and the menu animator starts.
 */
using UnityEngine;
using System.Collections;

public class MainMenu3D : MonoBehaviour
{
    public GameObject AnotherCar;
    private GameObject Menu;
    private bool isCollision;

    // Use this for initialization
    void Start()
    {
        Menu = GameObject.FindGameObjectWithTag("Menu");
        if (Constant.Isnext)
        {
            gameObject.GetComponent<RCC_AICarController>().enabled = false;
            gameObject.GetComponent<RCC_CarControllerV3>().minEngineSoundPitch = 0.35f;
            Camera.main.GetComponent<SmoothFollowMainMenu>().switchTarget();
            AnotherCar.SetActive(false);
            Menu.GetComponentInChildren<Animator>().enabled = true;
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        // The flag latches, so only the first contact starts the hand-off and later collisions are
        // ignored.
        if (!isCollision)
        {
            isCollision = true;
            gameObject.GetComponent<RCC_AICarController>().enabled = false;
            gameObject.GetComponent<RCC_CarControllerV3>().minEngineSoundPitch = 0.35f;
            StartCoroutine(StartCameraRotation());
        }
    }

    IEnumerator StartCameraRotation()
    {
        yield return new WaitForSeconds(3);
        Camera.main.GetComponent<SmoothFollowMainMenu>().switchTarget();
    }
}
