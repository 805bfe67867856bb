/*
 * Drives one of two backdrop tiles named "Bg1" or "Bg2" that recycle by jumping 20 units up once
 * they leave the camera, taking the next texture from BackgroundMovementScript's arrays. The
 * shared counters there also drive weather: when the odd counter is 1 on becoming visible, rain
 * starts after 2 seconds and lightning repeats every 10 seconds; when the even counter is 1,
 * lightning stops and after 10 seconds the rain ends and the moon and stars appear.
 */
using UnityEngine;
using System.Collections;

public class BackgraoundShifting : MonoBehaviour
{

    /// <summary>
    /// Set on first becoming visible, so an invisible event before the tile has ever been seen does
    /// not move it.
    /// </summary>
    bool shifBg;
    // Use this for initialization
    void Start()
    {

    }
    void OnBecameVisible()
    {
        shifBg = true;
        if (BackgroundMovementScript.instance.oddtextureCounter == 1)
        {
            CancelInvoke("RainAndLightining");
            InvokeRepeating("RainAndLightining", 0f, 10f);

            CancelInvoke("StartRain");
            Invoke("StartRain", 2f);
        }
        if (BackgroundMovementScript.instance.eventextureCounter == 1)
        {
            StopAllCoroutines();
            CancelInvoke("RainAndLightining");
            CancelInvoke("StopRain");
            Invoke("StopRain", 10);
        }
    }

    void OnBecameInvisible()

    {
        if (!shifBg)
        {
            return;
        }

        transform.localPosition += new Vector3(0, 20.0f, 0);
        if (gameObject.name.Equals("Bg1"))
        {
            renderer.material.mainTexture = BackgroundMovementScript.instance.bg1Texture[BackgroundMovementScript.instance.oddtextureCounter];
            // Texture index then caps: Bg1 shows entries 0, 1, 2 and keeps 2, while Bg2 below
            // shows 0 and then keeps 1.
            if (BackgroundMovementScript.instance.oddtextureCounter < 2)
            {
                BackgroundMovementScript.instance.oddtextureCounter++;
            }
        }
        else if (gameObject.name.Equals("Bg2"))
        {
            renderer.material.mainTexture = BackgroundMovementScript.instance.bg2Texture[BackgroundMovementScript.instance.eventextureCounter];
            if (BackgroundMovementScript.instance.eventextureCounter < 1)
            {
                BackgroundMovementScript.instance.eventextureCounter++;
            }
        }
    }
    void StartRain()
    {
        BackgroundMovementScript.instance.rainPfx.emit = true;

    }
    void StopRain()
    {
        BackgroundMovementScript.instance.rainPfx.emit = false;
        BackgroundMovementScript.instance.moonGo.SetActive(true);
        BackgroundMovementScript.instance.starPfx.emit = true;
    }

    IEnumerator startLightining()
    {

        for (int i = 0; i < 2; i++)
        {
            BackgroundMovementScript.instance.lightining.SetActive(true);

            yield return new WaitForSeconds(0.1f);
            BackgroundMovementScript.instance.lightining.SetActive(false);
            yield return new WaitForSeconds(0.1f);


        }
    }
    void RainAndLightining()
    {
        StopAllCoroutines();
        // Once the moon is showing, no lightning is flashed.
        if (BackgroundMovementScript.instance.moonGo.activeSelf)
        {
            return;
        }
        StartCoroutine(startLightining());
	}

}
