/*
 * Lowers health by each damage amount and clamps it at zero, so 100 less 105 gives 0.
 */
using UnityEngine;

public class HealthScript : MonoBehaviour
{
    public float health = 100f;

    public void Damage(float amount)
    {
        health -= amount;
        if (health < 0f)
        {
            health = 0f;
        }
    }
}
