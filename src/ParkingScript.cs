/*
 * Handles a bus stop trigger. While a collider named StopPoint stays inside and the bus speed is
 * at most 6, it sets the hand brake and walk flags, records the stop number and enables the stop
 * camera, and at the last stop places the boy at the bus. Each frame it points the arrow at the
 * next stop.
 */
using UnityEngine;

public class ParkingScript : MonoBehaviour
{
    public GameObject boy;
    public GameObject arrowObj;
    public GameObject busCOM;
    public GameObject[] stopsList;



    private static bool runOnce = false;
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.name.Equals("StopPoint"))
        {
            eneableNextStop();
            setParkingLogic();
        }
    }

    void Update()
    {
        if (GlobalVariables.stopNum < stopsList.Length)
        {
            arrowObj.transform.LookAt(stopsList[GlobalVariables.stopNum].gameObject.transform.position);
            arrowObj.transform.Rotate(new Vector3(15.0f + arrowObj.transform.rotation.x, 180.0f + arrowObj.transform.rotation.y, arrowObj.transform.rotation.z));
        }
    }

    void eneableNextStop()
    {
        if (!runOnce)
        {
            runOnce = true;
        }
    }

    // park logic
    void setParkingLogic()
    {
        if (GlobalVariables.busSpeed <= 6)
        {
            GlobalVariables.handBrake = 1000000;
            GlobalVariables.isWalk = true;

            // Must run before lastStopCode, since it updates the stopNum that the last-stop check
            // compares.
            otherStopCamera();
            lastStopCode();
        }
    }

    void lastStopCode()
    {
        // Once the boy is active this check fails, so it runs only on the first stay after the
        // last stop.
        if (GlobalVariables.stopNum >= stopsList.Length && boy != null && !boy.activeSelf) // last stop check
        {
            GlobalVariables.stopTime = true;
            // set position to boy
            if (busCOM  != null) {
                boy.transform.position = new Vector3(busCOM.transform.position.x,boy.transform.position.y,busCOM.transform.position.z);
            }
            boy.SetActive(true);
        }
    }

    // enable other stops camera
    void otherStopCamera()
    {
        Camera stopCamera = gameObject.GetComponentInParent<Camera>();
        if (stopCamera != null)
        {
			// Takes the stop number from the great-grandparent's name, e.g. "2" gives stopNum 2;
			// int.Parse throws if the name is not an integer.
			GlobalVariables.stopNum = int.Parse(gameObject.transform.parent.gameObject.transform.parent.transform.parent.gameObject.name);
            Destroy(gameObject.transform.parent.gameObject);
            stopCamera.enabled = true;
        }
    }
}
