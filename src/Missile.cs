/*
 * Moves a missile upward at 50 units per second and removes it after five seconds.
 */
using UnityEngine;

[System.Serializable]
public class Missile : MonoBehaviour
{
    public virtual void Start()
    {
        UnityEngine.Object.Destroy(gameObject, 5);
    }
	
    public virtual void Update()
    {
        transform.Translate(Vector3.up * 50 * Time.deltaTime);
    }
}
