/*
 * Every BaloncukSSure real-time seconds it creates a copy of Baloncuk at y -6.7 and z -5, near the
 * player's x.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Spawn : MonoBehaviour
{
    public Transform Player;
    public GameObject Baloncuk;
    public float BaloncukSSure;
    public GameObject Dost;
    public int DostSure;
    bool baloncukBekliyor;
    
    private void Update()
    {

        if (!baloncukBekliyor)
        {
            StartCoroutine(BaloncukSpawn());
            // The coroutine has already made its copy before its first yield; it sets the flag
            // back only after its wait, so one spawn cycle is pending at a time.
            baloncukBekliyor = !baloncukBekliyor;
     
        }
        

    }

    IEnumerator BaloncukSpawn()
    {
        Instantiate(Baloncuk, new Vector3(Player.position.x + Random.Range(7, -7), -6.7f, -5), Baloncuk.transform.rotation);
        yield return new WaitForSecondsRealtime(BaloncukSSure);
        baloncukBekliyor = !baloncukBekliyor;
    }

}
