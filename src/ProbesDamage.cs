/*
 * Damages any Enemy- or Player-tagged body that hits this hazard, then plays an effect chosen by
 * the hazard's own tag: a Drum activates its explosion object and a WoodBox swaps in its broken
 * pieces. A two-second cooldown stops repeated contacts from stacking damage.
 */
using UnityEngine;
using System.Collections;

public class ProbesDamage : MonoBehaviour
{

    GameObject Player;
    public GameObject Explosion;
    bool isCollision;
    public float damage = 5.0f;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter(Collision collision)
    {
        // The hit object must carry a HealthScript for the damage call to work.
        if ((collision.gameObject.tag == "Enemy" || collision.gameObject.tag == "Player") && !isCollision)
        {
 
            isCollision = true;
            print("Collision enter with player ");
            collision.gameObject.GetComponent<HealthScript>().Damage(damage);
            if (gameObject.tag == "Drum")
            {
                Explosion.SetActive(true);
            }
            else if (gameObject.tag == "WoodBox")
            {
                StartCoroutine(Box_BreakingEffect());
                StartCoroutine(Disable_Box_piece());
            }
            StartCoroutine(CollisionEnable());
        }
    }

    /// <summary>
    /// After 0.2 s, child 1 is hidden and child 0 is shown, so the box needs its broken pieces at
    /// index 0 and the intact mesh at index 1; Disable_Box_piece hides the pieces after seven
    /// seconds.
    /// </summary>
    IEnumerator Box_BreakingEffect()
    {
        yield return new WaitForSeconds(0.2f);
        transform.GetChild(1).gameObject.SetActive(false);
        transform.GetChild(0).gameObject.SetActive(true);
        StopCoroutine(Box_BreakingEffect());
    }

    IEnumerator HideGameObject()
    {
        yield return new WaitForSeconds(3.0f);
        gameObject.SetActive(false);
    }

    IEnumerator CollisionEnable()
    {
        yield return new WaitForSeconds(2.0f);
        isCollision = false;
        StopCoroutine(CollisionEnable());
    }

    IEnumerator Disable_Box_piece()
    {
        yield return new WaitForSeconds(7);
        transform.GetChild(0).gameObject.SetActive(false);
        StopCoroutine(Disable_Box_piece());
    }

}
