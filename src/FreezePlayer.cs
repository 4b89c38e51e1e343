/*
 * Each frame, this freezes the body's position once two things hold: its collider overlaps a
 * freezeLayer collider whose tag differs from its own, and its centre point lies inside such a
 * collider.
 */
using System.Collections.Generic;
using UnityEngine;

public class FreezePlayer : MonoBehaviour
{
    private Rigidbody2D rb;
    public LayerMask freezeLayer;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        var otherColliders = new List<Collider2D>();
        var myColliders = new List<Collider2D>();

        var myCollider = GetComponent<Collider2D>();
        ContactFilter2D contactFilter2D = new ContactFilter2D();
        contactFilter2D.SetLayerMask(freezeLayer);
        Physics2D.OverlapCollider(myCollider, contactFilter2D, otherColliders);
        Physics2D.OverlapPoint(transform.position, contactFilter2D, myColliders);
        // Find returns null when no collider in the list has a different tag, and the check below
        // treats null as false.
        var otherPlayer = otherColliders.Find(c => c.tag != tag);
        var myObject = myColliders.Find(c => c.tag != tag);
        if (otherPlayer && myObject)
        {
            rb.constraints = RigidbodyConstraints2D.FreezePosition;
        }
    }

}
