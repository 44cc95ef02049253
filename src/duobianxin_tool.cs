/*
 * Spawns and edits a draggable polygon shape. Spawning costs 5 points, is blocked after launch or
 * at zero points, and deleting refunds the 5. Update moves the object named duobianxin_canvas_True
 * to the mouse. The spawn and move handlers give a shape that name, and the end handlers rename it
 * so it stops following.
 */
using UnityEngine;
using UnityEngine.UI;

public class duobianxin_tool : MonoBehaviour {
    public GameObject duobianxin_canvas;
    private static bool isopen = true;
    private int number;
    public GameObject Instantiate_position;
    private string duobianxin_canvas_name;
    private bool isrotate;
    private bool isbianji;

    // Use this for initialization
    void Start () {
		
	}


    // Update is called once per frame
    void Update () {

        // The bool isopen is always true here and formats as True, so the comparison matches
        // exactly the drag name.
        if (GameObject.Find("duobianxin_canvas_True") !=null && GameObject.Find("duobianxin_canvas_True").name == "duobianxin_canvas_" + isopen)
        {

            Vector3 mouPos = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y, 0);
            GameObject.Find("duobianxin_canvas_True").transform.position = mouPos;
        }

        if (GameObject.FindGameObjectsWithTag("duobianxin") != null && isrotate)
        {
            if (Input.touchCount != 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Moved)
                {
                    // The rotation runs only while the rotate toggle is on and the first touch is
                    // moving. It turns three times the vertical Mouse Y axis value each frame.
                    transform.Rotate(transform.forward, Input.GetAxis("Mouse Y") * 3F);
                }
            }
        }
    }

    public void duobianxin_fangfa() {
        if (UIScreen.shengyufenshu > 0 && !Force_Anima.isStart_Force)
        {
            UIScreen.shengyufenshu -= 5;
            GameObject duobianxin = Instantiate(duobianxin_canvas, Instantiate_position.transform.position, Instantiate_position.transform.rotation);
            duobianxin.name = "duobianxin_canvas_" +isopen;
        }
    }

    public void duobianxin_fangfaend() {
        // Each spawn gets the next suffix from number, which starts at 0: duobianxin_canvas1, then
        // duobianxin_canvas2. This keeps finished shapes from matching the drag name.
        if (number >= 0)
        {
            number++;
            if (GameObject.Find("duobianxin_canvas_True") != null)
            {
                GameObject.Find("duobianxin_canvas_True").name = "duobianxin_canvas" + number;
            }
        }
    }
    public void duobianxin_move() {
        if (!Force_Anima.isStart_Force)
        {
            duobianxin_canvas_name = gameObject.name;
            // The current name is saved before the object takes the drag name, so
            // duobianxin_endmove can restore it. After launch the rename is skipped, and the shape
            // stays where it is.
            gameObject.name = "duobianxin_canvas_True";
        }
    }
    public void duobianxin_endmove() {
        if (gameObject.name == "duobianxin_canvas_True")
        {
            gameObject.name = duobianxin_canvas_name ;
        }
    }
    public void duobianxin_rotate() {
        isrotate = transform.GetChild(0).transform.GetChild(2).GetComponent<Toggle>().isOn;

    }

    public void duobianxin_bianji() {
        if (!Force_Anima.isStart_Force)
        {
            // The edit toggle on child 1 shows or hides children 2 and 3 together. Child 2 holds
            // the rotate toggle.
            isbianji = transform.GetChild(0).transform.GetChild(1).GetComponent<Toggle>().isOn;
            transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(isbianji);
            transform.GetChild(0).transform.GetChild(3).gameObject.SetActive(isbianji);
        }
    }

    public void destorythis() {
        Destroy(gameObject);
        UIScreen.shengyufenshu += 5;
    }
}
