/*
 * Drifts a cloud right at a random 0.4 to 0.7 units per second during play; after it has been seen
 * and leaves view it wraps to x 5, five units higher, and is deactivated once the moon is showing.
 */
using UnityEngine;

public class CloudeMovementScript : MonoBehaviour
{

    bool shifBg;
    float speed;
    // Use this for initialization
    void Start()
    {
        speed = Random.Range(0.4f, 0.7f);
    }

    // Update is called once per frame
    void Update()
    {
        if (Game.gameState != Game.GameState.Playing)
        {
            return;
        }
            transform.Translate(Vector3.right * Time.deltaTime * speed, Space.World);
    }

    void OnBecameVisible()
    {
        shifBg = true;
    }

    void OnBecameInvisible()
    {

        if (!shifBg)
        {
            return;
        }
        if (BackgroundMovementScript.instance.moonGo.activeSelf)
        {
            gameObject.SetActive(false);
        }
        transform.localPosition = new Vector3(5, transform.localPosition.y + 5, transform.localPosition.z);
    }
}
