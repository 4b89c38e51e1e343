/*
 * This mirrors PlayerOneController with the roles swapped: it freezes the body while it overlaps
 * an Obstacle1 collider and is tagged Player2, and clears all constraints otherwise.
 */
using System;
using UnityEngine;

[Obsolete]
public class PlayerTwoController : MonoBehaviour
{
	private Rigidbody2D rb;

	void Start()
	{
		rb = GetComponent<Rigidbody2D>();
	}

	void Update()
	{
		Collider2D[] hitColliders = new Collider2D[1];
		ContactFilter2D contactFilter2D = new ContactFilter2D();
		contactFilter2D.SetLayerMask(LayerMask.GetMask("Obstacle1"));

		// The returned overlap count, not the buffer contents, decides the branch.
		if (Physics2D.OverlapCollider(GetComponent<Collider2D>(), contactFilter2D, hitColliders) > 0)
		{
			if (CompareTag("Player2"))
			{
				// Erstes Objekt in Kollision
				rb.constraints = RigidbodyConstraints2D.FreezePosition;
			}
			else if (CompareTag("Player1"))
			{
				// Zweites Objekt in Kollision
				rb.constraints = RigidbodyConstraints2D.None;
			}
		}
		else
		{
			rb.constraints = RigidbodyConstraints2D.None;
		}
	}
}
