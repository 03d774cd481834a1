/*
 * Oscillates an object along x around its Awake position, reversing speed once it is more than
 * amplitude away and still moving outward.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HorizontalCycle : MonoBehaviour
{
    public float amplitude;
    public float speed;
    public Vector3 initPosition;

    void Awake()
    {
        this.initPosition = gameObject.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        float translationX = this.speed * Time.deltaTime;
        transform.Translate(new Vector3(translationX, 0, 0));

        // The sign test stops a second reversal on the next frame, before the object is back
        // inside the bound.
        if (Mathf.Abs(transform.position.x - this.initPosition.x) > this.amplitude && (transform.position.x - this.initPosition.x) * this.speed > 0) {
            this.speed = - this.speed;
        }
    }
}
