using UnityEngine;

public class MoveTowardBus : MonoBehaviour
{
    public Transform target;
    public float speed;
    private Animator anim;
    private int cAnimation = 0;

    public GameObject[] stopList;

    /// <summary>
    /// Every walker raises isDestroy when removed; completion is flagged only once stopNum has
    /// reached the stop count.
    /// </summary>
    void OnDestroy()
    {
        GlobalVariables.isDestroy = true;

        if (stopList != null && GlobalVariables.stopNum >= stopList.Length)
        {
            GlobalVariables.isComplete = true;
        }

    }

    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if(GlobalVariables.isWalk){
            // speed is in units per second.
            float step = speed * Time.deltaTime; // calculate distance to move
            // Within one unit of the target the walker is removed, walking ends, the brake is released
            // and the stop camera turned off.
            if (Vector3.Distance(transform.position, target.transform.position) <= 1) // check distance to destroy the object
            {
                Destroy(gameObject);
				GlobalVariables.handBrake = 0;
				GlobalVariables.isWalk = false;
				disableStopCamera();
            }
            else
            {
                anim.Play("Walk"); // play walk animation
				// Set every frame while walking so the bus stays held.
				GlobalVariables.handBrake = 100000; // set break
				transform.position = Vector3.MoveTowards(transform.position, target.position, step); // move toward to bus
				transform.LookAt(target); // look to bus
            }
        }
    }

	// disable stop camera
	void disableStopCamera(){
		Camera stopCamera = gameObject.GetComponentInParent<Camera> ();
		if (stopCamera != null) {
			stopCamera.enabled = false;
		}
	}
}
