/*
 * Moves the player cube vertically, keeps the score and shares the result. Control scripts call
 * changeDu, changeDd and stop to set direction and speed, and Update moves the cube only while a
 * round is running. Pickups call addScore on contact, which updates the label through score_con
 * and, in rush mode, the time counter too. OnTriggerEnter2D only plays sounds. initiate has to run
 * to start a round, because its setGover(true) is what enables movement.
 */
using UnityEngine;
using InControl;
using System;

public class player : MonoBehaviour
{
    [SerializeField]
    private int speed; //调速
    private bool movingUp = true; //上下判断
    private int score; //得分
    private bool Sed; //判断游戏是否开始
    [SerializeField]
    private spwaner S;
    [SerializeField]
    private AudioSource[] Esounds; //音频数组
    [SerializeField]
    private AudioSource NOeatsoun; //音频-no eat吃到
    private score_con Ui; //连接UI
    private bool rushon;
    [SerializeField]
    private UnityEngine.UI.Slider time;
    // Use this for initialization
    void Start()
    {
        speed = 0;
        Ui = GameObject.Find("Canvas").GetComponent<score_con>();
        Ui.UpdateScore(score);
    }
    // 分享
    public void share(){
		string mode;
		if(rushon){
            mode = "with rush mode ";
		}
		else{
            mode = "with classic mode";
		}
		// Builds the share text from the score, both spawner rates, the slider value as seconds
		// and the mode, then passes it to the Android share sheet.
		DoShare("Wow! I have got "+score+" scores \n with  +Score rate "+S.sendDE()+" and -Score Rate "+S.sendDNE()+"\n in "+time.value+" seconds "+mode+"\n https://play.google.com/store/apps/details?id=com.mirorex.flashcube");
    }
    // Update is called once per frame
    void Update()
    {
        // The cube moves only during a round, so setGover(false) at game over stops it.
        if (getGover() == false)
        {
            return;
        }
        if (movingUp == true)
        {
            // Movement is allowed only while y is at most 5 going up or at least -5 going down, so
            // the cube halts at either edge but can still turn back.
            if (5f >= gameObject.transform.position.y)
            {
                gameObject.transform.Translate(Vector3.left * Time.deltaTime * speed);
            }
        }
        else
        {
            if (-5f <= gameObject.transform.position.y)
            {
                gameObject.transform.Translate(Vector3.right * Time.deltaTime * speed);
            }
        }
    }
    // 初始化
    public void initiate()
    {
		score = 0;
        speed = 0;
        // Returns the cube to its start point and clears the label before the round is enabled.
        gameObject.transform.position = new Vector3(5.45f, 0, 0);
        Ui = GameObject.Find("Canvas").GetComponent<score_con>();
        Ui.UpdateScore(0);
        setGover(true);
    }
    // 游戏中
    public void setGover(bool started)
    {
        Sed = started;
    }
    //游戏内判断
    public bool getGover()
    {
        return Sed;
    }
    // up运动
    public void changeDu()
    {
        speed = 5;
        movingUp = true;
    }
    // dowm运动
    public void changeDd()
    {
        speed = 5;
        movingUp = false;
    }
    // rush off
    public void rushOff()
    {
        rushon = false;
    }
    // rush on
    public void Rushon()
    {
        rushon = true;
    }
    // 停止
    public void stop()
    {
        speed = 0;
    }
    // 分享
    public void DoShare(string text)
    {
        // Builds an Android ACTION_SEND intent carrying plain text and starts it from the current
        // Unity activity through Java interop, so it only works on Android.
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "SUBJECT");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), text);
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);
    }
    // 判断得分
    public void addScore(bool good)
    {
		// Good pickups add 1 and bad ones take 3 away, and in rush mode the same amount goes to
		// the timer; for example, a score of 2 hit by a bad pickup becomes -1 and the timer loses
		// 3.
		if(rushon == false){
	        if (good == true)
	        {
	            score += 1;
	            Ui.UpdateScore(score);
	        }
	        else
	        {
	            score -= 3;
	            Ui.UpdateScore(score);
	        }
		
		}else{
			if (good == true)
	        {
	            score += 1;
	            Ui.UpdateScore(score);
                TimeCounter.instance.add_time(1);
			}
	        else
	        {
	            score -= 3;
	            Ui.UpdateScore(score);
                TimeCounter.instance.add_time(-3);
            }
		}
    }
    // 碰撞体
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Noeat")
        {
            NOeatsoun.Play();
        }
        else if (other.tag == "enemy")
        {
            // The integer Random.Range excludes its upper bound, so any clip in the array can be
            // picked.
            Esounds[UnityEngine.Random.Range(0, Esounds.Length)].Play();
        }
    }
}
