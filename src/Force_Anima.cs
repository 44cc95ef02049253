/*
 * Drives the bomb's physics and animation. Trigger contacts are sorted by tag into force impulses,
 * animator triggers and messages sent up to the parent, which plays effects, opens the lose screen
 * and loads the next level. start_Force launches the bomb and records the launch in a static flag
 * that the tool scripts read to lock placing, dragging and editing shapes.
 */
using UnityEngine;

public class Force_Anima : MonoBehaviour {
    public float start_power;
    public float forword_power;
    public float up_power;

    private Rigidbody2D bombRigidbody2D;
    private Animator anima;
    // Use this for initialization
    void Start () {
        bombRigidbody2D = GetComponent<Rigidbody2D>();
        anima = gameObject.GetComponent<Animator>();
    }
	
	// Update is called once per frame
	void Update () {

	}
    /// <summary>
    /// A collider has one tag, so at most one branch runs per contact. On a jump pad the force is
    /// applied before the parent spawns the effect.
    /// </summary>
    void OnTriggerEnter2D(Collider2D Collider) {
        if (Collider.tag == "loadNextlv") {
            transform.parent.SendMessage("loadNextlv");
        }
        if (Collider.tag == "jump") {
            jump();
            jump_anmia();
            transform.parent.SendMessage("jump_effect");
            Debug.Log("跳");
        }
        if (Collider.tag == "speedup") {
            transform.parent.SendMessage("speedup_effect");
            speedup();
            Debug.Log("加速");
        }
        if (Collider.tag == "Dead") {
            transform.parent.SendMessage("OpenloseUI");
        }
        if (Collider.tag == "Coin") {
            transform.parent.SendMessage("coin");
        }
    }
    /// <summary>
    /// This is static, so it survives scene loads and is shared by every script. LvStart.jiazailv1
    /// sets it back to false before loading the level again.
    /// </summary>
    public static bool isStart_Force = false;

    public void start_Force() {
        bombRigidbody2D.AddForce(new Vector2(start_power, 0));
        // Disabling the toggle stops it from being clicked again after launch. The flag then
        // copies the toggle's on state.
        transform.parent.GetComponent<UIScreen >().startToggle.GetComponent<UnityEngine.UI.Toggle>().enabled =false;
        isStart_Force =transform.parent.GetComponent<UIScreen>().startToggle.GetComponent<UnityEngine.UI.Toggle>().isOn;
        if (GameObject.Find("gametips")!= null && GameObject.Find("gametips").activeInHierarchy)
        {
            GameObject.Find("gametips").SendMessage("closebaozhatishi");
        }
    }
    public void jump()
    {
        bombRigidbody2D.AddForce(new Vector2(0, up_power));
    }

    public void speedup()
    {
        bombRigidbody2D.AddForce(new Vector2(forword_power, 0));
    }

    void OpenloseUI_Inyidon() {
        transform.parent.SendMessage("OpenloseUI");
    }
    public void exitflame() {
        anima.SetTrigger("flameexit");
    }
    public void jump_anmia() {
        anima.SetTrigger("jump");
    }
}
