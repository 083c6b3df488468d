/*
 * Each frame copies Player state into the text fields: kilo into kiloText and Your, and Can as a
 * whole number with an X suffix. It also shows the oyster countdown, which reads 0 once the game
 * is over, and the best score stored under the PlayerPrefs key Score.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI : MonoBehaviour
{
    
    Player PlayerScript;
    public Text kiloText;
    public Text CanText;
    public Text Sureist;
    public Text High;
    public Text Your;

    private void Awake()
    {
        PlayerScript = GameObject.Find("Player").GetComponent<Player>();

    }
   

    void Update()
    {
        kiloText.text = PlayerScript.kilo.ToString();
        CanText.text = ((int)PlayerScript.Can).ToString() + "X";
        if(PlayerScript.oyunbitti)
        {
            Sureist.text = "0";
        }
        else
        {
            Sureist.text = PlayerScript.istiridyesuresi.ToString();
        }
        

        Your.text = PlayerScript.kilo.ToString();
        High.text = PlayerPrefs.GetInt("Score").ToString();
        
    }

}
