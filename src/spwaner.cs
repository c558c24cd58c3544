/*
 * Spawns the E and NE prefabs at the left edge while Sed is true, each from its own endless
 * coroutine, and switches the start, game-over and restart panels. GameOver stops spawning and
 * sets BOOM, and restart clears BOOM and resumes spawning. The DE and DNE sliders set DifE and
 * DifNE, which scale each coroutine's random wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class spwaner : MonoBehaviour
{
    [SerializeField] private GameObject welocme;
    [SerializeField] private Slider DE;
    [SerializeField] private Slider DNE;
    [SerializeField] private GameObject ov;
    [SerializeField] private GameObject b1;
    [SerializeField] private GameObject b2;
    private float DifE;
    private float DifNE;
    [SerializeField] private GameObject over;
    [SerializeField] private GameObject[] buttoms;
    [SerializeField] private Canvas CS;
    [SerializeField] private bool Sed;
    private float py;
    [SerializeField] private GameObject E;
    [SerializeField] private GameObject NE;
    private bool BOOM;
    [SerializeField] private AudioSource Over;
    [SerializeField] private GameObject Share;
    private bool firsttime=true;


    void Start()
    {
        // Runs while firsttime is still true, so no sound or share panel appears; it shows the two
        // buttons and keeps spawning off until restart.
        GameOver();
        welocme.SetActive(true);
        DifNE =15f;
        DifE = 15f;
        send_TO_slider();

        StartCoroutine(Espawn());
        StartCoroutine(NEspawn());
    }
    public bool SendBOOM()
    {
        return BOOM;
    }
    // Update is called once per frame
    void Update()
    {
    }
    public void ChangeDE()
    {
        DifE = DE.value;
    }
    public void ChangeDNE()
    {
        DifNE = DNE.value;
    }
    public float sendDE()
    {
        return DifE;
    }
    public float sendDNE()
    {
        return DifNE;
    }
    public void GameOver()
    {
        if (!firsttime)
        {
            Over.Play();
            Share.SetActive(true);
            ov.SetActive(true);
        }
        else
        {
            Share.SetActive(false);
            ov.SetActive(false);
        }
        b1.SetActive(true);
        b2.SetActive(true);
        BOOM = true;
        Sed = false;
    }
    public void hide()
    {
        ov.SetActive(false);
        b1.SetActive(false);
        b2.SetActive(false);
        Share.SetActive(false);
        welocme.SetActive(false);
    }
    public void restart()
    {
        BOOM = false;
        firsttime = false;
       ov.SetActive(false);
        b1.SetActive(false);
        Share.SetActive(false);
        b2.SetActive(false);
        welocme.SetActive(false);
        // Spawning resumes at the coroutines' next check, which can be up to one second later
        // because the idle branch waits a full second.
        Sed = true;
    }

    public void send_TO_slider()
    {
        DE.value = DifE;
        DNE.value=DifNE;
    }
    IEnumerator Espawn()
    {
        while (true)
        {
            if (Sed)
            {
                    // Integer Range excludes its maximum, so py lands on a tenth between -3.8 and
                    // 3.7; both coroutines share py but set and use it before yielding.
                    py = UnityEngine.Random.Range(-38, 38);
                    py = 0.1f * py;
                    Instantiate(E, new Vector3(-10, py, 0), Quaternion.identity);
                    float st = UnityEngine.Random.Range(.5f, 2);
                    // With DifE at 15 the wait is st times 0.75, so between 0.375 and 1.5 seconds;
                    // a larger slider value spawns E less often.
                    yield return new WaitForSeconds(st * DifE /20f);
            }
            else
            {
                yield return new WaitForSeconds(1);
            }
        }
    }
    IEnumerator NEspawn()
    {
        while (true)
        {

            if (Sed)
            {
                    py = UnityEngine.Random.Range(-38, 38);
                    py = 0.1f * py;
                    Instantiate(NE, new Vector3(-10, py, 0), Quaternion.identity);
                float st = UnityEngine.Random.Range(.5f, 2);
                // Five times the E delay: with DifNE at 15 the wait runs from 1.875 to 7.5
                // seconds.
                yield return new WaitForSeconds(st * 5 * DifNE / 20f);

            }
            else
            {
                yield return new WaitForSeconds(1);
            }
        }
    }
}
