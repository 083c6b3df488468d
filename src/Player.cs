/*
 * Runs the player character. Axis input moves it inside a clamped box. Space sets Kabuk, which
 * blocks movement and damage until Space is released. kilo grows from trigger contacts: Yosun
 * objects and +Balik add to it, scaled by PuanKatsayisi, and istiridye sets that factor to 2 for a
 * ten-second countdown. Each -Balik hit costs a life unless Kabuk is set; when Can drops below
 * zero the game freezes, Panel is shown and the best kilo is kept under the PlayerPrefs key Score.
 * UI reads kilo, Can, istiridyesuresi and oyunbitti from here.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Player : MonoBehaviour
{
    private Sprite sprite;

    private float scale;
    public float KapHizi;
    public int HareketYonu;
    public Animator animator;
    public bool Kabuk;

    /// <summary>
    /// Size tier 0, 1 or 2, raised from kilo in Update and passed to Yosun.Yedi.
    /// </summary>
    public int BalikBoyut;
    /// <summary>
    /// Lives: the game ends when this goes below 0, so starting from 3 the fourth unshielded hit
    /// ends it.
    /// </summary>
    public float Can;
    public bool oyunbitti;
    public float kilo;
    public int PuanKatsayisi;
    Sesler SesScript;
    public int istiridyesuresi;
    /// <summary>
    /// Holds the running Snsayar countdown so that a new oyster can stop it.
    /// </summary>
    Coroutine istiridyeSayaci;
    public GameObject Panel;
    
    void Awake()
    {
        // Restart reloads this scene after game over has set timeScale to 0, so it is reset here.
        Time.timeScale = 1 ;
        Panel.SetActive(false);
        Can = 3;
        PuanKatsayisi = 1;
        SesScript = GameObject.Find("Sesler").GetComponent<Sesler>();
        sprite = gameObject.GetComponent<SpriteRenderer>().sprite;
        animator = GetComponent<Animator>();
    }

    


    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene(0);
        }
        if (Input.GetKeyDown(KeyCode.Space))
        {
            Kabuk = true;
            
            // Emission on the object named 21 is switched off by AnimasyonKapat 1.1 s later; each
            // press schedules its own call, so an earlier call can stop the emission before 1.1 s
            // have passed since the latest press.
            GameObject.Find("21").GetComponent<ParticleSystem>().enableEmission = true;
            Invoke("AnimasyonKapat", 1.1f);
            SesScript.SesCal(1);
        }
        if (Input.GetKeyUp(KeyCode.Space))
        {
            Kabuk = false;
            GameObject.Find("21").GetComponent<ParticleSystem>().enableEmission = true;
            Invoke("AnimasyonKapat", 1.1f);
            SesScript.SesCal(1);
        }
        // The tiers are checked in order, so above 3000 both blocks run and the second one wins.
        // Because kilo only grows here, the tier never goes down. Only one of the sources 1, 2 and
        // 3 is left unmuted.
        if (kilo > 500)
        {
            BalikBoyut = 1;
            
            GameObject.Find("1").GetComponent<AudioSource>().mute = true;
            GameObject.Find("2").GetComponent<AudioSource>().mute = false;
            GameObject.Find("3").GetComponent<AudioSource>().mute = true;
        }

        if (kilo >3000)
        {
            BalikBoyut = 2;
            GameObject.Find("1").GetComponent<AudioSource>().mute = true;
            GameObject.Find("2").GetComponent<AudioSource>().mute = true;
            GameObject.Find("3").GetComponent<AudioSource>().mute = false;
        }
        // Example: kilo 1000 gives 0.15 + 0.2 = 0.35; the clamp stops growth at 0.5, which is
        // reached at kilo 2000.
        scale = kilo * 1.5F* 0.0001f + 0.2f;
        scale = Mathf.Clamp(scale, 0.2f, 0.5f);
        transform.localScale = new Vector3(scale, scale, scale);
        Controller();
        Animation();
        if (Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.A) || Input.GetKeyDown(KeyCode.D) || Input.GetKeyDown(KeyCode.S))
        {
           
            GameObject.Find("21").GetComponent<ParticleSystem>().enableEmission = true;
            Invoke("AnimasyonKapat", 1.1f);
            SesScript.SesCal(2);
        }
        if (Input.GetKeyUp(KeyCode.W) || Input.GetKeyUp(KeyCode.A) || Input.GetKeyUp(KeyCode.D) || Input.GetKeyUp(KeyCode.S) )
        {
            GameObject.Find("21").GetComponent<ParticleSystem>().enableEmission = true;
            Invoke("AnimasyonKapat", 1.1f);
            SesScript.SesCal(2);
        }
    }
    public void AnimasyonKapat()
    {
        GameObject.Find("21").GetComponent<ParticleSystem>().enableEmission = false;
    }
    public void Animation()
    {
        animator.SetFloat("Horizontal", Input.GetAxis("Horizontal"));

        animator.SetFloat("Vertical", Input.GetAxis("Vertical"));
        if (Kabuk)
        {
            animator.SetBool("Kapanma", true);
        }
        else
        {
            animator.SetBool("Kapanma", false);
        }
    }

    public void Controller()
    {
        // While Kabuk is set, input does not move the player, but the clamp below still applies.
        if (!Kabuk)
            transform.position = new Vector3(transform.position.x + Input.GetAxis("Horizontal") * Time.deltaTime * KapHizi, transform.position.y + Input.GetAxis("Vertical") * Time.deltaTime * KapHizi, transform.position.z);
        transform.position = new Vector3(Mathf.Clamp(transform.position.x, -17, 17), Mathf.Clamp(transform.position.y, -4f, 2.7f), transform.position.z);
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Yosun")
        {
            
            // kilo is added on every contact, even when Yedi leaves the plant unchanged because
            // that stage is already shown.
            kilo += 2*PuanKatsayisi;
            if(BalikBoyut == 0)
            {
                collision.gameObject.GetComponent<Yosun>().Yedi(0);
                
            }
            else if( BalikBoyut == 1)
            {
                collision.gameObject.GetComponent<Yosun>().Yedi(1);
            }
            else 
            {
                collision.gameObject.GetComponent<Yosun>().Yedi(2);
            }
            


        }
        if (collision.gameObject.tag == "+Balik")
        {
            
            SesScript.SesCal(0);
            // The +Balik object is not destroyed but moved to a random point, with x from -15 to
            // 14 and y from -1 to 5.
            collision.gameObject.transform.position = new Vector3(Random.Range(-15, 15), Random.Range(-1, 6), 0);
            kilo += 20 * PuanKatsayisi;
        }
        if (collision.gameObject.tag == "istiridye")
        {
            // Each oyster starts a new countdown and stops an earlier one still running.
            if (istiridyeSayaci != null) StopCoroutine(istiridyeSayaci);
            istiridyeSayaci = StartCoroutine(Snsayar());
            // The coroutine is started on the oyster's own component, so it runs on that object.
            collision.gameObject.GetComponent<istiritye>().StartCoroutine(collision.gameObject.GetComponent<istiritye>().Spawn());
        }
        if (collision.gameObject.tag == "-Balik")
        {
            if (!Kabuk)
            {
                
                // The life is taken first and then checked, so game over begins when Can reaches
                // -1, and Can is then shown as 0.
                Can--; if (Can < 0)
                {
                    oyunbitti = true;
                    Time.timeScale = 0;
                    Can = 0;
                    istiridyesuresi = 0 ;
                    Panel.SetActive(true);
                    // GetInt returns 0 when Score has never been saved; the stored value is kilo
                    // cut to an int.
                    if (PlayerPrefs.GetInt("Score") < kilo)
                    {
                        PlayerPrefs.SetInt("Score", (int)kilo);

                    }
                }
                // HasarEfect waits in real time, so it would still run while timeScale is 0; this
                // check skips it after game over.
                if(!oyunbitti)
                StartCoroutine(HasarEfect());
            }
        }

    }
    /// <summary>
    /// Flashes the sprite between half and full alpha three times, in 0.2 s real-time steps, ending
    /// fully opaque.
    /// </summary>
    IEnumerator HasarEfect()
    {
        yield return new WaitForSecondsRealtime(0.2f);
        GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
        yield return new WaitForSecondsRealtime(0.2f);
        GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1f);
        yield return new WaitForSecondsRealtime(0.2f);
        GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
        yield return new WaitForSecondsRealtime(0.2f);
        GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1f);
        yield return new WaitForSecondsRealtime(0.2f);
        GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
        yield return new WaitForSecondsRealtime(0.2f);
        GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1f);
    }

    public void Restart()
    {
        Application.LoadLevel(Application.loadedLevel);
    }
    public void MainMenu()
    {
        Application.LoadLevel(0);
    }
    /// <summary>
    /// Sets the score factor to 2 and counts istiridyesuresi down from 10 to 0, one step per real
    /// second, before setting the factor back to 1. If it is stopped early by a new oyster, the
    /// factor stays at 2 and the new run starts the count from 10 again.
    /// </summary>
    IEnumerator Snsayar()
    {
        PuanKatsayisi = 2;
        istiridyesuresi = 10;
        yield return new WaitForSecondsRealtime(1);
        istiridyesuresi = 9;
        yield return new WaitForSecondsRealtime(1f);
        istiridyesuresi = 8;
        yield return new WaitForSecondsRealtime(1);
        istiridyesuresi = 7;
        yield return new WaitForSecondsRealtime(1);
        istiridyesuresi = 6;
        yield return new WaitForSecondsRealtime(1);
        istiridyesuresi = 5;
        yield return new WaitForSecondsRealtime(1);
        istiridyesuresi = 4;
        yield return new WaitForSecondsRealtime(1);
        istiridyesuresi = 3;
        yield return new WaitForSecondsRealtime(1);
        istiridyesuresi = 2;
        yield return new WaitForSecondsRealtime(1);
        istiridyesuresi = 1;
        yield return new WaitForSecondsRealtime(1);
        istiridyesuresi = 0;
        PuanKatsayisi = 1;



    }
}
