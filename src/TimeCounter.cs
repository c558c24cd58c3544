/*
 * Runs a per-round countdown: Update takes one from remain for each accumulated second of frame
 * time and shows it in txt, and at zero hides quit and calls S.GameOver and P.setGover(false)
 * once. reset loads the slider-chosen length from setedsec and rearms that single game-over call.
 */
using UnityEngine;
using UnityEngine.UI;
public class TimeCounter : MonoBehaviour
{
    [SerializeField] private GameObject quit;
    [SerializeField] private int setedsec;
    [SerializeField] private int remain;
    private float time;
    [SerializeField] private player P;
    [SerializeField] private Text txt;
    [SerializeField] private spwaner S;
    [SerializeField] private Slider RS;
    [SerializeField] private Text txtTime;
    public static TimeCounter instance;
    private bool FirstOver=true;
    void Start()
    {
        instance = this;
        // Starting at zero makes the first Update treat the round as over and fire the game-over
        // calls once.
        remain =0;
        setedsec = 30;
        sendRemain();
        // Attached after sendRemain, so the initial value of 30 does not update txtTime through
        // this listener.
        RS.onValueChanged.AddListener(a => { setRemain(); });
        quit.SetActive(false);
    }
    public void setRemain()
    {
        setedsec =(int)RS.value;
        txtTime.text="Time : "+setedsec+" s";

    }
    public void sendRemain()
    {
        RS.value = setedsec;
    }
    public void add_time(int change)
    {
        remain+=change;
       txt.text = "T I M E:" + remain + "s";
    }
    public void reset()
    {
        remain=setedsec;
        quit.SetActive(true);
        txt.text = "T I M E:" + remain + "s";
        FirstOver = true;
    }
    public void Dmain(int n)
    {
        remain = n;
    }
    // Update is called once per frame
    void Update()
    {
        if (remain <= 0)
        {
            quit.SetActive(false);
            if(FirstOver)
            {
                S.GameOver();
                P.setGover(false);
                FirstOver = false;
            }

        }
        else
        {
            time += Time.deltaTime;
            if (time >= 1f)
            {
                remain--;
                
           
                txt.text = "T I M E:" + remain + "s";
                time = 0;
            }
        }

    }
}
