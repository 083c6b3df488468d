/*
 * Drives an enemy that swims along its local x axis and resizes itself each frame to the player's
 * scale plus a margin. It shows Ac and hides Kapa when the distance to PlayerTransform is under
 * SaldiriMesafesi, and does the reverse otherwise. Once closer than 2 units it stops turning
 * toward the player. Past 41 units it is put back at a start point and starts turning toward the
 * player again. The pirana flag mirrors its direction and start side.
 */
using UnityEngine;

public class Dusman : MonoBehaviour
{
    public int boyut;
    Player PlayerScript;
    public Transform PlayerTransform;
    public GameObject Ac;
    public GameObject Kapa;
    public float Mesafe;
    public float Hizi;
    public bool Saldiri;
    public float SaldiriMesafesi;
    public bool pirana;
    
    void Awake()
    {
        Saldiri = true;
        PlayerScript = GameObject.Find("Player").GetComponent<Player>();
        
    }

    // Update is called once per frame
    void Update()
    {
        if (pirana)
        {
            transform.localScale = new Vector3(PlayerScript.transform.localScale.x + 0.3f, PlayerScript.transform.localScale.x + 0.3f, PlayerScript.transform.localScale.x + 0.3f);
        }
        else
        {
            transform.localScale = new Vector3(PlayerScript.transform.localScale.x +0.5f, PlayerScript.transform.localScale.x + 0.5f , PlayerScript.transform.localScale.x + 0.5f);
        }
        Mesafe = Vector3.Distance(transform.position, PlayerTransform.position);

        if (!pirana)
        {
            // Translate works in local space, so this follows the facing set below: a non-pirana
            // enemy's right points away from the player, and moving along -right carries it toward
            // the player.
            transform.Translate(-Hizi * Time.deltaTime, 0, 0);
        }
        else
        {
            transform.Translate(Hizi * Time.deltaTime, 0, 0);
        }
        

        if (Mesafe < SaldiriMesafesi)
        {
            Ac.SetActive(true);
            Kapa.SetActive(false);
        }
        else
        {
            Ac.SetActive(false);
            Kapa.SetActive(true);
        }
        if (Mesafe < 2)
        {

            Saldiri = false;
        }
        // Example: a non-pirana enemy 45 units away is moved to x = 40 and Saldiri is set back to
        // true.
        if (Mesafe > 41)
        {
            if (!pirana)
                transform.position = new Vector3(40, 0, 0);
            else
                transform.position = new Vector3(-25, 0, 0);
            Saldiri = true;
        }
        if (Saldiri)
        {

            if (!pirana)
                transform.right = -(PlayerTransform.position - transform.position);
            else
                transform.right = PlayerTransform.position - transform.position;
        }





    }
}
