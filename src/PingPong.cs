/*
 * Each frame, sets the parent's local position and Euler angles from the local x of the object
 * named CubeAnimation. That x is shifted by offset, scaled by multiplicador, and added to the
 * starting pose along whichever axes are enabled.
 */
using UnityEngine;


public class PingPong : MonoBehaviour
{

    public GameObject cube;
    public float offset;

    private Vector3 initPos;
    private Vector3 initRot;

    /// <summary>
    /// Position uses it directly, while rotation uses it times 1000; e.g. cube x 0.01 with
    /// multiplicador 1 moves 0.01 units or turns 10 degrees.
    /// </summary>
    public float multiplicador = 1;

    public bool moveX = true;
    public bool moveY = false;
    public bool moveZ = false;

    public bool rotX = false;
    public bool rotY = false;
    public bool rotZ = false;

    // Use this for initialization
    void Start()
    {
        // The parent's starting pose is saved so all motion is relative to it.
        initPos = this.gameObject.transform.parent.gameObject.transform.localPosition;

        initRot = this.gameObject.transform.parent.gameObject.transform.localEulerAngles;

        // Overwrites any cube assigned in the inspector.
        cube = GameObject.Find("CubeAnimation").gameObject;
    }


    // Update is called once per frame
    void Update()
    {

        // Starting from initPos each frame keeps the offset from accumulating; each enabled axis
        // gets the same amount.
        Vector3 v = initPos;
        if( moveX){
            v += new Vector3(cube.gameObject.transform.localPosition.x + offset, 0, 0) * multiplicador;
        }
        if( moveY){
            v += new Vector3(0, cube.gameObject.transform.localPosition.x + offset, 0) * multiplicador;
        }
        if( moveZ){
            v += new Vector3(0, 0, cube.gameObject.transform.localPosition.x + offset) * multiplicador;
        }

      this.transform.parent.gameObject.transform.localPosition = v;

        Vector3 rot = initRot;
        if( rotX){
            rot += new Vector3(cube.gameObject.transform.localPosition.x + offset, 0, 0) * (multiplicador * 1000);
        }
       if( rotY){
            rot += new Vector3(0, cube.gameObject.transform.localPosition.x + offset, 0) * (multiplicador * 1000);
        }
        if( rotZ){
            rot += new Vector3(0, 0, cube.gameObject.transform.localPosition.x + offset) * (multiplicador * 1000);
        }

      this.transform.parent.gameObject.transform.localEulerAngles = rot;

    }
}
