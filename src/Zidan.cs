/*
 * A projectile pushed once along its right-plus-up direction when it starts. It spins each frame
 * and destroys itself after 3 s. Each collision plays the follow sound and stops the spin.
 */
using UnityEngine;

// 类似火箭追踪子弹
public class Zidan : MonoBehaviour
{


    /// <summary>
    /// This static cache is shared by every projectile, so only the first collision looks up the
    /// "_GameFlight" object.
    /// </summary>
    public static GameSound gameSound =null; 
    //最大存活时间
    private float liveTime = 3.0f;

    private float beginTime;

    //做旋转标记
    private bool bRotate = true;

    void Start()
    {
        //初始时间
        beginTime = Time.time;
        //设置初始飞行方向和速度
       rigidbody.AddForce((transform.right + transform.up) * 200);

        

    }

    // Update is called once per frame
    void Update()
    {
        //根据存活时间判断是否消失
        //用一个变量记录初始值
        if (Time.time - beginTime > liveTime) //如果长时间没击中目标 自爆
        {
            DestroyObject(gameObject);
        }

        // bRotate is cleared after the first collision, so the spin stops but the projectile
        // survives until its 3 s expire.
        if (bRotate)
        {
            //旋转
            transform.Rotate((transform.right + transform.up) * 100);

        }

    }

    //接触到其他东沙的话
    void OnCollisionEnter(Collision collision)
    {
        if (gameSound == null)
        {
            gameSound = GameObject.Find("_GameFlight").GetComponent<GameSound>();
        }

        gameSound.PlayBulletFollowSound();
        //通关声音函数来调用
        bRotate = false;
    }


}
