/*
 * Spawns and edits a draggable shape. Placing one costs 5 points and is refused after launch or
 * when no points are left, and deleting it gives the 5 back. Dragging works by name: the object
 * being moved is named banyuan_canvas_True, Update moves that object to the mouse, and the end
 * handlers rename it so it stops.
 */
using UnityEngine;
using UnityEngine.UI;

public class banyuan_tool : MonoBehaviour {
    public GameObject banyuan_canvas;
    private static bool isopen = true;
    private int number;
    public GameObject Instantiate_position;
    private string banyuan_canvas_name;
    private bool isrotate;
    private bool isbianji;

    // Use this for initialization
    void Start () {
		
	}


    // Update is called once per frame
    void Update () {

        // Adding the static isopen, which stays true, to the string gives banyuan_canvas_True.
        // That is the name the spawn and move handlers assign.
        if (GameObject.Find("banyuan_canvas_True") !=null && GameObject.Find("banyuan_canvas_True").name == "banyuan_canvas_" + isopen)
        {

            Vector3 mouPos = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y, 0);
            GameObject.Find("banyuan_canvas_True").transform.position = mouPos;
        }

        if (GameObject.FindGameObjectsWithTag("banyuan") != null && isrotate)
        {
            if (Input.touchCount != 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Moved)
                {
                    // Each frame that the first touch moves, the shape turns by three times the
                    // vertical Mouse Y axis value.
                    transform.Rotate(transform.forward, Input.GetAxis("Mouse Y") * 3F);
                }
            }
        }
    }

    public void banyuan_fangfa() {
        if (UIScreen.shengyufenshu>0&&!Force_Anima.isStart_Force) {
            UIScreen.shengyufenshu -= 5;
            GameObject banyuan = Instantiate(banyuan_canvas, Instantiate_position.transform.position, Instantiate_position.transform.rotation);
            banyuan.name = "banyuan_canvas_" +isopen;
        }
    }

    public void banyuan_fangfaend() {
        // number starts at 0 and only grows, so each finished spawn gets a new suffix:
        // banyuan_canvas1, then banyuan_canvas2.
        if (number >= 0)
        {
            number++;
            if (GameObject.Find("banyuan_canvas_True") != null)
            {
                GameObject.Find("banyuan_canvas_True").name = "banyuan_canvas" + number;
            }
        }
    }
    public void banyuan_move() {
        if (!Force_Anima.isStart_Force)
        {
            banyuan_canvas_name = gameObject.name;
            gameObject.name = "banyuan_canvas_True";
        }
    }
    public void banyuan_endmove() {
        // Puts back the name saved by banyuan_move when this shape took the drag name, so Update no
        // longer finds it under that name.
        if (gameObject.name == "banyuan_canvas_True")
        {
            gameObject.name = banyuan_canvas_name ;
        }
    }
    public void banyuan_rotate() {
        isrotate = transform.GetChild(0).transform.GetChild(2).GetComponent<Toggle>().isOn;

    }

    public void banyuan_bianji() {
        if (!Force_Anima.isStart_Force)
        {
            isbianji = transform.GetChild(0).transform.GetChild(1).GetComponent<Toggle>().isOn;
            // The edit toggle on child 1 shows or hides children 2 and 3 together. Child 2 holds
            // the toggle that banyuan_rotate reads.
            transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(isbianji);
            transform.GetChild(0).transform.GetChild(3).gameObject.SetActive(isbianji);
        }
    }

    public void destorythis() {
        Destroy(gameObject);
        UIScreen.shengyufenshu += 5;
    }
}
