/*
 * Spawns places the object at a random x from -13 to 12 and at y -4, since the int range excludes
 * -3, and shows its sprite. Spawn hides the sprite for 30 real-time seconds and then places the
 * object again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class istiritye : MonoBehaviour
{
    void Awake()
    {
        Spawns();
    }

    public void Spawns()
    {
        transform.position = new Vector3(Random.Range(-13, 13), Random.Range(-4, -3), transform.position.z);
        gameObject.GetComponent<SpriteRenderer>().enabled = true;
    }
    public IEnumerator Spawn()
    {
        gameObject.GetComponent<SpriteRenderer>().enabled = false;
        yield return new WaitForSecondsRealtime(30);
        Spawns();
    }
}
