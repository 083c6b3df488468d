/*
 * Moves the object up at YHizi and sideways at YanHizi per second, reversing YanHizi every YanSure
 * real-time seconds so the path zigzags. Awake gives it a random x and y scale of 0.04 to 0.08 and
 * destroys it after 12 real-time seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Boloncuk : MonoBehaviour
{
    public float YHizi;
    public float YanMesafe;
    public float YanHizi;
    public float YanSure;
    bool Degisiyor;
    private void Awake()
    {
        StartCoroutine(Destroy());
        float value = Random.Range(0.04f, 0.08f);
        transform.localScale = new Vector3(value, value, transform.localScale.z);
    }
    void Update()
    {
        transform.Translate(YanHizi * Time.deltaTime, YHizi * Time.deltaTime, 0);

        // Degisiyor stays true until Degis finishes its wait, so only one reversal is pending at a
        // time.
        if (!Degisiyor)
        {
            Degisiyor = true;
            StartCoroutine(Degis());
        }
        
    }

    IEnumerator Degis()
    {
        YanHizi *= -1;
        yield return new WaitForSecondsRealtime(YanSure);
        Degisiyor = false;

    }

    IEnumerator Destroy()
    {
        yield return new WaitForSecondsRealtime(12);
        Destroy(gameObject);
    }

}
