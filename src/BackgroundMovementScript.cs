/*
 * Scrolls the backdrop down by speed units per second in its own space while startBgMovement is
 * set, and holds the weather objects, texture arrays and counters that the tile scripts read and
 * advance.
 */
using UnityEngine;

public class BackgroundMovementScript : MonoBehaviour
{
    public static BackgroundMovementScript instance;

    internal bool startBgMovement;

    Transform myTransform;
    public float speed = 0.1f;
    public Texture2D[] bg1Texture;
    public Texture2D[] bg2Texture;
    public ParticleEmitter rainPfx;
    public ParticleEmitter starPfx;
    public GameObject lightining;
    public GameObject moonGo;
    internal int oddtextureCounter = 0;
    internal int eventextureCounter = 0;
    void Awake()
    {
        instance = this;
        myTransform = transform;
        moonGo.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (startBgMovement)
        {
            myTransform.Translate(Vector3.down * Time.deltaTime * speed, Space.Self);
        }
    }
    internal void StopBgMovement()
    {
        startBgMovement = false;
    }
}
