/*
 * Each physics step moves the camera's x a TakipHizi fraction of the way to Balik's x, leaving y
 * and z fixed.
 */
using UnityEngine;

public class Kamera : MonoBehaviour
{


    public Transform Balik;
    public float TakipHizi;



    public void FixedUpdate()
    {
        transform.position = new Vector3(Mathf.Lerp(transform.position.x, Balik.position.x, TakipHizi), transform.position.y, transform.position.z);
    }




}
