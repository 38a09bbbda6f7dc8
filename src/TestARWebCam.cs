/*
 * Starts the rear camera of an assigned PTARWebCam on Start, with an empty callback.
 */
using UnityEngine;

public class TestARWebCam: MonoBehaviour
{
    public PTARWebCam arWebCam;

    private void Start()
    {
        arWebCam.StartCamera(delegate
        {
        }, PTARWebCam.DeviceType.DEVICE_BACK);
    }

    private void OnGUI()
    {
    }

    private void Update()
    {
    }
}
