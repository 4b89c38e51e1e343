/*
 * Each frame, this freezes the body's position while it overlaps an Obstacle2 collider and is
 * tagged Player1. Any other tag, or no overlap, clears the constraints.
 */
using System;
using UnityEngine;

[Obsolete]
public class PlayerOneController : MonoBehaviour
{
    private Rigidbody2D rb;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        // A one-slot buffer is enough because only whether any overlap exists matters, not which
        // collider.
        Collider2D[] hitColliders = new Collider2D[1];
        ContactFilter2D contactFilter2D = new ContactFilter2D();
        contactFilter2D.SetLayerMask(LayerMask.GetMask("Obstacle2"));

        if (Physics2D.OverlapCollider(GetComponent<Collider2D>(), contactFilter2D, hitColliders) > 0)
        {
            if (CompareTag("Player1"))
            {
                // Erstes Objekt in Kollision
                rb.constraints = RigidbodyConstraints2D.FreezePosition;
            }
            else if (CompareTag("Player2"))
            {
                // Zweites Objekt in Kollision
                rb.constraints = RigidbodyConstraints2D.None;
            }
        }
        else
        {
            // Setting None clears every constraint on the body, rotation freezes included.
            rb.constraints = RigidbodyConstraints2D.None;
        }
    }
}
