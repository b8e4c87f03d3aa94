/*
 * Destroys any object whose trigger contact with this boundary ends.
 */
using UnityEngine;

public class DestroyBoundary : MonoBehaviour
{
    void OnTriggerExit2D(Collider2D other)
    {
        Destroy(other.gameObject);
    }
}
