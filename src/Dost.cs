using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Drifts in a random direction that is re-rolled every 1.5 to 2.5 seconds, sized to the player at
/// spawn.
/// </summary>
public class Dost : MonoBehaviour
{
    public float Hizi1;
    public float Hizi2;
    public float Sure;
    public float boyut;
    bool yonDegisiyor = false;
    void Start()
    {
        StartCoroutine(YonDegistir());
        // Matches the player's scale only once, at Start; later growth of the player is not
        // followed.
        boyut = GameObject.Find("Player").GetComponent<Player>().transform.localScale.x;
        transform.localScale = new Vector3(boyut, boyut, boyut);
    }

    void Update()
    {
        transform.Translate(Hizi1 * Time.deltaTime, Hizi2 * Time.deltaTime, 0);
        // yonDegisiyor stays true while YonDegistir waits, so only one direction change runs at a
        // time.
        if (!yonDegisiyor)
        {
            yonDegisiyor = true;
            Sure = Random.Range(1.5f, 2.5f);

            StartCoroutine(YonDegistir());
        }

    }
    IEnumerator YonDegistir()
    {
        Hizi1 = Random.Range(0.2f, 0.4f);
        Hizi2 = Random.Range(0.2f, 0.4f);

        // Random.Range with ints excludes the upper bound, so this multiplies by -1 or 0; a 0 is
        // rolled again as a positive speed.
        Hizi2 *= Random.Range(-1, 1);
        Hizi1 *= Random.Range(-1, 1);
        if (Hizi1 == 0)
        {
            Hizi1 = Random.Range(0.2f, 0.4f);
        }
        if (Hizi2 == 0)
        {
            Hizi2 = Random.Range(0.2f, 0.4f);
        }
        yield return new WaitForSecondsRealtime(Sure);
        yonDegisiyor = false;


    }

    public void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Sinir")
        {
            // Int Random.Range gives x in -15..14 and y in -1..5.
            transform.position = new Vector3(Random.Range(-15, 15), Random.Range(-1, 6), 0);
        }
    }
    
}
