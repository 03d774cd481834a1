/*
 * Moves a platform between its start height and the start height plus amplitude, in the direction
 * set by goingUp, stopping at either end. A platform with goingUp set is placed at the top in
 * Start. isEnabled is true when goingUp differs from that starting direction, and LimitationHolder
 * counts it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class VerticalCycle : MonoBehaviour
{
    public float amplitude;
    public float speed;
    public bool goingUp;
    float initSpeed;
    public Vector3 initPosition;
    public bool startedGoingUp;
    public bool isEnabled;

    // Start is called before the first frame update
    void Start()
    {
        this.initSpeed = this.speed;
        this.initPosition = gameObject.transform.position;
        if (this.goingUp)
        {
            transform.Translate(0, this.amplitude, 0);
            isEnabled = true;
            this.startedGoingUp = true;
        }
        // With speed zeroed, the first Update moves nothing; Update then sets the speed from
        // goingUp.
        this.speed = 0;
    }

    // Update is called once per frame
    void Update()
    {
        float translationY = this.speed * Time.deltaTime;
        transform.Translate(new Vector3(0, translationY, 0));

        if (this.goingUp)
        {
            this.speed = this.initSpeed; 
            // Looks one step ahead: if another step this size would pass the top, speed drops to
            // zero and the platform halts just under amplitude.
            if (transform.position.y + translationY - this.initPosition.y > this.amplitude)
            {
                this.speed = 0;
            }
            if (this.startedGoingUp)
            {
                isEnabled = false;
            }
            else
            {
                isEnabled = true;
            }
        }
        else
        {
            this.speed = -this.initSpeed;
            if (transform.position.y + translationY - this.initPosition.y < 0)
            {
                this.speed = 0;
            }
            if (this.startedGoingUp)
            {
                isEnabled = true;
            }
            else
            {
                isEnabled = false;
            }
        }
    }
}
