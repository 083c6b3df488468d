/*
 * Shows stages from Yosunlar, which needs at least four entries. Index 3 is turned on in Awake and
 * again whenever an object tagged Kamera leaves this trigger. Player calls Yedi with its size
 * tier, and Yedi switches the display to stage 2, 1 or 0 and plays sound 0. Each switch hides
 * every entry before showing the chosen one.
 */
using UnityEngine;

public class Yosun : MonoBehaviour
{
    public GameObject[] Yosunlar;
    public Sesler SesScript;
    private void Awake()
    {
        Yosunlar[3].SetActive(true);
        SesScript = GameObject.Find("Sesler").GetComponent<Sesler>();
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Kamera")
        {
            // Hides every stage and then shows index 3, so the plant is reset each time the Kamera
            // object leaves its trigger.
            for(int i = 0; i< Yosunlar.Length ; i++)
            {
                Yosunlar[i].SetActive(false);
            }
            Yosunlar[3].SetActive(true);
        }
    }
    /// <summary>
    /// balikBoyut is the player's size tier: tier 0 leaves stage 2, tier 1 stage 1, tier 2 stage 0.
    /// </summary>
    public void Yedi(int balikBoyut)
    {
        Debug.Log(balikBoyut);
        if( balikBoyut== 0)
        {
            // If this stage is already shown, Yedi does nothing, so repeated contact does not
            // replay the sound.
            if (!Yosunlar[2].activeSelf)
            {
                SesScript.SesCal(0);
                for (int i = 0; i < Yosunlar.Length; i++)
                {
                    Yosunlar[i].SetActive(false);
                }
                Yosunlar[2].SetActive(true);
            }
        }
        else if( balikBoyut== 1)
        {
            if (!Yosunlar[1].activeSelf)
            {
                SesScript.SesCal(0);
                for (int i = 0; i < Yosunlar.Length; i++)
                {
                    Yosunlar[i].SetActive(false);
                }
                Yosunlar[1].SetActive(true);
            }
        }
        else
        {
            if (!Yosunlar[0].activeSelf)
            {
                SesScript.SesCal(0);
                for (int i = 0; i < Yosunlar.Length; i++)
                {
                    Yosunlar[i].SetActive(false);
                }
                Yosunlar[0].SetActive(true);
            }
        }
        
    }
}
