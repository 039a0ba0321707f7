/*
 * Plays a timed intro that moves a carrier and a camera from their start poses to their end poses.
 * StartCarrierIn runs a coroutine that first snaps both to their start poses, then advances a
 * clock each frame until it passes totalTime. Each transform starts moving only after the clock
 * passes its own start time. The camera's progress is reshaped by cameraCurve, while the carrier's
 * stays linear.
 */
using System.Collections;
using UnityEngine;
using Jalrinor.Cs;

public class CarrierIn : SingletonScript<CarrierIn>
{
    public Transform carrierTrans;

    public Transform carrierFromTrans;

    public Transform carrierToTrans;

    public float carrierFromTime;

    public float carrierToTime;

    public Transform cameraTrans;

    public Transform cameraFromTrans;

    public Transform cameraToTrans;

    public float cameraFromTime;

    public float cameraToTime;

    public AnimationCurve cameraCurve;

    public float totalTime = 10f;


    public void StartCarrierIn()
    {
        StartCoroutine(StartCarrierInC());
    }

    private IEnumerator StartCarrierInC()
    {
        var currentTime = 0f;
        var lastTime = Time.realtimeSinceStartup;

        // The fraction localTime / interval reaches 1 at each window's end time. Example:
        // carrierFromTime 2 and carrierToTime 6 give an interval of 4, so at clock 4 the fraction
        // is 2 / 4 = 0.5, halfway.
        var carrierInterval = carrierToTime - carrierFromTime;
        var cameraInterval = cameraToTime - cameraFromTime;

        carrierTrans.position = carrierFromTrans.position;
        carrierTrans.rotation = carrierFromTrans.rotation;

        cameraTrans.position = cameraFromTrans.position;
        cameraTrans.rotation = cameraFromTrans.rotation;

        while (currentTime <= totalTime)
        {
            if (currentTime > carrierFromTime && carrierTrans!=null)
            {
                var localTime = currentTime - carrierFromTime;

                // Vector3.Lerp clamps its fraction to 0..1, so once the end time has passed the
                // carrier holds its end pose until the loop stops.
                carrierTrans.position = Vector3.Lerp(carrierFromTrans.position, carrierToTrans.position, localTime / carrierInterval);
                carrierTrans.eulerAngles = Vector3.Lerp(carrierFromTrans.eulerAngles, carrierToTrans.eulerAngles, localTime / carrierInterval);
            }

            if (currentTime > cameraFromTime && cameraTrans!= null)
            {
                var localTime = currentTime - cameraFromTime;


                cameraTrans.position = Vector3.Lerp(cameraFromTrans.position, cameraToTrans.position, cameraCurve.Evaluate(localTime / cameraInterval));
                cameraTrans.eulerAngles = Vector3.Lerp(cameraFromTrans.eulerAngles, cameraToTrans.eulerAngles, cameraCurve.Evaluate(localTime / cameraInterval));
            }

            // Time.deltaTime is zero while the time scale is zero, so the sequence pauses along
            // with the game.
            currentTime += Time.deltaTime;

            yield return null;
        }
    }
}
